/*
 * Runs five boss fights from start to finish in a simulated scene, and checks the combat rules
 * those fights depend on. Each fight builds its arena with Fight and attaches the boss script and
 * its health component through a builder for that boss. It then sets clip lengths with Lengths,
 * enters, and checks the intro timing before Started confirms that control has been handed back.
 * The fight loops use Engine.RunUntil to wait until the boss can be touched, place the player with
 * Touch, and assert the shield or health step, the damage lock and the difficulty flags. Each loop
 * has a cap on its passes, so a stuck fight ends and fails the assertion that follows. The rule
 * tests reuse the same builders, often without Enter, to check single behaviours such as a touch
 * during a lock.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Relies on helpers it inherits from BossFightTest, such as LayArena, Box, Add, Run, Touch and
	/// Won, for building the scene and moving time forward.
	/// </summary>
	public class BossJobsDTests : BossFightTest
	{
		/// <summary>
		/// A far-off point used only to place the jump-attack feet when they are first made, one
		/// unit below it.
		/// </summary>
		static readonly Vector3 Away = new Vector3(0, 0, -40);

		/// <summary>A damage area (DamagePlayer) on the boss, or a child of it.</summary>
		static GameObject Hurts(string name, GameObject boss, Vector3 offset, Vector3 size)
		{
			// The trigger box sits at the boss's position plus the offset and is parented to the
			// boss, so it moves with it; its DamagePlayer gets the boss as its Enemy.
			GameObject d = Box(name, boss.transform.position + offset, size, true);
			d.transform.parent = boss.transform;
			Add<DamagePlayer>(d, p => p.Enemy = boss.transform);
			return d;
		}

		/// <summary>The arena with a trigger boss, and a player with jump-attack feet.</summary>
		static Arena Fight(string name, Vector3 at)
		{
			Arena a = LayArena(name, at, true);
			// The feet are a trigger tagged PlayerAttack and parented to the player, so they go
			// wherever Touch moves the player; PlayerJumpAttack is given the player's transform.
			a.Feet = Box("Feet", Away + new Vector3(0, -1, 0), new Vector3(1, 0.5f, 1), true);
			a.Feet.tag = "PlayerAttack";
			a.Feet.transform.parent = a.Player.transform;
			Add<PlayerJumpAttack>(a.Feet, j => j.Player = a.Player.transform);
			return a;
		}

		/// <summary>The intro is over: the boss camera is on and the players move again.</summary>
		static void Started(Arena a)
		{
			// Both cameras are checked, the boss camera on and the intro camera off, and the P and
			// S receivers must each have recorded their re-enable call.
			Assert.True(a.Cam.camera.enabled && !a.CamIntro.camera.enabled);
			Assert.Contains("Enableallmovement", a.P.Got);
			Assert.Contains("EnableAllGUI", a.S.Got);
		}

		/// <summary>Gives the boss's clips their lengths, as the imported model has them.</summary>
		static void Lengths(GameObject boss, float intro, float death)
		{
			// The indexers need clips named exactly IntroAnimation and Deathanimation on the boss,
			// and the fights time their intro checks from these lengths.
			boss.animation["IntroAnimation"].clip.length = intro;
			boss.animation["Deathanimation"].clip.length = death;
		}

		/// <summary>A prefab shot: a trigger hazard that removes itself after a few seconds.</summary>
		static GameObject Shot(string name)
		{
			GameObject shot = Prefab(name, typeof(BoxCollider));
			shot.collider.isTrigger = true;
			// Each clone is a trigger whose Dangerous points at its own transform, with
			// DestroyAfterTime on and EmitPS off.
			Add<Dangerous>(shot, d => { d.ThisObject = shot.transform; d.DestroyAfterTime = true; d.EmitPS = false; });
			return shot;
		}

		[Fact]
		public void Job46_TrisanthemumIsWonThroughTheVulnerableAreasItsHitAttacksOpen()
		{
			Arena a = Fight("Trisanthemum", Vector3.zero);
			Transform boss = a.Boss.transform;
			TriggerFunction[] areas = new TriggerFunction[3];
			string[] kinds = { "F", "I", "L" };
			for (int i = 0; i < 3; i++)
			{
				// The areas sit at x -3, 0 and 3, four units up, and all start with their
				// colliders off; the test expects the boss's attacks to open them.
				GameObject area = Box("VulnArea" + kinds[i], new Vector3(3 * i - 3, 4, 0), new Vector3(1.5f, 1.5f, 1.5f), true);
				area.transform.parent = boss;
				area.collider.enabled = false;
				// Substring(8) drops the eight letters of VulnArea, so the areas call DMGF, DMGI
				// and DMGL on the boss.
				areas[i] = Add<TriggerFunction>(area, t => { t.TheFunction = boss; t.FunctionName = "DMG" + t.name.Substring(8); t.ReUseable = true; t.TriggerDelay = 2; });
			}
			Trisanthemum tris = Add<Trisanthemum>(a.Boss, t =>
			{
				t.Boss = boss; t.Bosscam = a.Cam.transform; t.Bosstrigger = a.Trigger.transform;
				t.VulnAreaF = areas[0].transform; t.VulnAreaI = areas[1].transform; t.VulnAreaL = areas[2].transform;
				t.SpawnPosF = At("SpawnPosF", -3, 3, -2, boss); t.SpawnPosI = At("SpawnPosI", 0, 4, -2, boss); t.SpawnPosL = At("SpawnPosL", 3, 3, -2, boss);
				t.FireBallprefab = Shot("FireBall"); t.IceBallprefab = Shot("IceBall"); t.LightningBallprefab = Shot("LightningBall");
			});
			BossHealthTrisanthemum health = Add<BossHealthTrisanthemum>(a.Boss, h => { h.Mainenemy = boss; h.Bosscam = a.Cam.transform; h.Block2 = a.Block2.transform; });
			// With a 9 s intro that starts at Enter, the name card is checked at 3.5 s and the
			// battle at 9.5 s, half a second after the clip ends.
			Lengths(a.Boss, 9, 10);
			Enter(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(3.5f);
			Assert.True(Drawn("BossName"));
			Run(6);
			Started(a);
			Assert.True(health.Battlestarted && Drawn("Boss") && !Drawn("BossName"));

			int hits = 0;
			bool balls = false;
			// hits++ < 6 caps the loop at six touches, and each pass must take exactly one point,
			// so the boss has to fall within six touches or the final assertion fails.
			while (health.Health > 0 && hits++ < 6)
			{
				// balls is or-assigned, so once an IceBall clone has been seen it stays true; the
				// wait ends only when an ice shot has appeared at some point and an area is open.
				Assert.True(Engine.RunUntil(() => (balls |= Engine.Objects().Exists(o => o.name == "IceBall(Clone)")) && System.Array.Exists(areas, t => t.collider.enabled), 60));
				// Find takes the first open area in F, I, L order, and its index picks the damage
				// clip checked below.
				TriggerFunction open = System.Array.Find(areas, t => t.collider.enabled);
				float was = health.Health;
				Touch(a.Player, open.transform.position);
				Assert.True(Engine.RunUntil(() => health.Damagelock, 1));
				Assert.Equal(was - 1, health.Health);
				Assert.True(tris.Disabled);
				// Index 0 maps to Damageanimation, 1 to Damageanimation2 and 2 to
				// Damageanimation3; the check is skipped on the killing hit.
				if (health.Health > 0) Assert.True(a.Boss.animation.IsPlaying("Damageanimation" + new[] { "", "2", "3" }[System.Array.IndexOf(areas, open)]));
				// Difficulty rises as health falls: Medium at 3 left and Hard at 1.
				if (health.Health == 3) Assert.True(tris.Medium && !tris.Easy);
				if (health.Health == 1) Assert.True(tris.Hard && !tris.Medium);
				// The lock must clear within 4 s, when the boss is expected to be enabled again
				// before the next wait.
				Assert.True(Engine.RunUntil(() => !health.Damagelock, 4));
				Assert.False(tris.Disabled);
			}
			Assert.Equal(0, health.Health);
			// One frame lets the killing hit start the death sequence before Dying and Deathlock
			// are read.
			Frames();
			Assert.True(tris.Dying && health.Deathlock);
			Run(6.5f);
			Assert.True(health.DeadEnemy && !Drawn("Boss"));
			Won(a);
		}

		/// <summary>
		/// Builds Trunkenstein and its health on the arena's boss and hands back the head and the
		/// four PlayAnimation objects; plays[3] is the Tree and the first three are the roots.
		/// </summary>
		static Trunkenstein TrunkBoss(Arena a, out BossHealthTrunkenstein health, out GameObject head, out PlayAnimation[] plays)
		{
			Transform boss = a.Boss.transform;
			head = Box("Head", new Vector3(0, 4, 0), new Vector3(2, 2, 2), true);
			head.transform.parent = boss;
			// The head is a trigger BossVulnArea that reports to the boss, with TAG set to
			// Throwable and HurtReady set from the start.
			Add<BossVulnArea>(head, v => { v.TheBoss = boss; v.TAG = "Throwable"; v.HurtReady = true; });
			GameObject roots = Obj("Roots");
			Add<TrunkensteinRoots>(roots);
			PlayAnimation[] p = new PlayAnimation[4];
			for (int i = 0; i < 4; i++) p[i] = Add<PlayAnimation>(Obj(i < 3 ? "Root" + (i + 1) : "Tree"));
			plays = p;
			health = Add<BossHealthTrunkenstein>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
			});
			return Add<Trunkenstein>(a.Boss, t =>
			{
				t.Boss = boss; t.Bosstrigger = a.Trigger.transform; t.Roots = roots.transform;
				t.Root1 = p[0].transform; t.Root2 = p[1].transform; t.Root3 = p[2].transform; t.Treeobject = p[3].transform;
				// The special area is a 12 by 12 trigger around the boss, and the spikes are unit
				// triggers six units to its left, right and +z; all are DamagePlayer children of
				// the boss.
				t.SpecialDamagearea = Hurts("SpecialDamagearea", a.Boss, Vector3.zero, new Vector3(12, 2, 12)).transform;
				t.Spike1 = Hurts("Spike1", a.Boss, new Vector3(-6, 0, 0), Vector3.one).transform;
				t.Spike2 = Hurts("Spike2", a.Boss, new Vector3(6, 0, 0), Vector3.one).transform;
				t.Spike3 = Hurts("Spike3", a.Boss, new Vector3(0, 0, 6), Vector3.one).transform;
				t.Startpos = At("Startpos", 0, 0, 0); t.Leftpos = At("Leftpos", -6, 0, 0); t.Rightpos = At("Rightpos", 6, 0, 0);
				t.Spawn1 = At("Spawn1", 0, 0, -4, boss);
			});
		}

		[Fact]
		public void Job47_TrunkensteinIsWonByStompsOnItsHeadThatMakeItDizzyThenTouches()
		{
			Arena a = Fight("Trunkenstein", Vector3.zero);
			Transform boss = a.Boss.transform;
			BossHealthTrunkenstein health;
			GameObject head;
			PlayAnimation[] plays;
			Trunkenstein trunk = TrunkBoss(a, out health, out head, out plays);
			Lengths(a.Boss, 6, 10);
			Enter(a);
			Run(3.5f);
			Assert.True(Drawn("BossName") && a.Boss.animation.IsPlaying("IntroAnimation"));
			Run(3);
			Started(a);
			Assert.True(health.Battlestarted && Drawn("Boss") && !Drawn("BossName"));

			// Counts the boss's logged action messages: those starting with Hurrdurr, plus the two
			// exact strings.
			System.Func<int> acts = () => Debug.Messages.FindAll(m => m.StartsWith("Hurrdurr") || m == "Ride into battle!" || m == "Spawnz!").Count;
			for (int touches = 0; health.Health > 0 && touches < 30; touches++)
			{
				bool shielded = health.Shield;
				int before = acts();
				// When shielded, the head must be open and a new action must have been logged
				// since this pass began; when dizzy, only the body collider is needed; in both
				// cases the previous lock must be over.
				Assert.True(Engine.RunUntil(() => !health.Damagelock && (shielded ? head.collider.enabled && acts() > before : a.Boss.collider.enabled), 30));
				float shield = health.Shieldhealth, was = health.Health;
				// Standing one unit above the head puts the feet on it; an unshielded boss is
				// touched at its centre.
				if (shielded) Touch(a.Player, head.transform.position + new Vector3(0, 1, 0));
				else Touch(a.Player, boss.position);
				Assert.True(health.Damagelock && trunk.Disabled);
				if (shielded) Assert.Equal(shield - 1, health.Shieldhealth);
				else Assert.True(was - 1 == health.Health && health.Shieldhealth == 1);
				Frames();
				// The boss is dizzy exactly when Shieldhealth has fallen below 1: it is
				// vulnerable, its body collider is on and DizzyAnimation plays.
				Assert.Equal(health.Shieldhealth < 1, trunk.Vulnerable && a.Boss.collider.enabled && a.Boss.animation.IsPlaying("DizzyAnimation"));
				if (health.Health == 2) Assert.True(trunk.Medium);
				if (health.Health == 1) Assert.True(trunk.Hard);
			}
			Assert.Equal(0, health.Health);
			// The fight must have used both sideways moves and the Ride into battle! action at
			// least once.
			Assert.True(Logged("HurrdurrLEFTpls") && Logged("HurrdurrRIGHTpls") && Logged("Ride into battle!"));
			Assert.True(trunk.Dying && health.Deathlock && !a.Boss.collider.enabled);
			// At 4.5 s after death only the three roots play Animationthing; the tree plays it by
			// 10 s.
			Run(4.5f);
			Assert.True(System.Array.TrueForAll(plays, p => p.animation.IsPlaying("Animationthing") == (p.name != "Tree")));
			Run(5.5f);
			Assert.True(plays[3].animation.IsPlaying("Animationthing"));
			Won(a);
		}

		static Viper ViperBoss(Arena a)
		{
			// Ben starts three units below the origin and rises to BenUp at y 2; its
			// RaisablePlatform uses Ben's own transform as the down position, and ParentObject
			// targets the boss, as checked after the intro.
			GameObject ben = Obj("Ben", new Vector3(0, -3, 0));
			Add<RaisablePlatform>(ben, r => { r.DownPos = ben.transform; r.UpPos = At("BenUp", 0, 2, 0); });
			Add<ParentObject>(ben, p => p.TheParent = a.Boss.transform);
			Add<AnimControl>(ben, c => c.AI = ben.transform);
			// The laser prefab is a trigger particle emitter with DamagePlayer, and the fight
			// looks for its clone by name.
			GameObject laser = Prefab("Laser", typeof(ParticleEmitter), typeof(BoxCollider));
			laser.collider.isTrigger = true;
			Add<EmitterControl>(laser);
			Add<DamagePlayer>(laser);
			return Add<Viper>(a.Boss, v =>
			{
				v.Boss = a.Boss.transform; v.Bosstrigger = a.Trigger.transform; v.Ben = ben.transform; v.Laser = laser;
				v.MouthSpawn = At("MouthSpawn", 0, 1, -2, a.Boss.transform);
				v.LPos = At("LPos", -3, 0, 0); v.RPos = At("RPos", 3, 0, 0);
			});
		}

		static BossHealthViper ViperHealth(Arena a)
		{
			return Add<BossHealthViper>(a.Boss, h =>
			{
				h.Mainenemy = a.Boss.transform; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
			});
		}

		[Fact]
		public void Job48_ViperIsWonByTouchesThatBreakItsShieldThenHurtIt()
		{
			Arena a = Fight("Viper", Vector3.zero);
			Viper viper = ViperBoss(a);
			BossHealthViper health = ViperHealth(a);
			Lengths(a.Boss, 6, 10);
			Enter(a);
			// This intro starts late: at 8 s the 6 s clip is still playing, the name card is up by
			// 12 s and the battle has started by 14.5 s.
			Run(8);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation"));
			Run(4);
			Assert.True(Drawn("BossName"));
			Run(2.5f);
			Started(a);
			Assert.True(health.Battlestarted && Drawn("Boss") && !Drawn("BossName"));
			Assert.True(viper.Ben.parent == a.Boss.transform && viper.Ben.GetComponent<RaisablePlatform>().Up);
			Assert.True(Engine.RunUntil(() => Engine.Objects().Exists(o => o.name == "Laser(Clone)"), 5));

			int touches = 0;
			while (health.Health > 0 && touches++ < 40)
			{
				Assert.True(Engine.RunUntil(() => !health.Damagelock, 11));
				if (health.Health == 0) break;
				float shield = health.Shieldhealth, was = health.Health;
				Touch(a.Player, a.Boss.transform.position);
				Assert.True(health.Damagelock && viper.Disabled);
				// The shield goes first: while Shieldhealth is 1 or more, each touch takes one
				// from it, and only after that does health drop, one point per touch.
				Assert.True(shield >= 1 ? health.Shieldhealth == shield - 1 : health.Health == was - 1);
				if (health.Health == 3) Assert.True(viper.Medium);
				if (health.Health == 1) Assert.True(viper.Hard);
				NoExceptions();
			}
			Assert.Equal(0, health.Health);
			Assert.True(viper.Dying && health.Deathlock && !a.Boss.collider.enabled);
			Run(14);
			Won(a);
		}
		static Wizard WizardBoss(Arena a, out BossHealthWizard health)
		{
			Transform boss = a.Boss.transform;
			GameObject wall = Prefab("Wall", typeof(ParticleEmitter), typeof(BoxCollider));
			wall.collider.isTrigger = true;
			// The wall is a damaging trigger emitter that aims at the player only when it spawns.
			Add<FollowPlayer>(wall, f => f.OnlyTargetAtSpawn = true);
			Add<EmitterControl>(wall);
			Add<DamagePlayer>(wall);
			health = Add<BossHealthWizard>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
			});
			return Add<Wizard>(a.Boss, w =>
			{
				w.Boss = boss; w.Bosstrigger = a.Trigger.transform; w.Wall = wall; w.Center = At("Center", 0, 0, 0);
				// The four teleport points are the corners at plus and minus 8 on x and z, around
				// Center at the origin.
				w.Teleport1 = At("Teleport1", -8, 0, 8); w.Teleport2 = At("Teleport2", 8, 0, 8);
				w.Teleport3 = At("Teleport3", 8, 0, -8); w.Teleport4 = At("Teleport4", -8, 0, -8);
			});
		}

		[Fact]
		public void Job49_WizardIsWonByTouchesThatBreakItsShieldBetweenWallAttacks()
		{
			Arena a = Fight("Wizard", new Vector3(0, 0, 6));
			Transform boss = a.Boss.transform;
			BossHealthWizard health;
			Wizard wizard = WizardBoss(a, out health);
			Lengths(a.Boss, 6, 10);
			Enter(a);
			// The name card shows textdelay (3 s) after the intro clip starts, a second in, and
			// stays up to the end of the intro, 8 s in all.
			Run(1.5f);
			Assert.True(!Drawn("BossName") && a.Boss.animation.IsPlaying("IntroAnimation"));
			Run(2.5f);
			Assert.True(Drawn("BossName"));
			// RunUntil returning false shows the battle has not started 7.5 s in; it must start
			// within the next second.
			Assert.False(Engine.RunUntil(() => health.Battlestarted, 3.5f));
			Assert.True(Drawn("BossName"));
			Assert.True(Engine.RunUntil(() => health.Battlestarted, 1));
			Frames();
			Started(a);
			Assert.True(Drawn("Boss") && !Drawn("BossName"));
			Assert.True(boss.position.z < 6);

			int touches = 0;
			bool walls = false;
			while (health.Health > 0 && touches++ < 40)
			{
				// walls stays true once a WallMove clone has existed; each touch waits for that,
				// for the lock to clear, and for the boss to be solid, not attacking and not
				// teleporting.
				Assert.True(Engine.RunUntil(() => (walls |= Engine.Objects().Exists(o => o.name == "WallMove(Clone)")) && !health.Damagelock && a.Boss.collider.enabled && !wizard.Attacking && !wizard.Teleporting, 30));
				float shield = health.Shieldhealth, was = health.Health;
				Touch(a.Player, boss.position);
				Assert.True(health.Damagelock && wizard.Disabled);
				Assert.True(shield >= 1 ? health.Shieldhealth == shield - 1 : health.Health == was - 1);
				// The shield stays up exactly while Shieldhealth is at least 1.
				Assert.Equal(health.Shieldhealth < 1, !health.Shield);
				if (health.Health == 3) Assert.True(wizard.Medium);
				if (health.Health == 1) Assert.True(wizard.Hard);
				// The kill leaves the lock on, so this wait also accepts health 0.
				Assert.True(Engine.RunUntil(() => !health.Damagelock || health.Health == 0, 11));
			}
			Assert.Equal(0, health.Health);
			Assert.True(walls);
			Assert.True(wizard.Dying && health.Deathlock && !a.Boss.collider.enabled);
			// Waits up to 15 s for StartMusic to reach S, then checks DeadEnemy and the death
			// clip.
			Assert.True(Engine.RunUntil(() => a.S.Got.Contains("StartMusic"), 15));
			Assert.True(health.DeadEnemy && a.Boss.animation.IsPlaying("Deathanimation"));
			Won(a);
		}

		/// <summary>
		/// The fight treats a boss or clone standing exactly at this spot as out of play.
		/// </summary>
		static readonly Vector3 Pause = new Vector3(0, -50, 0);

		static Zippergheist ZipBoss(Arena a, out BossHealthZippergheist health, out ZippergheistSmall[] clones)
		{
			Transform boss = a.Boss.transform;
			// The big boss and every clone share these points, so they all move among the same
			// four corners, Center and PausePos.
			Transform[] points = { At("Teleport1", -8, 0, 8), At("Teleport2", 8, 0, 8), At("Teleport3", 8, 0, -8), At("Teleport4", -8, 0, -8), At("Center", 0, 0, 0), At("PausePos", Pause.x, Pause.y, Pause.z) };
			GameObject group = Obj("Zippergheists");
			GameObject shot = Shot("Zippershot");
			Add<FollowPlayer>(shot, f => f.OnlyTargetAtSpawn = true);
			ZippergheistSmall[] c4 = new ZippergheistSmall[4];
			for (int i = 0; i < 4; i++)
			{
				// Each clone starts parked at Pause as a size-2 trigger under the group object,
				// with its own DamagePlayer area and health.
				GameObject c = Box("Zippergheist" + new[] { "Blue", "Green", "Red", "Purple" }[i], Pause, new Vector3(2, 2, 2), true);
				c.transform.parent = group.transform;
				GameObject hurt = Hurts("Damagearea", c, Vector3.zero, new Vector3(3, 1, 3));
				Add<BossHealthZippergheistSmall>(c, h => h.Damagearea = hurt.transform);
				c4[i] = Add<ZippergheistSmall>(c, z =>
				{
					z.Zippergheist = boss; z.ZippergheistNum = i + 1; z.Bosstrigger = a.Trigger.transform; z.Zippershot = shot;
					z.Teleport1 = points[0]; z.Teleport2 = points[1]; z.Teleport3 = points[2]; z.Teleport4 = points[3]; z.Center = points[4]; z.PausePos = points[5];
				});
			}
			// The colour links can only be filled once all four clones exist, so a second pass
			// gives every clone, itself included, all four transforms.
			foreach (ZippergheistSmall z in c4)
			{
				z.ZippergheistBlue = c4[0].transform; z.ZippergheistGreen = c4[1].transform;
				z.ZippergheistRed = c4[2].transform; z.ZippergheistPurple = c4[3].transform;
			}
			clones = c4;
			health = Add<BossHealthZippergheist>(a.Boss, h => { h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; });
			return Add<Zippergheist>(a.Boss, z =>
			{
				z.Boss = boss; z.Bosstrigger = a.Trigger.transform; z.OtherZippergheists = group.transform;
				z.Joint1 = At("Joint1", 0, 1, 0, boss); z.Eyespawn = At("Eyespawn", 0, 1, -2, boss);
				z.Teleport1 = points[0]; z.Teleport2 = points[1]; z.Teleport3 = points[2]; z.Teleport4 = points[3]; z.Center = points[4]; z.PausePos = points[5];
			});
		}

		[Fact]
		public void Job50_ZippergheistIsWonByStompsAndByCatchingTheFourClonesOfEachSplit()
		{
			Arena a = Fight("Zippergheist", Vector3.zero);
			Transform boss = a.Boss.transform;
			BossHealthZippergheist health;
			ZippergheistSmall[] clones;
			Zippergheist zip = ZipBoss(a, out health, out clones);
			Lengths(a.Boss, 6, 10);
			Enter(a);
			// The name card shows 3 s into the intro and goes at its end, 6 s in.
			Assert.True(!Drawn("BossName") && a.Boss.animation.IsPlaying("IntroAnimation"));
			Run(3);
			Assert.True(Drawn("BossName"));
			Assert.False(Engine.RunUntil(() => health.Battlestarted, 2.5f));
			Assert.True(Engine.RunUntil(() => health.Battlestarted, 1));
			Frames();
			Started(a);
			Assert.False(Drawn("BossName"));

			int splits = 0;
			for (int n = 0; health.Health > 0 && n < 80; n++)
			{
				// A catchable clone is one that is still enabled, solid and not parked at Pause.
				System.Func<ZippergheistSmall> clone = () => System.Array.Find(clones, c => !c.Disabled && c.collider.enabled && c.transform.position != Pause);
				// The wait ends on whichever comes first: a clone out in the arena, or the big
				// boss back, unlocked and solid.
				Assert.True(Engine.RunUntil(() => clone() != null || !health.Damagelock && a.Boss.collider.enabled && boss.position != Pause, 40));
				ZippergheistSmall out_ = clone();
				if (out_ != null)
				{
					// A clone comes first: touching it disables it, and the pass starts over
					// without touching the boss.
					Touch(a.Player, out_.transform.position);
					Assert.True(out_.Disabled);
					continue;
				}
				float shield = health.Shieldhealth, was = health.Health;
				bool shielded = health.Shield;
				Touch(a.Player, boss.position + new Vector3(0, 1, 0));
				Assert.True(health.Damagelock && zip.Disabled);
				Assert.True(shielded ? health.Shieldhealth == shield - 1 : health.Health == was - 1);
				// Only a health loss that leaves the boss alive must send it to Pause, and each
				// such loss counts as a split.
				if (was > health.Health && health.Health > 0)
				{
					Assert.True(Engine.RunUntil(() => boss.position == Pause, 8));
					splits++;
				}
				if (health.Health == 3) Assert.True(zip.Medium);
				if (health.Health == 1) Assert.True(zip.Hard);
			}
			Assert.Equal(0, health.Health);
			// Five splits plus the killing touch make six health losses of one point each, so the
			// boss starts this fight at 6 health.
			Assert.Equal(5, splits);
			Assert.True(zip.Dying && health.Deathlock && !a.Boss.collider.enabled);
			// A Sphere clone must exist 10.5 s after death, and Won is then called with false.
			Run(10.5f);
			Assert.Contains(Engine.Objects(), o => o.name == "Sphere(Clone)");
			Run(3);
			Won(a, false);
		}

		// ---- the rules the fights rest on ----

		static bool Laser() { return Engine.Objects().Exists(o => o.name == "Laser(Clone)"); }

		[Fact]
		public void ViperKeepsCyclingItsActionsPastTheThird()
		{
			Arena a = Fight("Viper", Vector3.zero);
			ViperBoss(a);
			ViperHealth(a);
			Enter(a);
			Run(14);
			// Three laser cycles, each with up to 20 s to appear and 5 s to vanish, show the boss
			// keeps acting after its third action.
			for (int i = 0; i < 3; i++)
			{
				Assert.True(Engine.RunUntil(Laser, 20));
				Assert.True(Engine.RunUntil(() => !Laser(), 5));
			}
		}

		[Fact]
		public void ViperTouchWhileLockedOnlyScores()
		{
			Arena a = Fight("Viper", Vector3.zero);
			Viper viper = ViperBoss(a);
			BossHealthViper health = ViperHealth(a);
			// No Enter is called, yet a touch still registers on the boss.
			Frames();
			Touch(a.Player, a.Boss.transform.position);
			// One touch takes the shield from 3 to 2 and starts the lock.
			Assert.True(health.Shield && health.Shieldhealth == 2 && health.Damagelock && viper.Disabled);
			// A second touch during the lock changes neither shield nor health and adds no bounce;
			// one EarnDatHealScore has been received so far, and a second has arrived by the time
			// the lock clears 5.1 s later.
			Touch(a.Player, a.Boss.transform.position);
			Assert.Equal(2, health.Shieldhealth);
			Assert.Equal(6, health.Health);
			Assert.Equal(1, a.P.Got.FindAll(m => m == "Bounce").Count);
			Assert.Equal(new[] { "EarnDatHealScore" }, a.P.Got.FindAll(m => m == "EarnDatHealScore").ToArray());
			Run(5.1f);
			Assert.False(health.Damagelock);
			Assert.Equal(2, a.P.Got.FindAll(m => m == "EarnDatHealScore").Count);
		}

		[Fact]
		public void ViperTouchedWhileItsLaserFiresRunsOneChainOfActions()
		{
			Arena a = Fight("Viper", Vector3.zero);
			ViperBoss(a);
			ViperHealth(a);
			Enter(a);
			Run(14);
			Assert.True(Engine.RunUntil(Laser, 20));
			Touch(a.Player, a.Boss.transform.position);
			// The AI comes back 2 s after the touch and idles; the attack ends 1.4 s later and
			// starts no second chain.
			Assert.Equal(1, Times(() => a.Boss.animation.IsPlaying("IdleAnimation"), 6));
		}

		[Fact]
		public void WizardShieldedTouchesLowerOnlyItsShieldAndEachTouchRunsOneBranch()
		{
			Arena a = Fight("Wizard", Vector3.zero);
			BossHealthWizard health;
			Wizard wizard = WizardBoss(a, out health);
			Frames();
			// Without an intro, three shielded touches take Shieldhealth to 2, 1 and 0 while
			// health stays at 6; only the first is checked for ShieldedDamageanimation.
			for (int i = 0; i < 3; i++)
			{
				Assert.True(Engine.RunUntil(() => !health.Damagelock && a.Boss.collider.enabled, 20));
				Touch(a.Player, a.Boss.transform.position);
				Assert.True(health.Damagelock && wizard.Disabled && (i > 0 || a.Boss.animation.IsPlaying("ShieldedDamageanimation")));
				Assert.Equal(2 - i, health.Shieldhealth);
				Assert.Equal(6, health.Health);
			}
			Assert.False(health.Shield);
			// Six seconds later health is still 6, so breaking the shield alone does no damage.
			Run(6);
			Assert.Equal(6, health.Health);
			Assert.True(Engine.RunUntil(() => a.Boss.collider.enabled, 20));
			// Once the boss is solid again, an unshielded touch costs one health point and leaves
			// the shield at 0.
			Touch(a.Player, a.Boss.transform.position);
			Assert.Equal(5, health.Health);
			Assert.Equal(0, health.Shieldhealth);
		}

		[Fact]
		public void TrunkensteinHitWhileDizzyDoesNothingAndATouchBringsItsShieldBack()
		{
			Arena a = Fight("Trunkenstein", Vector3.zero);
			BossHealthTrunkenstein health;
			GameObject head;
			PlayAnimation[] plays;
			Trunkenstein trunk = TrunkBoss(a, out health, out head, out plays);
			Frames();
			// Before any stomp the body collider is off, so only the head can be hit.
			Assert.False(a.Boss.collider.enabled);
			// Four head stomps take Shieldhealth to 2, 1, 0 and then it stays at 0; the first
			// three start the lock, and the fourth, landing while the boss is dizzy, does not.
			for (int i = 0; i < 4; i++)
			{
				Assert.True(Engine.RunUntil(() => !health.Damagelock && head.collider.enabled, 5));
				Touch(a.Player, head.transform.position + new Vector3(0, 1, 0));
				Assert.Equal(System.Math.Max(0, 2 - i), health.Shieldhealth);
				Assert.Equal(i < 3, health.Damagelock);
			}
			Assert.True(trunk.Vulnerable && a.Boss.collider.enabled && a.Boss.animation.IsPlaying("DizzyAnimation"));
			// One body touch while dizzy costs a point (6 to 5), brings the shield back and turns
			// the body collider off again.
			Touch(a.Player, a.Boss.transform.position);
			Assert.True(health.Health == 5 && health.Shield && !trunk.Vulnerable && !a.Boss.collider.enabled);
		}

		[Fact]
		public void TrunkensteinLeftMoveIsNotFollowedByARightMoveInTheSameCall()
		{
			Arena a = Fight("Trunkenstein", Vector3.zero);
			BossHealthTrunkenstein health;
			GameObject head;
			PlayAnimation[] plays;
			TrunkBoss(a, out health, out head, out plays);
			Enter(a);
			// The first left move may take up to 120 s; the count of right moves taken at that
			// moment must not rise over the next 15.3 s.
			Assert.True(Engine.RunUntil(() => Logged("HurrdurrLEFTpls"), 120));
			int rights = Debug.Messages.FindAll(m => m == "HurrdurrRIGHTpls").Count;
			Run(15.3f);
			Assert.Equal(rights, Debug.Messages.FindAll(m => m == "HurrdurrRIGHTpls").Count);
		}

		[Fact]
		public void ZippergheistTakesOnlyJumpAttacksAndNoneWhileLocked()
		{
			Arena a = Fight("Zippergheist", Vector3.zero);
			BossHealthZippergheist health;
			ZippergheistSmall[] clones;
			Zippergheist zip = ZipBoss(a, out health, out clones);
			Frames();
			// With the player 2.5 units below the boss's centre, no jump attack lands: the shield
			// stays at 3 and no lock starts.
			Touch(a.Player, a.Boss.transform.position + new Vector3(0, -2.5f, 0));
			Assert.True(health.Shieldhealth == 3 && !health.Damagelock);
			// From one unit above, the feet land: the shield drops to 2, the lock starts, the boss
			// is disabled and the player is bounced; a repeat during the lock is ignored.
			Touch(a.Player, a.Boss.transform.position + new Vector3(0, 1, 0));
			Assert.True(health.Shieldhealth == 2 && health.Damagelock && zip.Disabled);
			Assert.Contains("Bounce", a.P.Got);
			Touch(a.Player, a.Boss.transform.position + new Vector3(0, 1, 0));
			Assert.Equal(2, health.Shieldhealth);
		}
	}
}
