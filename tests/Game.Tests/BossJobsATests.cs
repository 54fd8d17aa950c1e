/*
 * Plays five boss fights through from start to finish, on one shared arena layout. Each fight
 * method calls LayArena, then adds that boss's own scripts and props. A test then enters the
 * arena, lands the hits that the boss's health script counts, and checks the timeline after the
 * last hit. BossFightTest supplies the shared steps: laying the arena, the entry check, touches
 * and the win check. FightReceiver components on the player and on Playerspawn log the messages
 * the fight sends them, so the tests can check their order. Tests that lay a second arena call
 * Engine.Reset first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Player and Playerspawn stand-in: records the messages the fight sends them.</summary>
	public class FightReceiver : MonoBehaviour
	{
		/// <summary>
		/// Messages are appended in the order they arrive, so a test can compare exact sequences as
		/// well as look for one message.
		/// </summary>
		public List<string> Got = new List<string>();
		public void Disableallmovement() { Got.Add("Disableallmovement"); }
		public void Enableallmovement() { Got.Add("Enableallmovement"); }
		public void Turnoffcam() { Got.Add("Turnoffcam"); }
		public void Turnoncam() { Got.Add("Turnoncam"); }
		public void StopMusic() { Got.Add("StopMusic"); }
		public void StartMusic() { Got.Add("StartMusic"); }
		public void DisableAllGUI() { Got.Add("DisableAllGUI"); }
		public void EnableAllGUI() { Got.Add("EnableAllGUI"); }
		public void Bounce() { Got.Add("Bounce"); }
		public void EarnDatHealScore() { Got.Add("EarnDatHealScore"); }
	}

	/// <summary>The parts the boss arenas of jobs 29-34 and 46-50 lay out alike.</summary>
	public abstract class BossFightTest : SceneTest
	{
		/// <summary>
		/// Where the trigger is expected to move the player: 10 units further in than the player's
		/// laid position at z -40, and in front of the door Block2 at z -46.
		/// </summary>
		protected static readonly Vector3 StartPos = new Vector3(0, 0, -30);

		/// <summary>
		/// LayArena fills the shared fields. Spot and Attack come from WeakSpot; Meat, Nose,
		/// Dissolve, Thrown and Bubbles come from the fight that uses them. Extra holds a different
		/// object per fight: a raisable platform, the Positions platform or the wizard. Fields that
		/// a fight does not set stay null.
		/// </summary>
		protected class Arena
		{
			public GameObject Boss, Player, Feet, Block, Block2, Damagearea, Cam, CamIntro;
			public GameObject Spot, Attack, Meat, Nose, Dissolve, Thrown, Extra;
			public Transform[] Bubbles;
			public BossBattleTrigger Trigger;
			/// <summary>
			/// P records what reaches the player and S records what reaches Playerspawn.
			/// </summary>
			public FightReceiver P, S;
		}

		/// <summary>The arena: the boss body (a box, solid or a trigger, with its music source and a
		/// Damagearea child), Block and Block2 (the door the trigger locks, open until then), the boss
		/// cameras, Playerspawn and a player standing in the BossBattleTrigger.</summary>
		protected static Arena LayArena(string name, Vector3 at, bool trigger)
		{
			Arena a = new Arena();
			// The trigger argument makes the boss body solid or a trigger box. Fight passes false,
			// and AKFight and BenPodFight switch the body to a trigger afterwards.
			a.Boss = Box(name, at, new Vector3(4, 4, 4), trigger);
			a.Boss.AddComponent<AudioSource>();
			a.Damagearea = Box("Damagearea", at + new Vector3(0, -1.5f, 0), new Vector3(5, 1, 5), true);
			// Parented to the boss, so the damage area follows the body; DamagePlayer gets the
			// boss as its enemy.
			a.Damagearea.transform.parent = a.Boss.transform;
			Add<DamagePlayer>(a.Damagearea, d => d.Enemy = a.Boss.transform);
			// Block sits at z -50, behind the player, with only a Triggercontrol. The AK, BenPod,
			// Bluster and Cragtoise tests expect its collider off once the boss is dying.
			a.Block = Box("Block", new Vector3(0, 0, -50), new Vector3(10, 10, 1));
			Add<Triggercontrol>(a.Block);
			a.Block2 = Box("Block2", new Vector3(0, 0, -46), new Vector3(10, 10, 1));
			// Block2 is opened before anything runs; Enter expects its collider on again once the
			// trigger has fired.
			Add<Door>(a.Block2).Open();
			a.Cam = Cam("Bosscam");
			a.CamIntro = Cam("Bosscamintro");
			a.S = Add<FightReceiver>(Obj("Playerspawn"));
			a.Player = Obj("Player", new Vector3(0, 0, -40), tag: "Player");
			a.Player.AddComponent<CharacterController>();
			a.P = Add<FightReceiver>(a.Player);
			// The 6-unit trigger box is centred on the player, so the player is inside it from the
			// first frame and Enter only has to let time pass.
			a.Trigger = Add<BossBattleTrigger>(Box("Bosstrigger", a.Player.transform.position, new Vector3(6, 6, 6), true), t =>
			{
				t.Boss = a.Boss.transform;
				t.Bosscamintro = a.CamIntro.transform;
				t.Bosscam = a.Cam.transform;
				t.Door = a.Block2.transform;
				t.PlayerStartPos = At("PlayerStartPos", StartPos.x, StartPos.y, StartPos.z);
			});
			return a;
		}

		/// <summary>The player has walked into the trigger: once it is enabled the intro starts,
		/// the door locks and the player is put at the start position.</summary>
		protected static void Enter(Arena a)
		{
			// 2.5 s of running is long enough for the trigger to fire, lock the door and start the
			// intro camera.
			Run(2.5f);
			Assert.True(a.Trigger.Triggerused);
			Assert.True(a.Block2.collider.enabled);
			Assert.Equal(StartPos, a.Player.transform.position);
			// Only the first two player messages are compared, because later ones such as Bounce
			// are appended during the fight. GetRange throws if fewer than two have arrived.
			// Playerspawn's list must match exactly, so no other message may reach it before this
			// check.
			Assert.Equal(new[] { "Disableallmovement", "Turnoffcam" }, a.P.Got.GetRange(0, 2).ToArray());
			Assert.True(a.CamIntro.camera.enabled);
			Assert.Equal(new[] { "Turnoffcam", "StopMusic", "DisableAllGUI" }, a.S.Got.ToArray());
		}

		/// <summary>Moves an object onto a point for a few frames (a touch), then back.</summary>
		protected static void Touch(GameObject o, Vector3 at)
		{
			// The position is saved before the move. The object stays on the point for three
			// frames, then one more frame runs with it back in place.
			Vector3 back = o.transform.position;
			o.transform.position = at;
			Frames(3);
			o.transform.position = back;
			Frames();
		}

		/// <summary>The fight is over: the door is open (when the health script has one) and
		/// Battleover handed the cameras and music back.</summary>
		protected static void Won(Arena a, bool door = true)
		{
			// With door true, the door collider must be off; passing false instead requires the
			// collider to still be on.
			Assert.NotEqual(door, a.Block2.collider.enabled);
			Assert.Contains("StartMusic", a.S.Got);
			Assert.Contains("Turnoncam", a.P.Got);
			Assert.False(a.Cam.camera.enabled);
			// Any logged message that starts with "Error: " fails the win check.
			Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
		}

		protected static Transform At(string name, float x, float y, float z, Transform parent = null)
		{
			// Returns the transform, so the builders can assign a marker straight to a script's
			// Transform field.
			return Obj(name, new Vector3(x, y, z), parent).transform;
		}

		/// <summary>A boss camera, off until the fight turns it on, that shakes in place.</summary>
		protected static GameObject Cam(string name)
		{
			GameObject c = Obj(name, new Vector3(0, 10, -20));
			// The Camera is disabled when it is made; Enter expects the intro camera on, and Won
			// expects the fight camera off again.
			c.AddComponent<Camera>().enabled = false;
			// All three Camcontrol points are the camera's own transform, so whichever point it
			// moves toward is where it already is.
			Add<Camcontrol>(c, k => k.Posdown = k.Originpos = k.Posup = c.transform);
			return c;
		}
	}

	public class BossJobsATests : BossFightTest
	{
		/// <summary>
		/// A parking point 100 units below the origin for objects that Touch later brings in:
		/// attacks, thrown projectiles and the dissolve platform.
		/// </summary>
		static readonly Vector3 Away = new Vector3(0, -100, 0);

		/// <summary>The arena with a solid boss, its intro camera looking at it.</summary>
		static Arena Fight(string name, Vector3 at)
		{
			// false lays a solid boss body; CameraLookAt keeps the intro camera aimed at the boss.
			Arena a = LayArena(name, at, false);
			Add<CameraLookAt>(a.CamIntro, l => l.Target = a.Boss.transform);
			return a;
		}

		/// <summary>Entered with the boss's clips as imported: idle clips loop, the others last 2 s.</summary>
		static void EnterWithClips(Arena a)
		{
			// Every state on the boss's Animation is changed: each clip lasts 2 s, and states
			// whose names start with "Idle" loop. For example, "IntroAnimation" ends after 2 s
			// while "IdleAnimation" keeps repeating.
			foreach (AnimationState s in a.Boss.animation)
			{
				s.clip.length = 2;
				if (s.name.StartsWith("Idle")) s.wrapMode = WrapMode.Loop;
			}
			Enter(a);
		}

		/// <summary>Won, and the boss object is gone.</summary>
		static void Gone(Arena a)
		{
			Won(a);
			// The boss reference compares equal to null once the object has been destroyed.
			Assert.True(a.Boss == null);
		}

		/// <summary>A weak spot on the boss (BossVulnArea) that takes PlayerAttack hits, and the
		/// player's attack that touches it.</summary>
		static void WeakSpot(Arena a)
		{
			// A 1-unit trigger 3 units above the boss centre, parented to the boss, with HurtReady
			// already true.
			a.Spot = Box("WeakSpot", a.Boss.transform.position + new Vector3(0, 3, 0), Vector3.one, true);
			a.Spot.transform.parent = a.Boss.transform;
			Add<BossVulnArea>(a.Spot, v => { v.TheBoss = a.Boss.transform; v.HurtReady = true; });
			// Tagged PlayerAttack and parked at Away with a plain BoxCollider; Touch brings it
			// onto the spot.
			a.Attack = Obj("JumpAttack", Away, tag: "PlayerAttack");
			a.Attack.AddComponent<BoxCollider>();
		}

		/// <summary>A prefab that a hazard script removes after a while.</summary>
		static GameObject Hazard(string name)
		{
			// The prefab's BoxCollider becomes a trigger, and its Dangerous script is set to
			// destroy the object after a time without particles. The tests look for copies by
			// name, such as "Waterblast(Clone)".
			GameObject p = Prefab(name, typeof(BoxCollider));
			p.collider.isTrigger = true;
			Add<Dangerous>(p, d => { d.ThisObject = p.transform; d.DestroyAfterTime = true; d.EmitPS = false; });
			return p;
		}

		static bool Exists(string name)
		{
			// Names must match exactly, so a copy of the prefab "Shot" is looked for as
			// "Shot(Clone)".
			return Engine.Objects().Exists(o => o.name == name);
		}

		static Arena AnglerFight()
		{
			// The Angler stands at (20, 0, 0). Meat is a trigger 2.5 above it and Nose a trigger
			// 2.5 ahead along z, and both are parented to the boss.
			Arena a = Fight("Angler", new Vector3(20, 0, 0));
			Transform boss = a.Boss.transform;
			a.Meat = Box("Meat", new Vector3(20, 2.5f, 0), Vector3.one, true);
			a.Nose = Box("Nose", new Vector3(20, 0, 2.5f), Vector3.one, true);
			a.Meat.transform.parent = a.Nose.transform.parent = boss;
			Add<AnglerMeat>(a.Meat, m => m.TheAngler = boss);
			Add<AnglerNose>(a.Nose, n => n.TheAngler = boss);
			// The dissolve platform is tagged "Dissolve" and waits at Away until Job29 touches it
			// onto the nose.
			a.Dissolve = Box("DissolvePlatform", Away, new Vector3(3, 1, 3));
			a.Dissolve.tag = "Dissolve";
			a.Extra = Obj("RaisePlatform", new Vector3(0, -10, 0));
			// This platform starts at y -10 and its UpPos is at the origin; its DownPos is its own
			// transform.
			Add<RaisablePlatform>(a.Extra, r => { r.DownPos = a.Extra.transform; r.UpPos = At("Up", 0, 0, 0); });
			Add<Angler>(a.Boss, g =>
			{
				g.Bosscam = a.Cam.transform; g.Bosscamintro = a.CamIntro.transform; g.Boss = boss; g.Bosstrigger = a.Trigger.transform;
				g.Meat = a.Meat.transform; g.Nose = a.Nose.transform; g.Waterblast = Hazard("Waterblast");
				// The attack positions come in left and right pairs, mirrored across x = 0 at
				// several heights.
				g.RightPos = At("RightPos", 20, 0, 0); g.LeftPos = At("LeftPos", -20, 0, 0);
				g.RightPos2 = At("RightPos2", 20, 6, 0); g.LeftPos2 = At("LeftPos2", -20, 6, 0);
				g.RightPosAir = At("RightPosAir", 8, 16, 0); g.LeftPosAir = At("LeftPosAir", -8, 16, 0);
				g.RightPosAirLow = At("RightPosAirLow", 8, 9, 0); g.LeftPosAirLow = At("LeftPosAirLow", -8, 9, 0);
				g.RightPosGround = At("RightPosGround", 20, -6, 0); g.LeftPosGround = At("LeftPosGround", -20, -6, 0);
			});
			Add<BossHealthAngler>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.PlatformToRaiseOnDeath = a.Extra.transform;
				// With Destroydelay 6, Job29 checks that the raise platform is still down 5.5 s
				// after the last hit and up by 6.5 s.
				h.Meat = a.Meat.transform; h.Destroydelay = 6;
			});
			return a;
		}

		static Arena Angler1Fight()
		{
			Arena a = Fight("Angler1", new Vector3(0, 0, 10));
			Transform boss = a.Boss.transform;
			a.Boss.AddComponent<Rigidbody>().isKinematic = true;
			a.Meat = Obj("Meat", new Vector3(0, -8, 20));
			// The meat starts at y -8 below the arena, rises toward y -2 and is destroyed without
			// particles. Job30 expects it up 2 s after the last hit and gone 2.2 s after that.
			Add<RaisablePlatform>(a.Meat, r => { r.DownPos = a.Meat.transform; r.UpPos = At("MeatUp", 0, -2, 20); });
			Add<Destroyable>(a.Meat, d => d.EmitPS = false);
			a.Extra = Obj("Positions");
			// The whole Positions object rises from its own place toward y 5; Job30 expects it up
			// once the battle has started.
			Add<RaisablePlatform>(a.Extra, r => { r.DownPos = a.Extra.transform; r.UpPos = At("ArenaUp", 0, 5, 0); });
			Add<Angler1>(a.Boss, g =>
			{
				g.Bosscam = a.Cam.transform; g.Bosscamintro = a.CamIntro.transform; g.Boss = boss; g.Bosstrigger = a.Trigger.transform;
				g.Positions = a.Extra.transform; g.Meat = a.Meat.transform; g.Projectile = Hazard("Shot");
				g.BackPos = At("BackPos", 0, 0, 20); g.LeftPos = At("LeftPos", -20, 0, 20); g.RightPos = At("RightPos", 20, 0, 20);
				g.SpawnPos = At("SpawnPos", 0, 0, 7, boss); g.CenterPos = At("CenterPos", 0, 0, 10);
			});
			Add<BossHealthAngler1>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				// Unlike the other health scripts, only Block2 is assigned here, not Block;
				// Destroydelay is 7.
				h.Block2 = a.Block2.transform; h.Destroydelay = 7;
			});
			// A trigger box tagged "Projectile", parked at Away; the tests touch it 1.5 above the
			// boss centre.
			a.Thrown = Box("Snowball", Away, Vector3.one, true);
			a.Thrown.tag = "Projectile";
			return a;
		}

		static Arena AKFight()
		{
			Arena a = Fight("AK", Vector3.zero);
			Transform boss = a.Boss.transform;
			// Fight lays a solid body; this boss is switched to a trigger body carried by a
			// kinematic Rigidbody.
			a.Boss.collider.isTrigger = true;
			a.Boss.AddComponent<Rigidbody>().isKinematic = true;
			// The walls stand at x -10 and x 10. The left wall is flagged Right and the right wall
			// Left, and Job31 finds the boss past x -7 when MovingRight turns on.
			Add<AKWall>(Box("WallL", new Vector3(-10, 0, 0), new Vector3(1, 10, 10), true), w => w.Right = true);
			Add<AKWall>(Box("WallR", new Vector3(10, 0, 0), new Vector3(1, 10, 10), true), w => w.Left = true);
			WeakSpot(a);
			// Joint1 is a marker parented to the boss, 2 units above it.
			Add<BossAI>(a.Boss, b => { b.Boss = boss; b.Bosstrigger = a.Trigger.transform; b.Joint1 = At("Joint1", 0, 2, 0, boss); });
			Add<BossHealthAtomicKnuckle>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
				h.Destroydelay = 6;
			});
			return a;
		}

		static Arena BenPodFight()
		{
			Arena a = Fight("BenPod", new Vector3(0, 5, 0));
			Transform boss = a.Boss.transform;
			// The BenPod body is a trigger box hovering at y 5, which the player is touched onto
			// for each hit.
			a.Boss.collider.isTrigger = true;
			a.Extra = Obj("Wizard", new Vector3(0, 20, 0));
			// The wizard starts at y 20 with Pos1 at y 15; Job32 expects it moving to Pos1 on
			// entry and destroyed once the battle starts.
			Add<BenPodWizard>(a.Extra, w => w.Pos1 = At("Pos1", 0, 15, 0));
			GameObject entrance = Box("BossEntranceblock", new Vector3(0, 0, -20), new Vector3(10, 10, 1));
			// The entrance block starts with its collider off; Job32 expects it on after entering.
			entrance.collider.enabled = false;
			Add<Triggercontrol>(entrance);
			Add<BenPod>(a.Boss, b =>
			{
				b.Wizard = a.Extra.transform; b.Bosscam = a.Cam.transform; b.Bosscamintro = a.CamIntro.transform; b.BossEntranceblock = entrance.transform;
				b.Boss = boss; b.Bosstrigger = a.Trigger.transform; b.FirePos = At("FirePos", 0, 5, -3, boss);
				b.MiddlePos = At("MiddlePos", 0, 5, 0); b.MiddlePosBack = At("MiddlePosBack", 0, 5, 10);
				b.LeftPos = At("LeftPos", -10, 5, 0); b.RightPos = At("RightPos", 10, 5, 0);
				b.Rocket = Hazard("Rocket"); b.Rocket2 = Hazard("Rocket2");
			});
			Add<BenPodHealth>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.Destroydelay = 6;
			});
			return a;
		}

		static Arena BlusterFight()
		{
			Arena a = Fight("Bluster", new Vector3(10, 0, 0));
			Transform boss = a.Boss.transform;
			WeakSpot(a);
			GameObject bubble = Prefab("Bubble", typeof(BoxCollider));
			Add<Destroyable>(bubble, d => d.EmitPS = false);
			// Seven bubble positions in a row at y 10, z 10, with x = -12 + 4i: i 0 gives -12, i 3
			// gives 0 and i 6 gives 12.
			Transform[] pos = a.Bubbles = new Transform[7];
			for (int i = 0; i < 7; i++)
			{
				pos[i] = At("BubblePos" + (i + 1), -12 + 4 * i, 10, 10);
				Spawner sp = pos[i].gameObject.AddComponent<Spawner>();
				sp.SpawnAtStart = false;
				sp.SpawnObject = bubble;
				sp.SpawnPos = pos[i];
				// SpawnAtStart is false, so each spawner is handed a copy made here; Job33
				// destroys that copy and waits for the spawner to replace it.
				sp.TheObject = (GameObject)Object.Instantiate(bubble, pos[i].position, Quaternion.identity);
			}
			Add<Bluster>(a.Boss, b =>
			{
				b.Boss = boss; b.Bosstrigger = a.Trigger.transform;
				b.CPos = At("CPos", 0, 0, 0); b.RPos = At("RPos", 10, 0, 0); b.LPos = At("LPos", -10, 0, 0);
				b.BubblePos1 = pos[0]; b.BubblePos2 = pos[1]; b.BubblePos3 = pos[2]; b.BubblePos4 = pos[3];
				b.BubblePos5 = pos[4]; b.BubblePos6 = pos[5]; b.BubblePos7 = pos[6];
			});
			Add<BossHealthBluster>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
				h.Destroydelay = 6;
			});
			return a;
		}

		static Arena CragtoiseFight()
		{
			Arena a = Fight("Cragtoise", Vector3.zero);
			Transform boss = a.Boss.transform;
			WeakSpot(a);
			Add<Cragtoise>(a.Boss, c =>
			{
				// The weak spot from WeakSpot serves as Cragtoise's VeryVulnerableArea.
				c.Bosscam = a.Cam.transform; c.Boss = boss; c.Bosstrigger = a.Trigger.transform; c.VeryVulnerableArea = a.Spot.transform;
				c.RPos = At("RPos", 10, 0, 0); c.LPos = At("LPos", -10, 0, 0);
				c.SpawnPos = At("SpawnPos", -5, 0, 5); c.SpawnPos2 = At("SpawnPos2", 5, 0, 5);
			});
			Add<MiniBossHealthCragtoise>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				// With Destroydelay 4, Job34 checks StartMusic at 3.1 s and the boss gone at 4.1
				// s.
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.Destroydelay = 4;
			});
			a.Thrown = Box("Snowball", Away, Vector3.one, true);
			a.Thrown.tag = "Projectile";
			return a;
		}

		[Fact]
		public void Job29_AnglerIsBeatenByDrivingItsNoseIntoTheDissolvePlatformThenTouchingTheMeat()
		{
			Arena a = AnglerFight();
			Angler angler = a.Boss.GetComponent<Angler>();
			BossHealthAngler health = a.Boss.GetComponent<BossHealthAngler>();
			EnterWithClips(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation"));
			// A Waterblast copy exists 3 s after entry. By 9 s the battle has started,
			// Drawn("Boss") holds and the fight camera has replaced the intro camera.
			Run(3);
			Assert.True(Exists("Waterblast(Clone)"));
			Run(6);
			Assert.True(health.Battlestarted && Drawn("Boss"));
			Assert.True(a.Cam.camera.enabled && !a.CamIntro.camera.enabled);

			// Each round waits up to 20 for the nose to open, the meat to close and the Angler to
			// be attacking. It checks that a new "Choosing..." line was logged, then drives the
			// nose into the dissolve platform to stick the Angler. When the meat opens, it touches
			// the player onto the meat.
			for (int hit = 1; hit <= 6; hit++)
			{
				int choices = Debug.Messages.FindAll(m => m == "Choosing...").Count;
				Assert.True(Engine.RunUntil(() => a.Nose.collider.enabled && !a.Meat.collider.enabled && !angler.Disabled && angler.Attacking, 20));
				Assert.True(Debug.Messages.FindAll(m => m == "Choosing...").Count > choices);
				Touch(a.Dissolve, a.Nose.transform.position);
				Assert.True(angler.Disabled && angler.Stuck && health.Damagelock);
				Assert.True(Engine.RunUntil(() => a.Meat.collider.enabled, 6));
				Assert.True(angler.Stuck2);
				Touch(a.Player, a.Meat.transform.position);
				// Health is 6 - hit. It reads 5, 4 and 3 after the first three hits (Easy), 2
				// after the fourth (Medium), and 1 and 0 after the fifth and sixth (Hard).
				Assert.Equal(6 - hit, health.Health);
				Assert.Contains("Bounce", a.P.Got);
				Assert.True(hit == 4 ? angler.Medium : hit > 4 ? angler.Hard : angler.Easy);
				NoExceptions();
			}
			Frames();
			Assert.True(angler.Dying && health.Deathlock);
			// After the last hit, StartMusic arrives within 3.5 s and the damage area is still off
			// at 5.5 s. The platform rises between 5.5 s and 6.5 s.
			Run(3.5f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(2);
			// Past the killing hit's 5 s lock the dying Angler stays harmless.
			Assert.False(a.Damagearea.collider.enabled);
			Assert.False(a.Extra.GetComponent<RaisablePlatform>().Up);
			Run(1);
			Assert.True(a.Extra.GetComponent<RaisablePlatform>().Up);
			Gone(a);
		}

		[Fact]
		public void Job30_SecondAnglerFightIsWonWithThrownProjectilesAndLeavesTheRewardSphere()
		{
			Arena a = Angler1Fight();
			Transform boss = a.Boss.transform;
			Angler1 angler = a.Boss.GetComponent<Angler1>();
			BossHealthAngler1 health = a.Boss.GetComponent<BossHealthAngler1>();
			EnterWithClips(a);
			Assert.True(a.Boss.audio.isPlaying);
			// On LeftPos the boss stops turning and keeps facing the way it came (-x).
			Assert.True(Engine.RunUntil(() => boss.position == angler.LeftPos.position, 10));
			Run(1);
			Assert.True(boss.forward.x < -0.9f);
			Run(8);
			Assert.True(health.Battlestarted && a.Extra.GetComponent<RaisablePlatform>().Up);
			Assert.True(Engine.RunUntil(() => Exists("Shot(Clone)"), 20));

			// Each projectile touch costs 1 health and disables the boss. Difficulty is Easy after
			// hits 1–2, Medium after hit 3 and Hard after hits 4–5. Three seconds later the boss
			// is active and its damage area is back on.
			for (int hit = 1; hit <= 6; hit++)
			{
				Touch(a.Thrown, boss.position + new Vector3(0, 1.5f, 0));
				Assert.Equal(6 - hit, health.Health);
				Assert.True(angler.Disabled && health.Damagelock && !a.Damagearea.collider.enabled);
				if (hit == 6) break;
				Frames();
				Assert.True(hit == 3 ? angler.Medium : hit > 3 ? angler.Hard : angler.Easy);
				Run(3);
				Assert.True(!angler.Disabled && a.Damagearea.collider.enabled);
				Run(2);
				NoExceptions();
			}
			Frames();
			Assert.True(angler.Dying && !a.Boss.collider.enabled);
			Run(2);
			Assert.True(a.Meat.GetComponent<RaisablePlatform>().Up);
			// Timeline after the last hit: meat up at 2 s, meat gone at 4.2 s, "Sphere(Clone)"
			// present at 7 s and the boss gone at 8 s.
			Run(2.2f);
			Assert.True(a.Meat == null);
			// No Battleover here: the reward sphere ends this fight.
			Run(2.8f);
			Assert.True(Exists("Sphere(Clone)"));
			Run(1);
			Assert.True(a.Boss == null);
			Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
		}

		[Fact]
		public void Job31_AtomicKnucklePacesBetweenItsWallsPunchesAndFallsToTenWeakSpotHits()
		{
			Arena a = AKFight();
			BossAI ai = a.Boss.GetComponent<BossAI>();
			BossHealthAtomicKnuckle health = a.Boss.GetComponent<BossHealthAtomicKnuckle>();
			EnterWithClips(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(4);
			Assert.True(Drawn("BossName"));
			Run(3);
			// Seven seconds after entry, the battle has started, the boss's Text flag is off and
			// the fight camera is on.
			Assert.True(health.Battlestarted && !ai.Text && a.Cam.camera.enabled);
			// It paces to the left wall, turns back, and punches.
			Assert.True(Engine.RunUntil(() => ai.MovingRight, 5));
			Assert.True(a.Boss.transform.position.x < -7);
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying("AttackAnimation2"), 10));

			// Ten weak-spot hits, each closing the spot and raising the lock and shield. MoveSpeed
			// after hit n is 3 + 1.5n, so 4.5 after the first and 16.5 after the ninth. About 3.1
			// s after a hit, the spot is open and the lock is off.
			for (int hit = 1; hit <= 10; hit++)
			{
				Touch(a.Attack, a.Spot.transform.position);
				Assert.Equal(10 - hit, health.Health);
				Assert.True(!a.Spot.collider.enabled && health.Damagelock && health.Shield);
				if (hit == 10) break;
				Run(1.1f);
				Assert.Equal(3 + 1.5f * hit, ai.MoveSpeed);
				Run(2);
				Assert.True(a.Spot.collider.enabled && !health.Damagelock && !ai.Disabled);
			}
			Frames();
			Assert.True(ai.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled && !a.Boss.collider.enabled);
			// The explosion copy appears by 5.6 s after the last hit, and the boss is gone by 6.1
			// s.
			Run(5.6f);
			Assert.True(Exists("Explosion(Clone)"));
			Run(0.5f);
			Gone(a);
		}

		[Fact]
		public void Job32_BenPodIsBeatenByTouchesBetweenItsRocketVolleys()
		{
			Arena a = BenPodFight();
			BenPod pod = a.Boss.GetComponent<BenPod>();
			BenPodHealth health = a.Boss.GetComponent<BenPodHealth>();
			EnterWithClips(a);
			Assert.True(GameObject.Find("BossEntranceblock").collider.enabled && a.Extra.GetComponent<BenPodWizard>().MovetoPos1);
			// At 9.3 s the pod's Text flag is on and its music is playing; 2 s later the battle
			// has started and the wizard is gone.
			Run(9.3f);
			Assert.True(pod.Text && a.Boss.audio.isPlaying);
			Run(2);
			Assert.True(health.Battlestarted && !pod.Text && a.Extra == null);
			Assert.True(Engine.RunUntil(() => Exists("Rocket2(Clone)"), 10));

			for (int hit = 1; hit <= 6; hit++)
			{
				// Each round waits up to 20 for the pod to be unlocked and active, then touches
				// the player onto the body. That costs 1 health, disables the pod and bounces the
				// player.
				Assert.True(Engine.RunUntil(() => !health.Damagelock && !pod.Disabled, 20));
				Touch(a.Player, a.Boss.transform.position);
				Assert.Equal(6 - hit, health.Health);
				Assert.True(pod.Disabled && health.Damagelock && a.P.Got.Contains("Bounce"));
				if (hit == 6) break;
				// Only after the first hit: Invincible is sent during the hit's lock and undone
				// after 2.1 s.
				if (hit == 1)
				{
					// Invincibility that begins during a hit outlasts the hit's own lock.
					a.Boss.SendMessage("Invincible");
					Run(2.1f);
					Assert.True(health.Damagelock);
					a.Boss.SendMessage("UnInvincible");
				}
				Frames();
				// Difficulty is Medium at health 2 (hit 4), Hard at health 1 (hit 5) and Easy
				// before that.
				Assert.True(hit == 4 ? pod.Medium : hit == 5 ? pod.Hard : pod.Easy);
				// The hit answers with a volley from the back.
				Assert.True(Engine.RunUntil(() => pod.MiddleBack, 2));
				Assert.True(Engine.RunUntil(() => Exists("Rocket(Clone)"), 4));
				NoExceptions();
			}
			Frames();
			Assert.True(pod.Dying && !a.Boss.collider.enabled && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			// StartMusic arrives within 5.1 s of the last hit, and the boss is gone by 6.1 s.
			Run(5.1f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(1);
			Gone(a);
		}

		[Fact]
		public void Job33_BlusterFallsToTenWeakSpotHitsAndRespawnsItsBubblesAfterEach()
		{
			Arena a = BlusterFight();
			Bluster bluster = a.Boss.GetComponent<Bluster>();
			BossHealthBluster health = a.Boss.GetComponent<BossHealthBluster>();
			EnterWithClips(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(4);
			Assert.True(bluster.Text && Drawn("BossName"));
			Run(3);
			Assert.True(health.Battlestarted && !bluster.Text && Drawn("Boss"));
			// It keeps choosing: a boomerang or tower attack, idle, then a side change or another throw.
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying("AttackAnimation") || a.Boss.animation.IsPlaying("AttackAnimation3"), 3));
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying("IdleAnimation"), 6));
			Assert.True(Engine.RunUntil(() => bluster.LeftSide || a.Boss.animation.IsPlaying("AttackAnimation"), 3));

			for (int hit = 1; hit <= 10; hit++)
			{
				// hit % 7 cycles through the spawners: hit 1 uses index 1, hit 7 index 0 and hit
				// 10 index 3. That bubble is destroyed just before the hit, and within 5.1 s the
				// spawner holds a new copy.
				Spawner bubbles = a.Bubbles[hit % 7].GetComponent<Spawner>();
				bubbles.TheObject.SendMessage("Destroy");
				Touch(a.Attack, a.Spot.transform.position);
				Assert.Equal(10 - hit, health.Health);
				Assert.True(bluster.Disabled && health.Damagelock && health.Shield);
				if (hit == 10) break;
				Assert.True(bubbles.TheObject == null);
				Run(5.1f);
				Assert.True(bubbles.TheObject != null);
				Assert.True(!bluster.Disabled && !health.Damagelock && a.Spot.collider.enabled);
				NoExceptions();
			}
			Frames();
			Assert.True(bluster.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			Run(5.6f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(0.5f);
			Gone(a);
		}

		[Fact]
		public void Job34_CragtoiseIsHitOnItsVulnerableAreaWhileSpinningUntilItDies()
		{
			Arena a = CragtoiseFight();
			Cragtoise crag = a.Boss.GetComponent<Cragtoise>();
			MiniBossHealthCragtoise health = a.Boss.GetComponent<MiniBossHealthCragtoise>();
			EnterWithClips(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(7);
			Assert.True(health.Battlestarted && Drawn("Boss") && crag.Spinning && a.Spot.collider.enabled);
			// Three spot hits take health from 3 to 0. Each waits up to 20 for a spin with the
			// area open.
			for (int hit = 1; hit <= 3; hit++)
			{
				Assert.True(Engine.RunUntil(() => crag.Spinning && a.Spot.collider.enabled, 20));
				Touch(a.Attack, a.Spot.transform.position);
				Assert.Equal(3 - hit, health.Health);
				if (hit == 1)
				{
					Assert.True(crag.Disabled && !crag.Spinning && health.Damagelock);
					// Up again, it calls minions before it spins again.
					Assert.True(Engine.RunUntil(() => Exists("Enemy1prefab(Clone)") || Exists("Enemy2prefab(Clone)") || Exists("Enemy3prefab(Clone)"), 10));
				}
			}
			Frames();
			Assert.True(crag.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			Run(3.1f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(1);
			Gone(a);
		}

		[Fact]
		public void HitsDuringTheDamagelockAreIgnored_ExceptByTheSecondAngler()
		{
			// Bluster: the weak spot is back after 3 s, but the lock holds 5 s.
			Arena a = BlusterFight();
			BossHealthBluster bluster = a.Boss.GetComponent<BossHealthBluster>();
			EnterWithClips(a);
			Assert.True(Engine.RunUntil(() => bluster.Battlestarted, 10));
			// The first touch brings health to 9. After 3.5 s the spot is open but the lock still
			// holds, so a second touch changes nothing and closes the spot again. At 6.5 s the
			// third touch counts, bringing health to 8.
			Touch(a.Attack, a.Spot.transform.position);
			Run(3.5f);
			Assert.True(a.Spot.collider.enabled && bluster.Damagelock);
			Touch(a.Attack, a.Spot.transform.position);
			Assert.Equal(9, bluster.Health);
			Assert.False(a.Spot.collider.enabled);
			Run(3);
			Touch(a.Attack, a.Spot.transform.position);
			Assert.Equal(8, bluster.Health);

			// Cragtoise: a projectile in its damage area hits it, but not while locked.
			Engine.Reset();
			a = CragtoiseFight();
			MiniBossHealthCragtoise crag = a.Boss.GetComponent<MiniBossHealthCragtoise>();
			EnterWithClips(a);
			Assert.True(Engine.RunUntil(() => crag.Battlestarted, 10));
			// A projectile in the damage area brings health from 3 to 2. A touch 2.5 s later is
			// ignored, and one at 3 s brings health to 1.
			Touch(a.Thrown, a.Damagearea.transform.position);
			Assert.Equal(2, crag.Health);
			Run(2.5f);
			Touch(a.Thrown, a.Damagearea.transform.position);
			Assert.Equal(2, crag.Health);
			Run(0.5f);
			Touch(a.Thrown, a.Damagearea.transform.position);
			Assert.Equal(1, crag.Health);

			// The second Angler sets its lock but never reads it: each projectile counts.
			Engine.Reset();
			a = Angler1Fight();
			BossHealthAngler1 angler = a.Boss.GetComponent<BossHealthAngler1>();
			EnterWithClips(a);
			Assert.True(Engine.RunUntil(() => angler.Battlestarted, 10));
			// Two back-to-back touches both count, bringing health from 6 to 4 while Damagelock is
			// set.
			Touch(a.Thrown, a.Boss.transform.position + new Vector3(0, 1.5f, 0));
			Touch(a.Thrown, a.Boss.transform.position + new Vector3(0, 1.5f, 0));
			Assert.True(angler.Damagelock);
			Assert.Equal(4, angler.Health);
			// Two projectiles landing together on the last point still end the fight.
			for (int hit = 0; hit < 3; hit++) Touch(a.Thrown, a.Boss.transform.position + new Vector3(0, 1.5f, 0));
			GameObject second = Box("Snowball2", a.Boss.transform.position + new Vector3(0, 1.5f, 0), Vector3.one, true);
			second.tag = "Projectile";
			a.Thrown.transform.position = second.transform.position;
			Frames(3);
			Assert.True(angler.Health < 0 && a.Boss.GetComponent<Angler1>().Dying);
		}

		[Fact]
		public void BenPodIsInvincibleAfterItsVolley_CragtoiseOnlyWhileSpinningIsOpen()
		{
			Arena a = BenPodFight();
			BenPodHealth pod = a.Boss.GetComponent<BenPodHealth>();
			EnterWithClips(a);
			Assert.True(Engine.RunUntil(() => pod.Battlestarted, 15));
			// The first touch brings health to 6 - 1 = 5 and starts the pod's volley.
			Touch(a.Player, a.Boss.transform.position);
			// The volley the hit set off ends with the pod invincible for 6 s: a touch bounces off.
			Assert.True(Engine.RunUntil(() => !a.Boss.GetComponent<BenPod>().Disabled, 12));
			Frames();
			Assert.True(pod.Damagelock);
			// The Bounce count is taken before the second touch. That touch must add one bounce
			// but leave health at 5; after 6 more seconds a touch brings health to 4.
			int bounces = a.P.Got.FindAll(m => m == "Bounce").Count;
			Touch(a.Player, a.Boss.transform.position);
			Assert.Equal(5, pod.Health);
			Assert.Equal(bounces + 1, a.P.Got.FindAll(m => m == "Bounce").Count);
			Run(6);
			Touch(a.Player, a.Boss.transform.position);
			Assert.Equal(4, pod.Health);

			// Cragtoise's shell: between spins its vulnerable area is shut.
			Engine.Reset();
			a = CragtoiseFight();
			Cragtoise crag = a.Boss.GetComponent<Cragtoise>();
			EnterWithClips(a);
			// Two seconds after entry, before any spin, the area is shut, so a touch leaves health
			// at 3.
			Run(2);
			Assert.False(crag.Spinning || a.Spot.collider.enabled);
			Touch(a.Attack, a.Spot.transform.position);
			Assert.Equal(3, a.Boss.GetComponent<MiniBossHealthCragtoise>().Health);
		}
	}
}
