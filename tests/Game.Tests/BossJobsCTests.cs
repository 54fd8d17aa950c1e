/*
 * Boss-fight tests build one arena layout around a boss object, attach that boss's AI and health
 * scripts, and play the fight by moving the player or a kick object onto hit areas. Lay creates
 * every arena part. Wire then fills each script's unset public Transform fields by field name
 * through reflection, so it has to run after any values the caller sets. Most facts chain Enter,
 * optionally NameCard, Begun, a Fight loop and Over, in that order, because each helper asserts
 * the state the previous one leaves behind. FightPlayer and FightSpawn record the messages they
 * receive as flags and counters for those asserts. The remaining facts pin edge cases: hits during
 * a damage lock, and hits in the middle of a move that must leave a single AI loop running.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>A player's receivers for what the arena and the boss send it.</summary>
	public class FightPlayer : MonoBehaviour
	{
		/// <summary>
		/// The flags start true so that a Disable or Turnoff message shows up as a change to false,
		/// and the matching Enable or Turnon message sets them back.
		/// </summary>
		public bool Moving = true, CamOn = true;
		/// <summary>
		/// These are counters rather than flags, so a test can assert how many messages arrived,
		/// for example one bounce for two touches in quick succession.
		/// </summary>
		public int Bounces, Damage;
		public void Disableallmovement() { Moving = false; }
		public void Enableallmovement() { Moving = true; }
		public void Turnoffcam() { CamOn = false; }
		public void Turnoncam() { CamOn = true; }
		public void Bounce() { Bounces++; }
		public void ApplyDamage() { Damage++; }
	}

	/// <summary>The Playerspawn's receivers for what BossBattleTrigger sends it.</summary>
	public class FightSpawn : MonoBehaviour
	{
		/// <summary>
		/// This uses the same on/off pattern as the player. Over requires Music, Gui and CamOn all
		/// to be true again once the fight has ended.
		/// </summary>
		public bool Music = true, Gui = true, CamOn = true;
		public void StopMusic() { Music = false; }
		public void StartMusic() { Music = true; }
		public void DisableAllGUI() { Gui = false; }
		public void EnableAllGUI() { Gui = true; }
		public void Turnoffcam() { CamOn = false; }
		public void Turnoncam() { CamOn = true; }
	}

	/// <summary>
	/// Every fact builds its own arena through the static helpers below and advances the scene with
	/// Frames, Run and Engine.RunUntil.
	/// </summary>
	public class BossJobsCTests : SceneTest
	{
		/// <summary>The common fight layout around a boss.</summary>
		class Arena
		{
			/// <summary>
			/// Lay sets these once and the helpers and facts only read them. Boss is whatever
			/// object the caller passed in.
			/// </summary>
			public GameObject Boss, Trigger, Player, Spawn, Cam, IntroCam, Door, Block, Damagearea, Start;
			/// <summary>
			/// These properties look up their component on every call. They return the components
			/// Lay added.
			/// </summary>
			public BossBattleTrigger Bt { get { return Trigger.GetComponent<BossBattleTrigger>(); } }
			public FightPlayer P { get { return Player.GetComponent<FightPlayer>(); } }
			public FightSpawn S { get { return Spawn.GetComponent<FightSpawn>(); } }
		}

		/// <summary>
		/// Builds a camera that starts disabled, with a Camcontrol whose Posdown, Posup and
		/// Originpos sit one unit below, one unit above and at the camera position.
		/// </summary>
		static GameObject Cam(string name, Vector3 at)
		{
			GameObject c = Obj(name, at);
			// The camera starts off so that Enter and Begun can only see it enabled if the fight
			// scripts switched it on.
			c.AddComponent<Camera>().enabled = false;
			Add<Camcontrol>(c, k => { k.Posdown = Obj("Posdown", at + Vector3.down).transform; k.Posup = Obj("Posup", at + Vector3.up).transform; k.Originpos = Obj("Originpos", at).transform; });
			return c;
		}

		/// <summary>Lays out the arena: trigger, cameras, door, block, damage area, spawn and player.</summary>
		static Arena Lay(GameObject boss)
		{
			Arena a = new Arena { Boss = boss };
			// This 2x2x2 trigger on the boss is what Touch enters when the boss itself is the
			// target. The Shade and Skullzilla facts read its enabled state.
			BoxCollider bc = boss.AddComponent<BoxCollider>();
			bc.size = new Vector3(2, 2, 2);
			bc.isTrigger = true;
			boss.AddComponent<AudioSource>();
			// The 3x3x3 damage trigger is parented to the boss so it follows the boss. Death
			// checks assert that its collider is off.
			a.Damagearea = Box("Damagearea", boss.transform.position, new Vector3(3, 3, 3), true);
			a.Damagearea.transform.parent = boss.transform;
			a.Damagearea.AddComponent<DamagePlayer>().Enemy = boss.transform;
			// The block is one unit above the boss and is made without the trigger flag.
			// Octoopolus, Skullzilla and TastyPhantom expect its collider off after death.
			a.Block = Box("Block", boss.transform.position + Vector3.up, new Vector3(2, 1, 2));
			a.Block.transform.parent = boss.transform;
			a.Block.AddComponent<DamagePlayer>().Enemy = boss.transform;
			a.Door = Box("Door", new Vector3(0, 0, -3), new Vector3(6, 4, 1));
			a.Door.AddComponent<Door>();
			// The door's collider starts off. Begun asserts the fight turns it on, and Over
			// asserts it is off again.
			a.Door.collider.enabled = false;
			a.Cam = Cam("Bosscam", new Vector3(0, 5, -15));
			a.IntroCam = Cam("Bosscamintro", new Vector3(5, 5, -15));
			// Enter asserts that the player ends up exactly here once the trigger fires.
			a.Start = Obj("PlayerStartPos", new Vector3(0, 0, -6));
			a.Spawn = Obj("Playerspawn", new Vector3(0, 0, -12));
			a.Spawn.AddComponent<FightSpawn>();
			// The player starts at z = -12. The 4x4x4 trigger at the origin only spans z from -2
			// to 2, so the player stays outside it until Enter moves it.
			a.Player = Obj("Player", new Vector3(0, 0, -12), tag: "Player");
			a.Player.AddComponent<CharacterController>();
			a.Player.AddComponent<FightPlayer>();
			a.Trigger = Box("Bosstrigger", Vector3.zero, new Vector3(4, 4, 4), true);
			// The trigger script is added last so that Wire can resolve every arena part by name.
			Wire(Add<BossBattleTrigger>(a.Trigger), a);
			return a;
		}

		/// <summary>Fills a script's empty Transform fields as the inspector did: the arena's parts by
		/// name, any other a point of that name near the boss.</summary>
		static void Wire(MonoBehaviour c, Arena a)
		{
			// i advances only in the default case, so unnamed points are spread over five columns.
			int i = 0;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Skips fields that are not Transforms and fields that are already set, so values
				// filled by the caller's configure action are kept, such as Originpos for
				// Octoopolus.
				if (f.FieldType != typeof(Transform) || f.GetValue(c) != null) continue;
				GameObject o;
				switch (f.Name)
				{
					case "Bosstrigger": o = a.Trigger; break;
					case "Bosscam": case "BossCam": o = a.Cam; break;
					case "Bosscamintro": o = a.IntroCam; break;
					// Several field spellings map to the boss, so the same arena works with each
					// script's own names.
					case "Boss": case "Mainenemy": case "TheBoss": case "Octoopolus": case "Other": o = a.Boss; break;
					case "Door": case "Block2": o = a.Door; break;
					case "Block": o = a.Block; break;
					case "Damagearea": o = a.Damagearea; break;
					case "PlayerStartPos": o = a.Start; break;
					// With the boss at (0,0,10), the first unnamed field gets a point at
					// (-6,0,14), the second at (-3,0,14), and the fifth at (6,0,14). The sixth
					// wraps back to (-6,0,14).
					default: o = Obj(f.Name, a.Boss.transform.position + new Vector3(3 * (i++ % 5) - 6, 0, 4)); break;
				}
				// After Wire, every public Transform field on the script is non-null.
				f.SetValue(c, o.transform);
			}
		}

		static T Boss<T>(Arena a, Action<T> set = null) where T : MonoBehaviour
		{
			// The script goes onto the boss object itself, unlike Area, which puts it on a child.
			T c = Add(a.Boss, set);
			Wire(c, a);
			return c;
		}

		/// <summary>A trigger area on the boss (a child) with a script.</summary>
		static T Area<T>(Arena a, string name, Vector3 offset, Action<T> set = null) where T : MonoBehaviour
		{
			// A unit-sized trigger, parented to the boss so it moves with it. Facts later find it
			// by name through the boss transform, as with Find("Ball").
			GameObject o = Box(name, a.Boss.transform.position + offset, Vector3.one, true);
			o.transform.parent = a.Boss.transform;
			T c = Add(o, set);
			Wire(c, a);
			return c;
		}

		/// <summary>A prefab that stops emitting (and is disabled) when told.</summary>
		static GameObject Emitter(string name)
		{
			GameObject p = Prefab(name, typeof(ParticleEmitter), typeof(EmitterControl), typeof(BoxCollider), typeof(DamagePlayer));
			// It is set as a trigger so a hit on it registers without physically blocking
			// anything.
			p.collider.isTrigger = true;
			return p;
		}

		/// <summary>Walks the player into the trigger; the intro starts.</summary>
		static void Enter(Arena a)
		{
			// One frame lets the newly added scripts run before the player moves.
			Frames();
			a.Player.transform.position = a.Trigger.transform.position;
			Frames(2);
			// Two frames after the move, the trigger must have counted exactly one entering player
			// and stopped the player's movement.
			Assert.Equal(1, a.Bt.Playersentered);
			Assert.False(a.P.Moving);
			// Waits up to 3 s for the trigger to mark itself used and switch off its own collider.
			Assert.True(Engine.RunUntil(() => a.Bt.Triggerused && !a.Trigger.collider.enabled, 3));
			Frames();
			// The intro state: the intro camera is on, the player camera is off, and the spawn's
			// music and GUI are off.
			Assert.True(a.IntroCam.camera.enabled && !a.P.CamOn && !a.S.Music && !a.S.Gui);
			Assert.Equal(a.Start.transform.position, a.Player.transform.position);
		}

		/// <summary>Runs the intro to the battle's start: the boss camera on, the players free.</summary>
		static void Begun(Arena a, Func<bool> battlestarted)
		{
			// Each fact passes the Battlestarted flag of its own health script, with up to 30 s
			// for the intro to finish.
			Assert.True(Engine.RunUntil(battlestarted, 30));
			NoExceptions();
			Assert.True(a.Cam.camera.enabled && !a.IntroCam.camera.enabled && a.P.Moving && a.S.Gui);
			// The door stays closed for the whole battle.
			Assert.True(a.Door.collider.enabled);
		}

		/// <summary>The name card is drawn during the intro, then taken down.</summary>
		static void NameCard(Func<bool> text)
		{
			// The extra frame lets the name card's draw be recorded before Drawn checks for it.
			Assert.True(Engine.RunUntil(text, 10));
			Frames();
			Assert.True(Drawn("BossName"));
		}

		/// <summary>One touch: the object goes to the target, stays two frames, and comes back.</summary>
		static void Touch(GameObject who, Transform target)
		{
			Vector3 back = who.transform.position;
			// Positions are set directly rather than moved, so the target's enter logic runs and
			// then, after the move back, its exit logic runs before the next touch.
			who.transform.position = target.position;
			Frames(2);
			who.transform.position = back;
			Frames(2);
		}

		/// <summary>Waits until ready, then hits; until dead or the time is out.</summary>
		static void Fight(Func<bool> dead, Func<bool> ready, Action hit, float seconds)
		{
			// Uses a single deadline, so the waits inside the loop share the seconds that remain.
			float end = Time.time + seconds;
			while (!dead() && Time.time < end)
			{
				// A hit happens only when ready became true and the boss is still alive, so no hit
				// lands once the death condition holds. NoExceptions after each round makes an
				// exception fail at the round that caused it.
				if (Engine.RunUntil(() => ready() || dead(), end - Time.time) && !dead()) hit();
				NoExceptions();
			}
			// Running out of time without a death fails the fact.
			Assert.True(dead());
		}

		/// <summary>Battleover: cameras, music and GUI back to the level's.</summary>
		static void Over(Arena a, float seconds)
		{
			// The door must already be open when Over starts.
			Assert.False(a.Door.collider.enabled);
			// Music coming back on marks the end of the over sequence. Each boss has its own time
			// limit for it.
			Assert.True(Engine.RunUntil(() => a.S.Music, seconds));
			NoExceptions();
			Assert.True(!a.Cam.camera.enabled && a.P.CamOn && a.S.CamOn && a.S.Gui);
			// The error messages are joined and compared with "" so that any failure lists them
			// all.
			Assert.Equal("", string.Join("\n", Debug.Messages.FindAll(m => m.StartsWith("Error"))));
		}

		/// <summary>Runs that long; counts the boss's idle passes (each Chooseaction idles first).</summary>
		static int Idles(Arena a, float seconds)
		{
			// Counts passes of the clip named IdleAnimation.
			return Times(() => a.Boss.animation.IsPlaying("IdleAnimation"), seconds);
		}

		/// <summary>Hits the boss that far into a move (from its clip's start) and counts its idle
		/// passes over the seconds after.</summary>
		static int IdlesAfterHit(Arena a, string move, float into, Transform at, float seconds)
		{
			// Waits up to 60 s for the move's clip. The into seconds are counted from the moment
			// the wait sees it playing.
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying(move), 60));
			Run(into);
			Touch(a.Player, at);
			return Idles(a, seconds);
		}

		static int Clones(string name)
		{
			// Counts only instantiated copies by their "(Clone)" name, so the prefab object with
			// the bare name is not counted.
			return Engine.Objects().FindAll(o => o.name == name + "(Clone)").Count;
		}

		static GameObject PlayerAttack(Arena a)
		{
			// A 1x1x1 trigger three units left of PlayerStartPos, tagged PlayerAttack. It is used
			// for areas that only react to that tag.
			GameObject k = Box("Kick", a.Start.transform.position + Vector3.left * 3, Vector3.one, true);
			k.tag = "PlayerAttack";
			return k;
		}

		// ---- Octoopolus ----

		static Arena Octoopolus(out Octoopolus ai, out BossHealthOctoopolus h)
		{
			Arena a = Lay(Obj("Octoopolus", new Vector3(0, 0, 10)));
			// Originpos and Newpos are both placed at the boss's own position.
			ai = Boss<Octoopolus>(a, o => { o.Originpos = Obj("Originpos", new Vector3(0, 0, 10)).transform; o.Newpos = Obj("Newpos", new Vector3(0, 0, 10)).transform; });
			h = Boss<BossHealthOctoopolus>(a);
			Area<OctoopolusBall>(a, "Ball", new Vector3(4, 0, 0));
			// The area behind sends AssHit when the Player enters, to Other, which Wire maps to
			// the boss.
			Area<SendMessageOnObjectEnter>(a, "Behind", new Vector3(0, 0, 4), s => { s.TagToLookFor = "Player"; s.TheFunction = "AssHit"; s.SendToOther = true; });
			return a;
		}

		[Fact]
		public void Job40_OctoopolusIsBeatenThroughItsBallAndBehind()
		{
			Octoopolus ai; BossHealthOctoopolus h;
			Arena a = Octoopolus(out ai, out h);
			Enter(a);
			NameCard(() => ai.Text);
			Begun(a, () => h.Battlestarted);
			Assert.False(ai.Text);
			Assert.Equal(1, Clones("Waterblast"));
			Transform ball = a.Boss.transform.Find("Ball"), behind = a.Boss.transform.Find("Behind");
			// The fight begins only once either attack effect has appeared.
			Assert.True(Engine.RunUntil(() => Clones("Attackeffectprefab") + Clones("WaterDropPrefab") > 0, 20));
			Fight(() => h.Deathlock, () => !h.Damagelock && ball.collider.enabled, () =>
			{
				float was = h.Health;
				// The target alternates with the parity of health. From 6, which is even, the
				// first hit goes behind, at 5 it goes to the ball, at 4 behind again, and so on.
				Touch(a.Player, h.Health % 2 == 0 ? behind : ball);
				Assert.Equal(was - 1, h.Health);
				Assert.True(ai.Disabled && !ai.Stuck && !ai.Stuck2);
				Frames();
				// For example, once health drops to 2, Medium is true and Hard is false. At 1,
				// Hard is true and Medium is false.
				Assert.Equal(h.Health <= 1, ai.Hard);
				Assert.Equal(h.Health == 2, ai.Medium);
			}, 120);
			Assert.True(ai.Dying && a.Boss.animation.IsPlaying("Deathanimation") && !a.Damagearea.collider.enabled);
			Assert.True(Engine.RunUntil(() => h.DeadEnemy, 2));
			// The block must be off by the time DeadEnemy is set.
			Assert.False(a.Block.collider.enabled);
			Over(a, 14);
		}

		// ---- Pyroarus ----

		[Fact]
		public void Job41_PyroarusIsBeatenThroughItsHeadAndGoes()
		{
			Arena a = Lay(Obj("Pyroarus", new Vector3(0, 0, 10)));
			Pyroarus ai = Boss<Pyroarus>(a, p => p.RPos = Obj("RPos", new Vector3(-4, 0, 10)).transform);
			MiniBossHealthPyroarus h = Boss<MiniBossHealthPyroarus>(a, m => m.Destroydelay = 15);
			ai.HeadArea = Area<BossVulnArea>(a, "Head", Vector3.up * 2, v => { v.TAG = "Player"; v.HurtReady = true; }).transform;
			GameObject kick = PlayerAttack(a);
			Enter(a);
			NameCard(() => ai.Text);
			Begun(a, () => h.Battlestarted);
			Assert.False(ai.Text);
			Assert.Equal(1, Clones("LavaFallEffect"));
			Assert.Equal(new Vector3(-4, 0, 10), a.Boss.transform.position);

			// A touch on the head is a SemiHit: the boss moves to the other side. Its AI comes back
			// after 6 s and idles once; the side switch, ending a second later, starts no other loop.
			Assert.True(Engine.RunUntil(() => Clones("FireBall") > 0, 10));
			Touch(a.Player, ai.HeadArea);
			// A player touch on the head takes 10 down to 9.
			Assert.Equal(9, h.Health);
			Assert.Equal(1, Idles(a, 9));
			// LPos is not in Wire's name list, so it is one of the generated points near the boss.
			Assert.Equal(ai.LPos.position, a.Boss.transform.position);
			Fight(() => h.Deathlock, () => !h.Damagelock && ai.HeadArea.collider.enabled, () =>
			{
				float was = h.Health;
				// Hits in the loop use the kick object, not the player.
				Touch(kick, ai.HeadArea);
				Assert.Equal(was - 1, h.Health);
				// At health 4, Hard is true and VeryHard is false. At health 2, both are true.
				Assert.Equal(h.Health < 5, ai.Hard);
				Assert.Equal(h.Health < 3, ai.VeryHard);
			}, 120);
			Assert.False(a.Damagearea.collider.enabled);
			Over(a, 15);
			// a.Boss == null also holds once Unity has destroyed the object, which is expected
			// after Destroydelay.
			Assert.True(Engine.RunUntil(() => a.Boss == null, 2));
		}

		// ---- Shade ----

		[Fact]
		public void Job42_ShadeIsBeatenByTouchesBetweenTeleportsAndRevealsItself()
		{
			Arena a = Lay(Obj("Shade", new Vector3(0, 0, 10)));
			Shade ai = Boss<Shade>(a);
			BossHealthShade h = Boss<BossHealthShade>(a, s => s.Destroydelay = 5);
			Enter(a);
			NameCard(() => ai.Text);
			Begun(a, () => h.Battlestarted);
			Assert.False(ai.Text);
			Assert.Equal(1, Clones("Teleporteffectprefab"));
			// The fight waits for exactly three blue orbs before it starts hitting.
			Assert.True(Engine.RunUntil(() => Clones("BlueOrbprefab") == 3, 10));
			Fight(() => h.Deathlock, () => !h.Damagelock && a.Boss.collider.enabled, () =>
			{
				float was = h.Health;
				Touch(a.Player, a.Boss.transform);
				Assert.Equal(was - 1, h.Health);
				// The FrameDrawn extension checks that this trigger drew the FrameHurt texture.
				Assert.True(ai.Disabled && a.Bt.Drawn("FrameHurt"));
			}, 150);
			Assert.True(ai.Dying && !a.Boss.collider.enabled);
			// The damage area is only required to be off 3.1 s after death.
			Run(3.1f);
			Assert.False(a.Damagearea.collider.enabled);
			Over(a, 5);
			Assert.True(Engine.RunUntil(() => a.Boss == null, 2));

			// The shade that the Wizard's defeat reveals appears, idles, then takes on its power.
			GameObject body = Obj("Body");
			body.AddComponent<Renderer>();
			ChangeMaterial m = Add<ChangeMaterial>(body);
			GameObject shade = Obj("RevealCutsceneShade");
			Add<ShadeReveal>(shade, r => r.This = body.transform);
			Frames();
			// After Appear with 1, the clips must follow in order: Appanim, Idleanim after 2.1 s,
			// and Idleanim2 after 2 more seconds.
			shade.SendMessage("Appear", 1);
			Assert.True(shade.animation.IsPlaying("Appanim"));
			Run(2.1f);
			Assert.True(shade.animation.IsPlaying("Idleanim"));
			Run(2);
			Assert.True(shade.animation.IsPlaying("Idleanim2"));
			// Checks reference identity: the body's material must be the exact NewMat object.
			Assert.Same(m.NewMat, body.renderer.material);
		}

		[Fact]
		public void ShadeHitDuringABlueWaveFiresNoOrbsAndAKillingSemiHitLeavesItHarmless()
		{
			Arena a = Lay(Obj("Shade", new Vector3(0, 0, 10)));
			Shade ai = Boss<Shade>(a);
			// With MaxHealth 2, one body touch and one kill finish the fight.
			BossHealthShade h = Boss<BossHealthShade>(a, s => { s.MaxHealth = 2; s.Destroydelay = 5; });
			// The weak spot only reacts to the PlayerAttack tag, so only the kick triggers it.
			Transform spot = Area<BossVulnArea>(a, "Weakspot", Vector3.up * 2, v => v.TAG = "PlayerAttack").transform;
			GameObject kick = PlayerAttack(a);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Assert.True(Engine.RunUntil(() => Clones("SpawnPreparePrefab") == 3, 10));
			Touch(a.Player, a.Boss.transform);
			// A touch while three SpawnPreparePrefab clones exist leaves health at 1 and no blue
			// orbs.
			Assert.True(h.Health == 1 && Clones("BlueOrbprefab") == 0);
			// After the yellow wave comes the hard blue wave; a SemiHit in its first second kills.
			Assert.True(Engine.RunUntil(() => Clones("YellowOrbprefab") == 1, 15));
			// Hard is forced so that the next blue wave is the hard one.
			ai.Hard = true;
			Assert.True(Engine.RunUntil(() => Clones("SpawnPreparePrefab") == 7, 15));
			Touch(kick, spot);
			// Deathlock must be set straight after the kick.
			Assert.True(h.Deathlock);
			Run(3.1f);
			// 3.1 s later no blue orbs exist and the damage area is off.
			Assert.True(Clones("BlueOrbprefab") == 0 && !a.Damagearea.collider.enabled);
		}
		// ---- Skullzilla ----

		static Arena Skullzilla(out Skullzilla ai, out BossHealthSkullzilla h)
		{
			Arena a = Lay(Obj("Skullzilla", new Vector3(0, 0, 10)));
			ai = Boss<Skullzilla>(a, s =>
			{
				s.Firebreathprefab = Emitter("Firebreathprefab");
				s.Eruptionwarningprefab = Emitter("Eruptionwarningprefab");
				s.EruptPosR = Obj("EruptPosR", new Vector3(5, 0, 10)).transform;
				s.EruptPosR.rotation = Quaternion.Euler(0, 90, 0);
				s.EruptPosL = Obj("EruptPosL", new Vector3(-5, 0, 10)).transform;
				s.EruptPosL.rotation = Quaternion.Euler(0, -90, 0);
			});
			h = Boss<BossHealthSkullzilla>(a);
			return a;
		}

		/// <summary>Touches the boss: shielded, a point of shield; else a point of health.</summary>
		static void ShieldedTouch(Arena a, Func<bool> shield, Func<float> health, Func<float> shieldhealth)
		{
			// The values are read before the touch. For example, with the shield up, health 6 and
			// shield 3, the expected result is health 6 and shield 2. With the shield down, health
			// 6 becomes 5.
			bool was = shield();
			float hp = health(), sh = shieldhealth();
			Touch(a.Player, a.Boss.transform);
			Assert.Equal(was ? hp : hp - 1, health());
			if (was) Assert.Equal(sh - 1, shieldhealth());
		}

		[Fact]
		public void Job43_SkullzillaIsWornDownThroughItsShieldByTouches()
		{
			Skullzilla ai; BossHealthSkullzilla h;
			Arena a = Skullzilla(out ai, out h);
			Enter(a);
			NameCard(() => ai.Text);
			Begun(a, () => h.Battlestarted);
			Assert.False(ai.Text);
			Assert.True(Engine.RunUntil(() => Clones("Eruptioneffectprefab") == 2, 40));
			foreach (GameObject e in Engine.Objects().FindAll(o => o.name == "Eruptioneffectprefab(Clone)"))
				Assert.Equal((e.transform.position == ai.EruptPosR.position ? ai.EruptPosR : ai.EruptPosL).rotation, e.transform.rotation);
			// Ready only needs the lock to be off, because ShieldedTouch handles both the shielded
			// and the unshielded case.
			Fight(() => h.Deathlock, () => !h.Damagelock, () =>
			{
				ShieldedTouch(a, () => h.Shield, () => h.Health, () => h.Shieldhealth);
				Assert.True(ai.Disabled);
				Assert.Equal(h.Health < 2, ai.Hard);
				// At health 3 or 2, both Hard and Easy are false.
				Assert.Equal(h.Health >= 4, ai.Easy);
			}, 200);
			Assert.True(ai.Dying && !a.Boss.collider.enabled && !a.Block.collider.enabled && !a.Damagearea.collider.enabled);
			Over(a, 7);
		}

		[Fact]
		public void SkullzillaIgnoresTouchesWhileLockedAndTheTouchThatBreaksItsShieldCostsHealth()
		{
			Skullzilla ai; BossHealthSkullzilla h;
			Arena a = Skullzilla(out ai, out h);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Touch(a.Player, a.Boss.transform);
			Touch(a.Player, a.Boss.transform);
			// The second touch falls inside the lock, so shield health drops only once, from 3 to
			// 2, and only one bounce is counted.
			Assert.Equal(2, h.Shieldhealth);
			Assert.Equal(1, a.P.Bounces);
			Assert.True(h.Damagelock && ai.Disabled);
			Run(2.1f);
			// The AI is enabled again within 2.1 s of the touch.
			Assert.False(ai.Disabled);
			Run(3);
			Touch(a.Player, a.Boss.transform);
			Run(5.1f);
			Touch(a.Player, a.Boss.transform);
			Assert.Equal(0, h.Shieldhealth);
			Assert.False(h.Shield);
			// The touch that takes the shield to 0 drops the shield while health is still 6.
			// Health reaches 5, with the lock on, 5.1 s later.
			Assert.Equal(6, h.Health);
			Run(5.1f);
			Assert.Equal(5, h.Health);
			Assert.True(h.Damagelock);
			Run(5.1f);
			Touch(a.Player, a.Boss.transform);
			Assert.Equal(4, h.Health);
			// The next accepted touch lands on health, taking it to 4, and the shield is up again.
			Assert.True(h.Shield);
		}

		[Fact]
		public void SkullzillaTouchedDuringItsFireBreathRunsOneChainOfAttacks()
		{
			Skullzilla ai; BossHealthSkullzilla h;
			Arena a = Skullzilla(out ai, out h);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			// The AI comes back 2 s after the touch and idles; the breath ends 2.2 s later and
			// starts no second chain.
			Assert.Equal(1, IdlesAfterHit(a, "AttackAnimation2", 3, a.Boss.transform, 5.5f));
		}

		// ---- Starvantula ----

		static Arena Starvantula(out Starvantula ai, out BossHealthStarvantula h)
		{
			Arena a = Lay(Obj("Starvantula", new Vector3(0, 0, 10)));
			GameObject rope = new GameObject("Rope");
			// The rope's three joints hang 1, 2 and 3 units down from the rope root, which is
			// registered as a prefab for the boss script.
			Transform j1 = Obj("Joint1", Vector3.down, rope.transform).transform, j2 = Obj("Joint2", Vector3.down * 2, rope.transform).transform;
			Transform j3 = Obj("Joint3", Vector3.down * 3, rope.transform).transform;
			Add<Rope>(rope, r => { r.MainRope = true; r.Joint1 = j1; r.Joint2 = j2; r.Joint3 = j3; });
			Engine.Prefab(rope);
			// RopePos is three units above the boss.
			ai = Boss<Starvantula>(a, s => { s.Rope = rope; s.Laser = Emitter("Laser"); s.RopePos = Obj("RopePos", new Vector3(0, 3, 10)).transform; });
			h = Boss<BossHealthStarvantula>(a);
			return a;
		}

		[Fact]
		public void Job44_StarvantulaHangingFromItsRopeIsWornDownThroughItsShield()
		{
			Starvantula ai; BossHealthStarvantula h;
			Arena a = Starvantula(out ai, out h);
			Frames();
			// After one frame the boss is hung under a Rope two levels up, at its original
			// position.
			Rope hung = a.Boss.transform.parent.parent.GetComponent<Rope>();
			Assert.Same(a.Boss.transform, hung.AttachedObj);
			Assert.Equal(new Vector3(0, 0, 10), a.Boss.transform.position);
			Enter(a);
			NameCard(() => ai.Text);
			Begun(a, () => h.Battlestarted);
			Assert.False(ai.Text);
			Assert.True(hung.animation.IsPlaying("Swinganim"));
			Assert.True(Engine.RunUntil(() => Clones("Laser") == 1, 10));
			Fight(() => h.Deathlock, () => !h.Damagelock, () =>
			{
				ShieldedTouch(a, () => h.Shield, () => h.Health, () => h.Shieldhealth);
				Assert.True(ai.Disabled);
				Assert.Equal(h.Health < 2, ai.Hard);
				// Medium is true at health 3 or 2, and Hard below 2.
				Assert.Equal(h.Health == 3 || h.Health == 2, ai.Medium);
			}, 200);
			Assert.True(ai.Dying && !a.Boss.collider.enabled && !a.Damagearea.collider.enabled);
			Over(a, 14);
		}

		[Fact]
		public void StarvantulaFiresItsLaserAgainAndAgainAndATouchDuringItLeavesOneLoop()
		{
			Starvantula ai; BossHealthStarvantula h;
			Arena a = Starvantula(out ai, out h);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Assert.True(Engine.RunUntil(() => Clones("Laser") == 1, 10));
			Touch(a.Player, a.Boss.transform);
			Assert.True(ai.Disabled);
			// Times counts laser spells over 30 s. The inner assert also requires that no sampled
			// moment has more than one Laser copy.
			int lasers = Times(() =>
			{
				Assert.True(Clones("Laser") <= 1);
				return Clones("Laser") == 1;
			}, 30);
			// At least three spells are required, and the message reports how many there were.
			Assert.True(lasers >= 3, lasers + " lasers");
		}

		// ---- Tasty Phantom ----

		static GameObject Snowball(string name)
		{
			GameObject p = Prefab(name, typeof(Rigidbody), typeof(BoxCollider), typeof(Snowball));
			// A kinematic trigger body, so the snowball neither falls nor collides physically.
			p.rigidbody.isKinematic = true;
			p.collider.isTrigger = true;
			p.GetComponent<Snowball>().Item = p.transform;
			p.GetComponent<Snowball>().PS = Prefab("PS");
			return p;
		}

		static Arena TastyPhantom(out TastyPhantom ai, out MiniBossHealthTastyPhantom h)
		{
			Arena a = Lay(Obj("TastyPhantom", new Vector3(0, 0, 10)));
			// The area on top takes player stomps. The area behind takes hits while stuck, with
			// HurtReady set and its TAG left as the script has it.
			Transform va = Area<BossVulnArea>(a, "VulnerableArea", Vector3.up * 2, v => v.TAG = "Player").transform;
			Transform vva = Area<BossVulnArea>(a, "VeryVulnerableArea", Vector3.back * 2, v => v.HurtReady = true).transform;
			// A second, flatter damage area that must also be off 1.6 s after death.
			GameObject d2 = Box("Damagearea2", a.Boss.transform.position, new Vector3(3, 1, 3), true);
			d2.transform.parent = a.Boss.transform;
			d2.AddComponent<DamagePlayer>().Enemy = a.Boss.transform;
			ai = Boss<TastyPhantom>(a, t =>
			{
				t.VulnerableArea = va;
				t.VeryVulnerableArea = vva;
				// SpawnPos is placed far from the arena at x = 100.
				t.SpawnPos = Obj("SpawnPos", new Vector3(100, 0, 0)).transform;
				t.Snowballprefab = Snowball("Snowballprefab");
				t.SnowballprefabPink = Snowball("SnowballprefabPink");
			});
			h = Boss<MiniBossHealthTastyPhantom>(a, m => { m.Damagearea2 = d2.transform; m.Destroydelay = 3; });
			return a;
		}

		[Fact]
		public void Job45_TastyPhantomIsStunnedFromAboveAndHitWhileStuck()
		{
			TastyPhantom ai; MiniBossHealthTastyPhantom h;
			Arena a = TastyPhantom(out ai, out h);
			GameObject kick = PlayerAttack(a);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Assert.True(Engine.RunUntil(() => Clones("Snowballprefab") > 0, 5));
			Transform va = ai.VulnerableArea, vva = ai.VeryVulnerableArea;
			// Ready means unlocked and either shielded, so a stomp is due, or showing its very
			// vulnerable area, so a kick is due.
			Fight(() => h.Deathlock, () => !h.Damagelock && (h.Shield || vva.collider.enabled), () =>
			{
				float hp = h.Health, sh = h.Shieldhealth;
				if (h.Shield)
				{
					Touch(a.Player, va);
					Assert.Equal(sh - 1, h.Shieldhealth);
					Assert.True(ai.Disabled);
					// After a stomp, the phantom must be stuck with its very vulnerable area open
					// within 3.1 s.
					Assert.True(Engine.RunUntil(() => ai.Stuck && vva.collider.enabled, 3.1f));
				}
				else
				{
					Touch(kick, vva);
					Assert.Equal(hp - 1, h.Health);
					// An accepted kick ends the stuck state.
					Assert.False(ai.Stuck);
				}
			}, 150);
			Assert.True(ai.Dying && !a.Block.collider.enabled && !a.Damagearea.collider.enabled);
			Run(1.6f);
			Assert.False(a.Damagearea.collider.enabled || h.Damagearea2.collider.enabled);
			Over(a, 3);
			Assert.True(Engine.RunUntil(() => a.Boss == null, 2));
		}

		[Fact]
		public void TastyPhantomRefusesAHitWhileItsShieldHolds()
		{
			TastyPhantom ai; MiniBossHealthTastyPhantom h;
			Arena a = TastyPhantom(out ai, out h);
			GameObject kick = PlayerAttack(a);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Touch(a.Player, ai.VulnerableArea);
			Assert.True(Engine.RunUntil(() => ai.Stuck && ai.VeryVulnerableArea.collider.enabled, 3.1f));
			Assert.True(h.Shield);
			Touch(kick, ai.VeryVulnerableArea);
			// Health stays at 6 because the shield is still up.
			Assert.Equal(6, h.Health);
			Assert.True(ai.Disabled && ai.Stuck);
		}

		[Fact]
		public void TastyPhantomHitWhileAPassIsPendingKeepsOnePassEveryFiveToSevenSeconds()
		{
			TastyPhantom ai; MiniBossHealthTastyPhantom h;
			Arena a = TastyPhantom(out ai, out h);
			// With shield health 1, a single stomp drops the shield so that the kick lands.
			h.Shieldhealth = 1;
			GameObject kick = PlayerAttack(a);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			// The first pass has just switched sides; the AI is back (1.5 s after the hit) before
			// that loop's next pass is due.
			Touch(a.Player, ai.VulnerableArea);
			Assert.True(Engine.RunUntil(() => ai.Stuck && ai.VeryVulnerableArea.collider.enabled, 3.1f));
			Touch(kick, ai.VeryVulnerableArea);
			for (int i = 0; i < 6; i++)
			{
				// Each round, a MoveCoolDown must appear within 7.1 s and then not reappear for
				// 4.9 s.
				Assert.True(Engine.RunUntil(() => ai.MoveCoolDown, 7.1f));
				Assert.Equal(0, Times(() => ai.MoveCoolDown, 4.9f));
			}
		}

		[Fact]
		public void OctoopolusIgnoresAHitDuringItsDamagelock()
		{
			Octoopolus ai; BossHealthOctoopolus h;
			Arena a = Octoopolus(out ai, out h);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			Touch(a.Player, a.Boss.transform.Find("Ball"));
			Touch(a.Player, a.Boss.transform.Find("Behind"));
			// The second touch falls inside the lock, so health drops only from 6 to 5.
			Assert.Equal(5, h.Health);
			Assert.True(h.Damagelock && ai.Disabled);
			Run(3);
			// Both the lock and the AI's disabled state clear within 3 s.
			Assert.False(h.Damagelock || ai.Disabled);
		}

		[Fact]
		public void OctoopolusHitLateInASpinRunsOneChainOfMoves()
		{
			Octoopolus ai; BossHealthOctoopolus h;
			Arena a = Octoopolus(out ai, out h);
			Enter(a);
			Begun(a, () => h.Battlestarted);
			// The AI comes back 3 s after the hit and idles; the spin ends 2.5 s later and starts
			// no second chain.
			Assert.Equal(1, IdlesAfterHit(a, "SpinAnimation", 7, a.Boss.transform.Find("Ball"), 7));
		}
	}

	static class FrameDrawn
	{
		public static bool Drawn(this BossBattleTrigger t, string texture)
		{
			// Looks through the recorded GUI controls for one owned by this trigger with that
			// texture name.
			return GUI.Controls.Exists(c => c.Owner == t && c.Text == texture);
		}
	}
}
