/*
 * Tests that play whole boss fights end to end. Each test first builds an arena in code: Arena
 * lays out the parts every fight shares, and a builder per boss (LamivernArena, GolemArena,
 * PlatformArena, DarkArena, EvilArena) adds that boss's AI and health scripts and wires them to
 * marker transforms. The test then calls Enter, which relies on the player already standing in the
 * Bosstrigger. After that it advances engine time with Run, Frames and Until, stands in for the
 * player with Strike (a PlayerAttack box present for one frame) and Touch (the player steps onto a
 * spot), and asserts on the boss scripts' lock, shield and health fields. Heard components on the
 * player and the Playerspawn count the messages the fight sends, and most fights end by checking
 * Debug.Messages for messages that nothing received.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	public class BossJobsBTests : SceneTest
	{
		/// <summary>The receivers the boss fights message on the player and on the Playerspawn: counts
		/// what each heard.</summary>
		public class Heard : MonoBehaviour
		{
			/// <summary>
			/// Counts per message name. Note adds one to Count, so a name's first message stores 1
			/// and its third stores 3.
			/// </summary>
			public Dictionary<string, int> Got = new Dictionary<string, int>();
			void Note(string m) { Got[m] = Count(m) + 1; }
			/// <summary>
			/// A name that never arrived gives 0, so a check like Count("StartMusic") == 1 holds
			/// only after exactly one message.
			/// </summary>
			public int Count(string m) { int n; return Got.TryGetValue(m, out n) ? n : 0; }
			public void Disableallmovement() { Note("Disableallmovement"); }
			public void Enableallmovement() { Note("Enableallmovement"); }
			public void Turnoncam() { Note("Turnoncam"); }
			public void Turnoffcam() { Note("Turnoffcam"); }
			public void RemoveDamage() { Note("RemoveDamage"); }
			public void ApplyDamage() { Note("ApplyDamage"); }
			public void StopMusic() { Note("StopMusic"); }
			public void StartMusic() { Note("StartMusic"); }
			public void DisableAllGUI() { Note("DisableAllGUI"); }
			public void EnableAllGUI() { Note("EnableAllGUI"); }
			public void PlatformBounce() { Note("PlatformBounce"); }
			public void ThrowForwards() { Note("ThrowForwards"); }
		}

		/// <summary>A boss arena as the levels lay it out.</summary>
		class Fight
		{
			/// <summary>
			/// Block is the entrance door, which Enter expects closed once the fight starts. Block2
			/// is the exit, whose collider starts off; the tests read it as on while the battle
			/// runs and off again after the win.
			/// </summary>
			public GameObject Boss, Player, Spawn, Cam, Block, Block2;
			public Transform Damagearea;
			public BossBattleTrigger Trigger;
			public Heard PlayerHeard, SpawnHeard;
		}

		/// <summary>
		/// A named, otherwise empty object that serves only as a waypoint or spawn point for the
		/// boss scripts.
		/// </summary>
		static Transform Mark(string name, Vector3 at, Transform parent = null) { return Obj(name, at, parent).transform; }

		static GameObject Cam(string name, Vector3 at)
		{
			GameObject cam = Obj(name, at);
			cam.AddComponent<Camera>().enabled = false;
			// The Camcontrol gets three markers: one unit below the camera, one unit above it, and
			// one at its own position.
			Add<Camcontrol>(cam, c => { c.Posdown = Mark("Down", at + Vector3.down); c.Posup = Mark("Up", at + Vector3.up); c.Originpos = Mark("Origin", at); });
			return cam;
		}

		/// <summary>The common layout: the boss (tagged Enemy, a body box, its Damagearea), the boss
		/// cameras, the entrance Block and the exit Block2 (Doors), the Playerspawn, and the player
		/// standing in the Bosstrigger. Returns before the boss scripts are added.</summary>
		static Fight Arena(string name, Vector3 at, bool bodyTrigger = true)
		{
			Fight f = new Fight();
			f.Spawn = Obj("Playerspawn", new Vector3(0, 0, -30));
			f.SpawnHeard = f.Spawn.AddComponent<Heard>();
			f.Player = Obj("Player", new Vector3(0, 1, -20), tag: "Player");
			f.Player.AddComponent<CharacterController>();
			f.PlayerHeard = f.Player.AddComponent<Heard>();
			f.Cam = Cam("Bosscam", new Vector3(0, 5, -15));
			GameObject intro = Cam("Bosscamintro", new Vector3(0, 5, -12));
			f.Block = Box("Block", new Vector3(0, 1, -16), new Vector3(4, 4, 1));
			f.Block.AddComponent<Door>();
			f.Block.AddComponent<Triggercontrol>();
			f.Block2 = Box("Block2", new Vector3(0, 1, 16), new Vector3(4, 4, 1));
			f.Block2.AddComponent<Door>();
			f.Block2.collider.enabled = false;
			// bodyTrigger is passed on as Box's fourth argument, which the trigger areas in this
			// file set to true. DarkArena passes false for its copies, which stand on a floor with
			// a Rigidbody.
			f.Boss = Box(name, at, Vector3.one, bodyTrigger);
			f.Boss.tag = "Enemy";
			f.Boss.AddComponent<AudioSource>();
			f.Damagearea = Box("Damagearea", at, new Vector3(1.2f, 1.2f, 1.2f), true).transform;
			// The Damagearea is parented to the boss so that it moves with the boss, and its
			// DamagePlayer points back at the boss through Enemy.
			f.Damagearea.parent = f.Boss.transform;
			f.Damagearea.gameObject.AddComponent<DamagePlayer>().Enemy = f.Boss.transform;
			// The Bosstrigger box is centred on the player's own position, so the player is inside
			// it from the first frame. Enter depends on this because no test walks the player in.
			f.Trigger = Add<BossBattleTrigger>(Box("Bosstrigger", f.Player.transform.position, new Vector3(4, 4, 4), true), t =>
			{
				t.Boss = f.Boss.transform; t.Bosscam = f.Cam.transform; t.Bosscamintro = intro.transform;
				t.Door = f.Block.transform; t.PlayerStartPos = Mark("PlayerStartPos", new Vector3(0, 1, -10));
			});
			return f;
		}

		/// <summary>A player attack (tagged PlayerAttack) swung onto the spot for one frame.</summary>
		static void Strike(Transform at)
		{
			// The box exists for one frame so the boss's trigger areas can see the attack. It is
			// then destroyed, and the second Frames lets the destruction take effect before the
			// caller checks health or strikes again.
			GameObject swing = Box("Swing", at.position, new Vector3(0.5f, 0.5f, 0.5f), true);
			swing.tag = "PlayerAttack";
			Frames();
			Object.Destroy(swing);
			Frames();
		}

		/// <summary>The player steps onto the spot for a frame and back.</summary>
		static void Touch(Fight f, Transform at)
		{
			// The player's position is put back afterwards, so every Touch is a fresh step onto
			// the spot.
			Vector3 was = f.Player.transform.position;
			f.Player.transform.position = at.position;
			Frames();
			f.Player.transform.position = was;
			Frames();
		}

		static void Until(Func<bool> condition, float seconds)
		{
			// Fails the test unless the condition becomes true within the given seconds of engine
			// time. It then demands that no exceptions were recorded.
			Assert.True(Engine.RunUntil(condition, seconds));
			NoExceptions();
		}

		/// <summary>The fight's start: the player is in the trigger; 2.2 s later the intro runs.</summary>
		static void Enter(Fight f)
		{
			// 2.5 s covers the 2.2 s delay before the intro, plus a small margin.
			Run(2.5f);
			Assert.True(f.Trigger.Triggerused && !f.Trigger.collider.enabled);
			Assert.Equal(1, f.SpawnHeard.Count("StopMusic"));
			Assert.True(f.PlayerHeard.Count("Disableallmovement") > 0);
			Assert.True(f.Block.collider.enabled);
		}

		/// <summary>No message went unheard, but for the named ones.</summary>
		static void NoMissingReceivers(params string[] but)
		{
			// Any log line containing "has no receiver" fails the test, unless it also contains
			// one of the names in but. Array.Exists(but, m.Contains) asks whether the line
			// contains any of those names.
			Assert.DoesNotContain(Debug.Messages, m => m.Contains("has no receiver") && !Array.Exists(but, m.Contains));
		}

		/// <summary>A ground/roof contact strip: a trigger that tells the boss it touched it.</summary>
		static void Contact(string function, Vector3 at)
		{
			// The box is named after the function it sends. It messages whatever Enemy-tagged
			// object enters it, so the boss learns when it reaches the ground or the roof.
			Add<SendMessageOnObjectEnter>(Box(function, at, new Vector3(1.5f, 0.5f, 1.5f), true), s => { s.TagToLookFor = "Enemy"; s.TheFunction = function; });
		}

		static GameObject Area(string name, Transform boss, Vector3 offset, bool on = false)
		{
			// The box is made a child of the boss at the given offset, and its collider starts off
			// unless on is true. Areas that start off are turned on by the boss scripts; tests
			// wait for that before they strike.
			GameObject a = Box(name, boss.position + offset, new Vector3(0.8f, 0.8f, 0.8f), true);
			a.transform.parent = boss;
			a.collider.enabled = on;
			return a;
		}

		static Lamivern LamivernArena(out Fight f, out BossHealthLamivern hp)
		{
			// Lamivern's four corners form a 4 by 4 square in the x–y plane. HitGround strips lie
			// at the two lower corners and HitRoof strips at the two upper ones, so a flight from
			// corner to corner ends on a strip.
			Fight a = f = Arena("Lamivern", new Vector3(0, 0, 0));
			Transform boss = f.Boss.transform;
			GameObject vuln = Area("Tongue", boss, new Vector3(0, 0, 2));
			// A PlayerAttack entering the Tongue sends Hit to the boss itself (SendToOther), not
			// to the area.
			Add<SendMessageOnObjectEnter>(vuln, s => { s.TagToLookFor = "PlayerAttack"; s.SendToOther = true; s.Other = boss; s.TheFunction = "Hit"; });
			GameObject stick = Area("TongueTip", boss, new Vector3(0, 0, 3));
			// The TongueTip reacts to the player, not to an attack: a Player entering it sends
			// TongueStick to the boss.
			Add<SendMessageOnObjectEnter>(stick, s => { s.TagToLookFor = "Player"; s.SendToOther = true; s.Other = boss; s.TheFunction = "TongueStick"; });
			GameObject lick = Area("TongueDamage", boss, new Vector3(0, 0, 2.5f), true);
			lick.AddComponent<DamagePlayer>().Disableatstart = true;
			foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0) }) Contact("HitGround", p);
			foreach (Vector3 p in new[] { new Vector3(0, 4, 0), new Vector3(4, 4, 0) }) Contact("HitRoof", p);
			hp = Add<BossHealthLamivern>(f.Boss, h => { h.Bosscam = a.Cam.transform; h.Damagearea = a.Damagearea; h.Block2 = a.Block2.transform; h.BossName = "Lamivern"; });
			return Add<Lamivern>(f.Boss, l =>
			{
				l.Boss = boss; l.Bosscam = a.Cam.transform; l.Bosstrigger = a.Trigger.transform; l.Movespeed = 3;
				l.VulnArea = vuln.transform; l.StickArea = stick.transform; l.DMGAreaTongue = lick.transform; l.DMGArea = a.Damagearea;
				l.UpperLeft = Mark("UL", new Vector3(0, 4, 0)); l.UpperRight = Mark("UR", new Vector3(4, 4, 0));
				l.LowerLeft = Mark("LL", Vector3.zero); l.LowerRight = Mark("LR", new Vector3(4, 0, 0)); l.Center = Mark("C", new Vector3(2, 2, 0));
				l.SpawnPos = Mark("S1", new Vector3(1, 3, 0)); l.SpawnPos2 = Mark("S2", new Vector3(2, 3, 0)); l.SpawnPos3 = Mark("S3", new Vector3(3, 3, 0));
				l.SpawnPos4 = Mark("S4", new Vector3(1, 2, 0)); l.SpawnPos5 = Mark("S5", new Vector3(3, 2, 0));
				l.SpawnPosroof = Mark("R1", new Vector3(1, 5, 0)); l.SpawnPosroof2 = Mark("R2", new Vector3(2, 5, 0)); l.SpawnPosroof3 = Mark("R3", new Vector3(3, 5, 0));
				// Two of the roof spawn points are turned 20 and 30 degrees about y. Job39 uses
				// these yaws to match each fallen rock to the point it spawned from.
				l.SpawnPosroof2.eulerAngles = new Vector3(0, 20, 0);
				l.SpawnPosroof3.eulerAngles = new Vector3(0, 30, 0);
			});
		}

		/// <summary>A snowball as the golem's scene holds it: a trigger box on a kinematic body.</summary>
		static GameObject SnowballPrefab()
		{
			// Trigger plus kinematic: the snowball registers overlaps but is not moved by physics.
			GameObject b = Prefab("Snowball", typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource));
			b.collider.isTrigger = true;
			b.rigidbody.isKinematic = true;
			Add<Snowball>(b, s => s.Item = b.transform);
			return b;
		}

		/// <summary>The player carries the lying snowball in front of the target and throws it
		/// (its UseItem) straight ahead.</summary>
		static void Throw(Transform target)
		{
			// Takes the first object named Snowball(Clone), so a snowball must already have been
			// cloned, either by the golem or by the test. The ball is placed 5.5 units before the
			// target on z and 1.5 units below it. After 1 s the ball must compare equal to null,
			// which means it was destroyed.
			GameObject ball = Engine.Objects().Find(o => o.name == "Snowball(Clone)");
			ball.transform.position = target.position + new Vector3(0, -1.5f, -5.5f);
			ball.SendMessage("UseItem");
			Run(1);
			Assert.True(ball == null);
		}

		/// <summary>A rendered part that swaps its material (ChangeMaterial and the like).</summary>
		static T Part<T>(string name, Transform parent = null) where T : MonoBehaviour
		{
			// The Renderer is added because the material-swapping scripts act on a renderer.
			GameObject go = Obj(name, parent == null ? Vector3.zero : parent.position, parent);
			go.AddComponent<Renderer>();
			return Add<T>(go);
		}

		static IceGolem GolemArena(out Fight f, out BossHealthIceGolem hp)
		{
			Fight a = f = Arena("IceGolem", new Vector3(0, 1.5f, 0));
			Transform boss = f.Boss.transform;
			((BoxCollider)f.Boss.collider).size = new Vector3(3, 3, 3);
			// The Legs start active and carry both the vulnerable area (HurtReady) and the part
			// that can be destroyed. Job37 breaks them with three strikes.
			GameObject legs = Area("Legs", boss, new Vector3(0, -1, -1.6f), true);
			Add<BossVulnArea>(legs, v => { v.TheBoss = boss; v.HurtReady = true; });
			Add<IceGolemDestroyable>(legs, d => d.Golem = boss);
			// The Head starts with its collider off. Job37 expects it on once the golem is stuck,
			// and that is the only time the player touches it.
			GameObject head = Area("Head", boss, new Vector3(0, 1.7f, 0));
			head.AddComponent<KillEnemy2>().Mainenemy = boss;
			Add<IceGolemDestroyable>(head, d => d.Golem = boss);
			IceGolemCrystal crystal = Add<IceGolemCrystal>(Obj("Crystal", boss.position, boss), c =>
			{
				c.Eye = Part<ChangeMaterialPlayerEyes>("Eye", c.transform).transform;
				c.Eye2 = Part<ChangeMaterialPlayerEyes>("Eye2", c.transform).transform;
				c.Mouth = Part<ChangeMaterialPlayerMouth>("Mouth", c.transform).transform;
			});
			hp = Add<BossHealthIceGolem>(f.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Damagearea = a.Damagearea; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
				h.Legs = legs.transform; h.Head = head.transform; h.Crystal = crystal.transform; h.Mainenemy = boss; h.BossName = "Ice Golem";
			});
			return Add<IceGolem>(f.Boss, g =>
			{
				g.Boss = boss; g.Bosscam = a.Cam.transform; g.Bosstrigger = a.Trigger.transform; g.Crystal = crystal.transform;
				// An introduration of 2 keeps the golem's intro short.
				g.CrystalCam = Cam("CrystalCam", new Vector3(0, 3, -6)).transform; g.introduration = 2;
				g.Originpos = Mark("Originpos", boss.position); g.Newpos = Mark("Newpos", boss.position + new Vector3(0, 0, 1));
				g.Spawn1 = Mark("Spawn1", new Vector3(-8, 1, -4)); g.Spawn2 = Mark("Spawn2", new Vector3(8, 1, -4));
				g.Spawn3 = Mark("Spawn3", new Vector3(-4, 6, -4)); g.Spawn4 = Mark("Spawn4", new Vector3(4, 6, -4));
				g.Stomppos = Mark("Stomppos", new Vector3(0, 0, -2)); g.Punchposleft = Mark("PunchL", new Vector3(-2, 0, -2));
				g.Punchposright = Mark("PunchR", new Vector3(2, 0, -2)); g.SphereSpawn = Mark("SphereSpawn", new Vector3(0, 1, -5));
				g.Snowballprefab = SnowballPrefab();
			});
		}

		[Fact]
		public void Job35_DarkHeroIsWonWhenAllFourCopiesFall()
		{
			Fight f;
			// The first copy in the array is Arena's boss, so it is the one that Enter's trigger
			// starts.
			DarkHero[] darks = DarkArena<DarkHero>(out f);
			BossHealthDarkhero[] hps = Array.ConvertAll(darks, d => d.GetComponent<BossHealthDarkhero>());
			Enter(f);
			// The boss is expected to have moved to RPos, at x = 8, and to report that it is on
			// the right side.
			Assert.True(f.Boss.transform.position.x > 7 && darks[0].RightSide);
			Until(() => Array.TrueForAll(hps, h => h.Battlestarted), 3);
			Assert.True(Drawn("Dark Hero") && f.Block2.collider.enabled);
			Until(() => Engine.Objects().Exists(o => o.name == "Projectile(Clone)"), 10);
			int hits = 0;
			while (!Array.TrueForAll(hps, h => h.Deathlock))
			{
				BossHealthDarkhero on = null;
				// The lambda assigns on, so after Until returns, on holds the copy it found. A
				// copy counts only once it has risen above y = -10 from its waiting spot at -50,
				// is not locked, and has its weak spot turned on.
				Until(() => (on = Array.Find(hps, h => h.transform.position.y > -10 && !h.Deathlock && !h.Damagelock
					&& h.GetComponentInChildren<BossVulnArea>().collider.enabled)) != null, 10);
				float before = on.Health;
				Strike(on.GetComponentInChildren<BossVulnArea>().transform);
				Assert.Equal(before - 1, on.Health);
				hits++;
			}
			// The four copies together must have taken at least 16 strikes before all of them were
			// death-locked, and each strike took exactly one point.
			Assert.True(hits >= 16);
			Until(() => hps[0].DeadEnemy, 5);
			Assert.True(Array.TrueForAll(hps, h => h.DeadEnemy) && !f.Block2.collider.enabled);
			Run(3.1f);
			// After the 3.1 s wait, the music has restarted exactly once and the boss camera is
			// off.
			Assert.True(f.SpawnHeard.Count("StartMusic") == 1 && !f.Cam.camera.enabled);
			NoMissingReceivers();
		}

		/// <summary>A dark copy that counts the decisions it starts.</summary>
		public class CountedDarkHero : DarkHero
		{
			public int Decisions;
			/// <summary>
			/// Counts every call to Chooseaction, including calls the base class makes on itself,
			/// before handing over to the base.
			/// </summary>
			public override IEnumerator Chooseaction() { Decisions++; return base.Chooseaction(); }
		}

		[Fact]
		public void DarkHeroCopyTurnsAtADissolveWallAndItsDecisionsDoNotMultiply()
		{
			Fight f;
			CountedDarkHero[] darks = DarkArena<CountedDarkHero>(out f);
			Enter(f);
			CountedDarkHero on = null;
			// The copy must be moving and already risen above y = -10. Its side is then recorded
			// so the test can see it turn at a Dissolve wall (x = ±14).
			Until(() => (on = Array.Find(darks, d => d.Moving && d.transform.position.y > -10)) != null, 12);
			bool left = on.LeftSide;
			Until(() => on.LeftSide != left, 20);
			int before = on.Decisions;
			Run(10);
			// Over the next 10 s the copy must stay on its new side and start at most 20
			// decisions. More decision chains running side by side would push the count past that
			// bound.
			Assert.True(on.LeftSide != left && on.Decisions - before <= 20, on.Decisions - before + " decisions");
		}

		/// <summary>Fills the script's empty Transform fields with points named after them, in a row.</summary>
		static void Points(MonoBehaviour c, Vector3 from)
		{
			int i = 0;
			foreach (FieldInfo fi in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (fi.FieldType == typeof(Transform) && fi.GetValue(c) == null)
					fi.SetValue(c, Mark(fi.Name, from + new Vector3(i++ * 1.5f, 0, 0)));
		}

		/// <summary>A particle effect prefab that takes Emit/StopEmit; with Disable too for a beam.</summary>
		static GameObject Emitter(string name, bool beam = false)
		{
			// The prefab carries a ParticleEmitter, driven by EmitterControl. With beam set, it
			// also gets a trigger child with DamagePlayer, so the laser can hurt the player.
			GameObject e = Prefab(name, typeof(ParticleEmitter));
			Add<EmitterControl>(e);
			if (beam) Box("Beam", Vector3.zero, Vector3.one, true).AddComponent<DamagePlayer>().transform.parent = e.transform;
			return e;
		}

		/// <summary>One phase of Ultimate Evil: its body, weak spot (a SemiHit BossVulnArea), mesh,
		/// shockwave area and health; the AI script's points are filled after.</summary>
		static dynamic EvilPhase<TAI, THealth>(Fight a, GameObject body, Vector3 at, Action<dynamic> set) where TAI : MonoBehaviour where THealth : MonoBehaviour
		{
			Transform t = body.transform, damage = a.Damagearea;
			// The first phase uses Arena's own boss and Damagearea. The other bodies get their own
			// AudioSource and their own damage area, wired to themselves.
			if (body != a.Boss)
			{
				body.AddComponent<AudioSource>();
				damage = Area("Damagearea", t, Vector3.zero, true).transform;
				damage.gameObject.AddComponent<DamagePlayer>().Enemy = t;
			}
			Add<BossVulnArea>(Area("Weakspot", t, new Vector3(0, -1, -1), true), v => { v.TheBoss = t; v.TAG = "PlayerAttack"; });
			GameObject shock = Area("ShockwaveAREA", t, Vector3.zero);
			shock.AddComponent<DamagePlayer>().Disableatstart = true;
			dynamic h = Add<THealth>(body);
			h.BossCam = a.Cam.transform; h.Damagearea = damage; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
			// Destroydelay is 13.5 s, which is why Job36 allows 14 s for each phase's body to
			// disappear.
			h.Artifact = t; h.Mainenemy = t; h.Destroydelay = 13.5f; h.BossName = "Ultimate Evil";
			dynamic e = Add<TAI>(body);
			e.Boss = t; e.BossCam = a.Cam.transform; e.BossCamIntro = a.Trigger.Bosscamintro; e.Bosstrigger = a.Trigger.transform;
			e.BossMesh = Part<ChangeMaterial>("BossMesh", t).transform; e.ShockwaveAREA = shock.transform; e.NormalPos = Mark("NormalPos", at + new Vector3(0, 0, -2));
			e.Laserprefab = Emitter("Laserprefab", true); e.Redportalprefab = Emitter("Redportalprefab");
			set(e);
			Points(e, new Vector3(-8, 1, 4));
			return h;
		}

		static dynamic[] EvilArena(out Fight f)
		{
			Fight a = f = Arena("Evil", new Vector3(0, 3, 10));
			// The FadeInOut on the spawn drives the fade that Job36 checks at the end, through
			// GUI.color's alpha and the drawn NewfadeOutTexture.
			Add<FadeInOut>(f.Spawn);
			// The three phase bodies stand 10 units apart on z: at 10, 20 and 30. Every phase's
			// NormalPos comes out at (0, 3, 8).
			GameObject two = Box("Evil2", new Vector3(0, 3, 20), Vector3.one, true), three = Box("Evil3", new Vector3(0, 3, 30), Vector3.one, true);
			dynamic h3 = EvilPhase<Evil3, BossHealthEvil3>(a, three, new Vector3(0, 3, 10), e =>
			{
				// Laughingsound gets an AudioSource as well, so Job36 can check it played exactly
				// once.
				e.Laughingsound = Add<PlaySound>(Obj("Laughingsound")).transform; e.Laughingsound.gameObject.AddComponent<AudioSource>();
				e.Platform = Part<ChangeMaterial>("Platform").transform; e.Cylinder1 = Part<ChangeMaterial>("Cylinder1").transform;
				e.Cylinder2 = Part<ChangeMaterial>("Cylinder2").transform;
				e.Dripping = Add<EmitterControl>(Obj("Dripping")).transform; e.Dripping.gameObject.AddComponent<ParticleEmitter>();
				e.GoldFirePREPAREprefab = Emitter("GoldFirePREPAREprefab");
			});
			dynamic h2 = EvilPhase<Evil2, BossHealthEvil2>(a, two, new Vector3(0, 3, 10), e => e.ThirdPhase = three.transform);
			dynamic h1 = EvilPhase<Evil, BossHealthEvil>(a, a.Boss, new Vector3(0, 3, 10), e => e.SecondPhase = two.transform);
			// Returned in fight order: phase one's health component first, phase three's last.
			return new[] { h1, h2, h3 };
		}

		[Fact]
		public void Job36_UltimateEvilIsWonThroughItsThreePhases()
		{
			Fight f;
			dynamic[] phases = EvilArena(out f);
			Enter(f);
			for (int p = 0; p < 3; p++)
			{
				dynamic h = phases[p];
				GameObject body = h.gameObject;
				Transform weak = ((Component)h).GetComponentInChildren<BossVulnArea>().transform;
				Until(() => h.Battlestarted, 15);
				int chosen = Debug.Messages.FindAll(m => m == "Choosing...").Count;
				// Waits for a new "Choosing..." line beyond those already logged. This shows the
				// AI of the current phase has begun picking moves.
				Until(() => Debug.Messages.FindAll(m => m == "Choosing...").Count > chosen, 5);
				Assert.True(Drawn("Ultimate Evil") && f.Block2.collider.enabled && f.Cam.camera.enabled);
				// Three shield strikes, each made only after the lock clears. Shieldhealth goes 2,
				// 1, 0 while Health stays 6.
				for (int i = 2; i >= 0; i--)
				{
					Until(() => !h.Damagelock, 2);
					Strike(weak);
					Assert.True(h.Shieldhealth == i && h.Health == 6);
				}
				Until(() => !h.Damagelock, 2);
				// The health strikes come one after another without waiting, and each must take
				// exactly one point: 5, 4, 3, 2, 1, 0.
				for (int i = 5; i >= 0; i--)
				{
					Strike(weak);
					Assert.Equal(i, (float)h.Health);
				}
				Assert.True(h.Deathlock);
				Until(() => body == null, 14);
				// RemoveDamage is expected once after phase one and twice after phase two, and
				// still twice after phase three: Math.Min(p + 1, 2) gives 1, 2, 2.
				Assert.Equal(Math.Min(p + 1, 2), f.PlayerHeard.Count("RemoveDamage"));
			}
			// The alpha must be 1 to two decimal places.
			Assert.Equal(1f, GUI.color.a, 2);
			Assert.True(Drawn("NewfadeOutTexture") && GameObject.Find("Laughingsound").audio.Played.Count == 1);
			Assert.Equal("otherSkybox", RenderSettings.skybox.name);
			NoMissingReceivers();
		}

		[Fact]
		public void Job37_IceGolemLosesItsLegsThenIsWonWithSnowballs()
		{
			Fight f;
			BossHealthIceGolem hp;
			IceGolem golem = GolemArena(out f, out hp);
			Transform legs = hp.Legs, head = hp.Head;
			Enter(f);
			Run(3);
			// Three seconds after Enter, the golem's title text is shown and drawn. Once the
			// battle starts, Text must be off again.
			Assert.True(golem.Text && Drawn(golem.BossName.name));
			Until(() => hp.Battlestarted, 6);
			Assert.False(golem.Text);
			for (int i = 2; i >= 0; i--)
			{
				// Each leg strike waits for the lock to clear and the legs' collider to be on.
				// Shieldhealth then reads 2, 1, 0 while Health stays 6.
				Until(() => !hp.Damagelock && legs.collider.enabled, 20);
				Strike(legs);
				Assert.Equal(i, hp.Shieldhealth);
				Assert.Equal(6, hp.Health);
			}
			Frames();
			// Compares equal to null because the legs object was destroyed after the third strike.
			Assert.True(legs == null && hp.Legless && golem.LegLess && !hp.Shield);
			// The broken legs and head are not messaged again.
			int gone = 0;
			while (hp.Health > 0)
			{
				// One loop runs after each stun (the head touch and the snowball each resume the AI),
				// so Attack3 comes once and leaves the golem stuck.
				Assert.Equal(1, Times(() => f.Boss.animation.IsPlaying("AttackAnimation3"), 50));
				Assert.True(golem.Stuck && golem.Disabled && !hp.Damagelock);
				// Messages sent to objects that were already removed are tallied here; at the end
				// the test requires the tally to be zero.
				gone += Gone();
				Frames();
				Assert.True(hp.STUCK && head.collider.enabled);
				Touch(f, head);
				Assert.True(golem.Stuck2);
				float before = hp.Health;
				Throw(f.Boss.transform);
				Assert.Equal(before - 1, hp.Health);
				// The golem turns Medium once Health reaches 2.
				if (hp.Health == 2) Assert.True(golem.Medium);
			}
			Frames();
			Assert.True(hp.Deathlock && golem.Dying && !f.Block2.collider.enabled && !f.Block.collider.enabled);
			// Engine.Run is called directly for 13 s and then 9 s more. The Gone call after that
			// collects any MissingReferenceException from this span, and there must be none.
			Engine.Run(13);
			Assert.True(hp.Crystal.parent == null && head == null);
			Engine.Run(9);
			Assert.True(Gone() == 0 && gone == 0);
			Assert.True(hp.DeadEnemy && f.SpawnHeard.Count("StartMusic") == 1 && f.PlayerHeard.Count("RemoveDamage") == 1);
			// A Sphere clone must exist after the win; the golem was given a SphereSpawn point.
			Assert.Contains(Engine.Objects(), o => o.name == "Sphere(Clone)");
			NoMissingReceivers();
		}

		/// <summary>How many messages went to gone objects (the engine threw at each); fails on any other exception.</summary>
		static int Gone()
		{
			// RemoveAll both counts these exceptions and takes them out of the list, so the
			// NoExceptions call after it fails only on other kinds.
			int n = Engine.Exceptions.RemoveAll(e => e is MissingReferenceException);
			NoExceptions();
			return n;
		}

		static IceGolem1 PlatformArena(out Fight f, out BossHealthIceGolem1 hp)
		{
			// The boss starts at z = 20, and the platform lies at z = -10. The hammer area is
			// active from the start, and it is the only target while the shield holds.
			Fight a = f = Arena("IceGolem", new Vector3(0, 2, 20));
			Transform boss = f.Boss.transform;
			((BoxCollider)f.Boss.collider).size = new Vector3(2, 2, 2);
			GameObject hammer = Area("Hammer", boss, new Vector3(0, 1.5f, 0), true);
			Add<BossVulnArea>(hammer, v => { v.TheBoss = boss; v.TAG = "PlayerAttack"; });
			GameObject platform = Box("Platform", new Vector3(0, 0, -10), new Vector3(8, 0.5f, 8));
			platform.AddComponent<Triggercontrol>();
			GameObject spawner = Obj("Spawner", new Vector3(3, 1, -10), platform.transform);
			// The spawner is a child of the platform. It does not spawn at start, and it has no
			// object set.
			Add<Spawner>(spawner, s => { s.SpawnAtStart = false; s.SpawnPos = spawner.transform; s.TheObject = null; });
			// The boss camera rides on the golem. Job38 expects it to have no parent once the
			// fight is over.
			f.Cam.transform.parent = boss;
			GameObject caves = Obj("Movingicecaves", new Vector3(0, -5, 0));
			Add<RaisablePlatform>(caves, r => { r.UpPos = Mark("CavesUp", Vector3.zero); r.DownPos = Mark("CavesDown", new Vector3(0, -5, 0)); });
			Add<IceGolemPlatform>(platform, p =>
			{
				p.Movingicecaves = caves.transform; p.Spawner = spawner.transform;
				p.SlidePos = Mark("SlidePos", new Vector3(0, 0, -10)); p.SlidePosLanding = Mark("SlidePosLanding", new Vector3(0, 0, -10));
			});
			hp = Add<BossHealthIceGolem1>(f.Boss, h => { h.Bosscam = a.Cam.transform; h.Damagearea = a.Damagearea; h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.Mainenemy = boss; });
			return Add<IceGolem1>(f.Boss, g =>
			{
				g.Boss = boss; g.Bosscam = a.Cam.transform; g.Bosstrigger = a.Trigger.transform; g.Platform = platform.transform;
				g.BosscamEndPos = Mark("BosscamEndPos", new Vector3(0, 8, -20)); g.HammerJoint = hammer.transform;
				g.Originpos = Mark("Originpos", new Vector3(0, 2, 18)); g.Newpos = Mark("Newpos", new Vector3(0, 2, 12));
				g.SlidePosBack = Mark("SlidePosBack", new Vector3(0, 2, 6)); g.SlidePosBack2 = Mark("SlidePosBack2", new Vector3(0, 2, 10));
				g.SlidePosFront = Mark("SlidePosFront", new Vector3(8, 2, -10)); g.SlidePosBehind = Mark("SlidePosBehind", new Vector3(0, 2, 14));
				g.AbovePlatformPos = Mark("AbovePlatformPos", new Vector3(4, 6, -10)); g.SphereSpawn = Mark("SphereSpawn", new Vector3(0, 1, -12));
			});
		}

		[Fact]
		public void Job38_IceGolemOnThePlatformIsWonAfterItsShieldBreaks()
		{
			Fight f;
			BossHealthIceGolem1 hp;
			IceGolem1 golem = PlatformArena(out f, out hp);
			Transform hammer = golem.HammerJoint;
			Enter(f);
			Run(1.1f);
			// A second or so into the intro, time runs at 0.2. Once the battle starts it must be
			// back at 1, with movement disabled at least twice.
			Assert.Equal(0.2f, Time.timeScale);
			Until(() => hp.Battlestarted, 5);
			Assert.True(Time.timeScale == 1 && f.PlayerHeard.Count("Disableallmovement") >= 2);
			Until(() => golem.AtSlidePosBack, 16);
			Assert.Contains(Engine.Objects(), o => o.name == "SpawnObject(Clone)");
			// The golem must reach its front slide position after the player has been bounced off
			// the platform at least once.
			Until(() => f.PlayerHeard.Count("PlatformBounce") > 0 && golem.AtSlidePosFront, 40);
			for (int i = 2; i >= 0; i--)
			{
				Until(() => !hp.Damagelock, 11);
				Strike(hammer);
				Assert.Equal(i, hp.Shieldhealth);
			}
			Assert.False(hp.Shield);
			// With the shield down, each touch of the boss body must take exactly one point of
			// health. The golem turns Hard at 1.
			while (hp.Health > 0)
			{
				Until(() => !hp.Damagelock, 11);
				float before = hp.Health;
				Touch(f, f.Boss.transform);
				Assert.Equal(before - 1, hp.Health);
				if (hp.Health == 1) Assert.True(golem.Hard);
			}
			Frames();
			Assert.True(golem.Dying && hp.Deathlock);
			Run(8.1f);
			// ThrowForwards must arrive exactly once, and the camera must no longer have a parent.
			Assert.True(hp.DeadEnemy && f.PlayerHeard.Count("ThrowForwards") == 1 && !f.Cam.transform.parent);
			Assert.True(!golem.Platform.collider.enabled && GameObject.Find("Movingicecaves").GetComponent<RaisablePlatform>().Up);
			Assert.Contains(Engine.Objects(), o => o.name == "Sphere(Clone)");
			NoMissingReceivers();
		}

		/// <summary>
		/// Names for copies 1 to 3 only. The first copy is Arena's boss, which Arena names DarkMatt
		/// as well.
		/// </summary>
		static readonly string[] Darks = { "DarkMatt", "DarkChip", "DarkAria", "DarkHuey" };

		/// <summary>The four dark copies on a floor between two Dissolve walls; DarkMatt
		/// (Character 1) is the trigger's boss. Each has a weak spot (BossVulnArea) over its head.</summary>
		static T[] DarkArena<T>(out Fight f) where T : DarkHero
		{
			// The copies wait at y = -50, below the floor, and their bodies are solid, not
			// triggers.
			Fight a = f = Arena("DarkMatt", new Vector3(0, -50, 0), false);
			// The floor spans x from -17 to 17 and z from -3 to 3, with its top at y = 0. The
			// walls tagged Dissolve at x = ±14 stand on it.
			Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(34, 1, 6));
			foreach (int x in new[] { -14, 14 }) Box("Wall", new Vector3(x, 2, 0), new Vector3(1, 6, 6)).tag = "Dissolve";
			// The player's start position is moved onto the floor, inside its z range of -3 to 3.
			a.Trigger.PlayerStartPos.position = new Vector3(0, 1, -2.5f);
			Transform lpos = Mark("LPos", new Vector3(-8, 0.2f, 0)), rpos = Mark("RPos", new Vector3(8, 0.2f, 0));
			T[] darks = new T[4];
			for (int i = 0; i < 4; i++)
			{
				// Copies 2 to 4 start at x = 3, 6 and 9, also at y = -50.
				GameObject body = i == 0 ? a.Boss : Box(Darks[i], new Vector3(i * 3, -50, 0), Vector3.one);
				Transform t = body.transform, damage = a.Damagearea;
				if (i > 0)
				{
					body.tag = "Enemy";
					body.AddComponent<AudioSource>();
					damage = Area("Damagearea", t, Vector3.zero, true).transform;
					damage.gameObject.AddComponent<DamagePlayer>().Enemy = t;
				}
				((BoxCollider)body.collider).center = new Vector3(0, 0.4f, 0);
				body.AddComponent<Rigidbody>();
				// Each copy's weak spot sits 1.2 units above its body, and it is active from the
				// start.
				Add<BossVulnArea>(Area("Weakspot", t, new Vector3(0, 1.2f, 0), true), v => { v.TheBoss = t; v.HurtReady = true; });
				Add<PlayerMaterialChanger>(body, m => m.Bodyparts = new Transform[0]);
				Add<BossHealthDarkhero>(body, h => { h.Damagearea = damage; h.Block2 = a.Block2.transform; h.Mainenemy = t; h.BossName = "Dark Hero"; });
				// n is a new local in each iteration, so the lambda captures this copy's number
				// even if it runs later. A for loop's i is a single variable shared by every
				// iteration.
				int n = i + 1;
				darks[i] = Add<T>(body, d =>
				{
					d.Character = n; d.Boss = t; d.Bosstrigger = a.Trigger.transform; d.LPos = lpos; d.RPos = rpos;
					// WaitPos is the copy's starting spot. Joint1 and Spawn are its children, 0.8
					// units above it.
					d.WaitPos = Mark("WaitPos" + n, t.position); d.Joint1 = Mark("Joint1", t.position + new Vector3(0, 0.8f, 0), t);
					d.Spawn = Mark("Spawn", t.position + new Vector3(0, 0.8f, 0), t); d.introduration = 2;
				});
			}
			return darks;
		}

		[Fact]
		public void Job39_LamivernIsWonByHittingItsTongue()
		{
			Fight f;
			BossHealthLamivern hp;
			Lamivern boss = LamivernArena(out f, out hp);
			Enter(f);
			Run(1);
			// One second into the fight, Lamivern is flying to the upper-left corner. Two seconds
			// later its title text is drawn.
			Assert.True(boss.MovingtoUL);
			Run(2);
			Assert.True(boss.Text && Drawn(boss.BossName.name));
			Until(() => hp.Battlestarted, 5);
			Assert.True(boss.Roofed && f.Block2.collider.enabled && f.Cam.camera.enabled);
			Assert.False(boss.Text || Drawn(boss.BossName.name));
			Transform tongue = boss.VulnArea;
			while (hp.Health > 0)
			{
				Until(() => tongue.collider.enabled, 120);
				float before = hp.Health;
				// At full health (6), the first point is taken by stepping onto the TongueTip.
				// Every point after that is taken by striking the tongue.
				if (before == 6) Touch(f, boss.StickArea);
				else Strike(tongue);
				Until(() => hp.Health == before - 1, 1);
				// Lamivern turns Medium at 3 health and Hard at 1.
				if (hp.Health == 3) Assert.True(boss.Medium);
				if (hp.Health == 1) Assert.True(boss.Hard);
			}
			Frames();
			Assert.True(hp.Deathlock && boss.Dying);
			Run(6.1f);
			Assert.True(hp.DeadEnemy && !f.Block2.collider.enabled);
			Assert.Contains(Engine.Objects(), o => o.name == "Sphere(Clone)");
			Assert.True(f.SpawnHeard.Count("StartMusic") == 1 && !f.Cam.camera.enabled);
			NoMissingReceivers();
			Transform[] roof = { boss.SpawnPosroof, boss.SpawnPosroof2, boss.SpawnPosroof3 };
			// Rocks whose y is exactly 5 lie at the roof spawn height. Each one must have the yaw
			// of the roof point at its position, to within 1 degree: 0, 20 or 30.
			List<GameObject> rocks = Engine.Objects().FindAll(o => o.name == "RockPrefab(Clone)" && o.transform.position.y == 5);
			Assert.True(rocks.Count > 8);
			foreach (GameObject rock in rocks)
				Assert.Equal(Array.Find(roof, p => p.position == rock.transform.position).eulerAngles.y, rock.transform.eulerAngles.y, 1);
		}

		[Fact]
		public void LamivernRunsOneChainAfterAStuckTongueAndTurnsOnlyAfterItsFullFlight()
		{
			Fight f;
			BossHealthLamivern hp;
			Lamivern boss = LamivernArena(out f, out hp);
			// ActionNumber is private, so it is read by reflection.
			FieldInfo action = typeof(Lamivern).GetField("ActionNumber", BindingFlags.NonPublic | BindingFlags.Instance);
			Enter(f);
			Until(() => boss.StickArea.collider.enabled, 120);
			Touch(f, boss.StickArea);
			Run(2.3f);
			int last = (int)action.GetValue(boss), turns = 0;
			float changed = Time.time, end = changed + 30;
			bool left = boss.LookingLeft;
			while (Time.time < end)
			{
				Frames();
				int now = (int)action.GetValue(boss) % 4;
				if (now != last)
				{
					// Each change of action must be to the next one, modulo 4 (for example, 3 is
					// followed by 0), and must come more than 2 s after the previous change.
					Assert.True(now == (last + 1) % 4 && Time.time - changed > 2, now + " after " + last);
					last = now;
					changed = Time.time;
				}
				if (boss.LookingLeft != left)
				{
					// A turn must come at least 3 s after the current move began.
					Assert.True(Time.time - changed >= 3, "turned " + (Time.time - changed) + " s after its move began");
					left = boss.LookingLeft;
					turns++;
				}
			}
			Assert.True(turns > 0);
		}

		[Fact]
		public void EvilShieldHitsIgnoreTheLockButHealthHitsWaitForIt()
		{
			Fight f;
			dynamic h = EvilArena(out f)[0];
			Transform weak = ((Component)h).GetComponentInChildren<BossVulnArea>().transform;
			Enter(f);
			Until(() => h.Battlestarted, 10);
			// Three strikes in a row break the shield even without waiting for the lock. The lock
			// is still set afterwards, so the fourth strike leaves Health at 6.
			for (int i = 0; i < 3; i++) Strike(weak);
			Assert.True(h.Shieldhealth == 0 && !h.Shield && h.Damagelock);
			Strike(weak);
			Assert.Equal(6f, (float)h.Health);
			// Once the lock clears within 1.1 s, two strikes in a row take Health from 6 to 4.
			Until(() => !h.Damagelock, 1.1f);
			Strike(weak);
			Strike(weak);
			Assert.Equal(4f, (float)h.Health);
		}

		[Fact]
		public void IceGolemTakesOneShieldHitPerLockAndSnowballsHitTheShieldFirst()
		{
			Fight f;
			BossHealthIceGolem hp;
			IceGolem golem = GolemArena(out f, out hp);
			Enter(f);
			Until(() => hp.Battlestarted, 12);
			Strike(hp.Legs);
			Assert.True(hp.Shieldhealth == 2 && hp.Damagelock && !hp.Legs.collider.enabled && golem.Disabled);
			// A snowball is cloned at Spawn1 so that Throw can find it. A throw while the golem is
			// locked leaves Shieldhealth at 2.
			Object.Instantiate(golem.Snowballprefab, golem.Spawn1.position, Quaternion.identity);
			Throw(f.Boss.transform);
			Assert.Equal(2, hp.Shieldhealth);
			Until(() => !hp.Damagelock && hp.Legs.collider.enabled && !golem.Disabled, 4);
			Object.Instantiate(golem.Snowballprefab, golem.Spawn1.position, Quaternion.identity);
			Throw(f.Boss.transform);
			// The second throw, after the lock clears, takes the shield and not the health: 1
			// shield point left and Health still 6.
			Assert.True(hp.Shieldhealth == 1 && hp.Health == 6);
		}

		[Fact]
		public void PlatformGolemIgnoresTouchesWhileShieldedOrLocked()
		{
			Fight f;
			BossHealthIceGolem1 hp;
			IceGolem1 golem = PlatformArena(out f, out hp);
			Enter(f);
			Until(() => hp.Battlestarted, 5);
			Touch(f, f.Boss.transform);
			// A touch while the shield holds takes no health, and the golem logs its taunt
			// instead.
			Assert.True(hp.Health == 6 && Logged("Not the face! Agh!"));
			for (int i = 0; i < 3; i++) Strike(golem.HammerJoint);
			Assert.True(!hp.Shield && hp.Damagelock && golem.Disabled);
			Touch(f, f.Boss.transform);
			Assert.Equal(6, hp.Health);
			Until(() => !hp.Damagelock, 11);
			Run(0.2f);
			// After the lock clears and another 0.2 s passes, two touches in a row lower Health by
			// one only, from 6 to 5.
			Touch(f, f.Boss.transform);
			Touch(f, f.Boss.transform);
			Assert.Equal(5, hp.Health);
		}
	}
}
