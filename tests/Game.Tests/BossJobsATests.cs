using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Player and Playerspawn stand-in: records the messages the fight sends them.</summary>
	public class FightReceiver : MonoBehaviour
	{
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
	}

	public class BossJobsATests : SceneTest
	{
		static readonly Vector3 StartPos = new Vector3(0, 0, -30), Away = new Vector3(0, -100, 0);

		class Arena
		{
			public GameObject Boss, Player, Spawn, Block, Block2, Damagearea, Cam, CamIntro;
			public BossBattleTrigger Trigger;
			public FightReceiver P, S;
		}

		static Transform At(string name, float x, float y, float z, Transform parent = null)
		{
			return Obj(name, new Vector3(x, y, z), parent).transform;
		}

		static GameObject Cam(string name)
		{
			GameObject c = Obj(name, new Vector3(0, 10, -20));
			c.AddComponent<Camera>().enabled = false;
			Add<Camcontrol>(c, k => k.Posdown = k.Originpos = k.Posup = c.transform);
			return c;
		}

		/// <summary>The arena: the boss body (a solid box with its music source and a Damagearea
		/// child), Block and Block2 (the door the trigger locks), the boss cameras, Playerspawn and a
		/// player standing in the BossBattleTrigger.</summary>
		static Arena Fight(string name, Vector3 at)
		{
			Arena a = new Arena();
			a.Boss = Box(name, at, new Vector3(4, 4, 4));
			a.Boss.AddComponent<AudioSource>();
			a.Damagearea = Box("Damagearea", at + new Vector3(0, -1.5f, 0), new Vector3(5, 1, 5), true);
			a.Damagearea.transform.parent = a.Boss.transform;
			Add<DamagePlayer>(a.Damagearea, d => d.Enemy = a.Boss.transform);
			a.Block = Box("Block", new Vector3(0, 0, -50), new Vector3(10, 10, 1));
			Add<Triggercontrol>(a.Block);
			a.Block2 = Box("Block2", new Vector3(0, 0, -46), new Vector3(10, 10, 1));
			Add<Door>(a.Block2).Open();
			a.Cam = Cam("Bosscam");
			a.CamIntro = Cam("Bosscamintro");
			Add<CameraLookAt>(a.CamIntro, l => l.Target = a.Boss.transform);
			a.Spawn = Obj("Playerspawn");
			a.S = Add<FightReceiver>(a.Spawn);
			a.Player = Obj("Player", new Vector3(0, 0, -40), tag: "Player");
			a.Player.AddComponent<CharacterController>();
			a.P = Add<FightReceiver>(a.Player);
			a.Trigger = Add<BossBattleTrigger>(Box("Bosstrigger", new Vector3(0, 0, -40), new Vector3(6, 6, 6), true), t =>
			{
				t.Boss = a.Boss.transform;
				t.Bosscamintro = a.CamIntro.transform;
				t.Bosscam = a.Cam.transform;
				t.Door = a.Block2.transform;
				t.PlayerStartPos = At("PlayerStartPos", 0, 0, -30);
			});
			return a;
		}

		/// <summary>The player has walked into the trigger: once it is enabled the intro starts,
		/// the door locks and the player is put at the start position.</summary>
		static void Enter(Arena a)
		{
			Run(2.5f);
			Assert.True(a.Trigger.Triggerused);
			Assert.True(a.Block2.collider.enabled);
			Assert.Equal(StartPos, a.Player.transform.position);
			Assert.Equal(new[] { "Disableallmovement", "Turnoffcam" }, a.P.Got.GetRange(0, 2).ToArray());
			Assert.True(a.CamIntro.camera.enabled);
			Assert.Equal(new[] { "Turnoffcam", "StopMusic", "DisableAllGUI" }, a.S.Got.ToArray());
		}

		/// <summary>Moves an object onto a point for a few frames (a touch), then away.</summary>
		static void Touch(GameObject o, Vector3 at)
		{
			Vector3 back = o.transform.position;
			o.transform.position = at;
			Frames(3);
			o.transform.position = back;
			Frames();
		}

		/// <summary>The fight is over: the door is open, Battleover handed the cameras and music
		/// back, and the boss object is gone.</summary>
		static void Won(Arena a)
		{
			Assert.False(a.Block2.collider.enabled);
			Assert.Contains("StartMusic", a.S.Got);
			Assert.Contains("Turnoncam", a.P.Got);
			Assert.False(a.Cam.camera.enabled);
			Assert.True(a.Boss == null);
			Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
		}

		[Fact]
		public void Job29_AnglerIsBeatenByDrivingItsNoseIntoTheDissolvePlatformThenTouchingTheMeat()
		{
			Arena a = Fight("Angler", new Vector3(20, 0, 0));
			Transform boss = a.Boss.transform;
			GameObject meat = Box("Meat", new Vector3(20, 2.5f, 0), Vector3.one, true);
			GameObject nose = Box("Nose", new Vector3(20, 0, 2.5f), Vector3.one, true);
			meat.transform.parent = nose.transform.parent = boss;
			Add<AnglerMeat>(meat, m => m.TheAngler = boss);
			Add<AnglerNose>(nose, n => n.TheAngler = boss);
			GameObject dissolve = Box("DissolvePlatform", Away, new Vector3(3, 1, 3));
			dissolve.tag = "Dissolve";
			GameObject blast = Prefab("Waterblast", typeof(BoxCollider));
			blast.collider.isTrigger = true;
			Add<Dangerous>(blast, d => { d.ThisObject = blast.transform; d.DestroyAfterTime = true; d.EmitPS = false; });
			GameObject raise = Obj("RaisePlatform", new Vector3(0, -10, 0));
			RaisablePlatform platform = Add<RaisablePlatform>(raise, r => { r.DownPos = raise.transform; r.UpPos = At("Up", 0, 0, 0); });
			Angler angler = Add<Angler>(a.Boss, g =>
			{
				g.Bosscam = a.Cam.transform; g.Bosscamintro = a.CamIntro.transform; g.Boss = boss; g.Bosstrigger = a.Trigger.transform;
				g.Meat = meat.transform; g.Nose = nose.transform; g.Waterblast = blast;
				g.RightPos = At("RightPos", 20, 0, 0); g.LeftPos = At("LeftPos", -20, 0, 0);
				g.RightPos2 = At("RightPos2", 20, 6, 0); g.LeftPos2 = At("LeftPos2", -20, 6, 0);
				g.RightPosAir = At("RightPosAir", 8, 16, 0); g.LeftPosAir = At("LeftPosAir", -8, 16, 0);
				g.RightPosAirLow = At("RightPosAirLow", 8, 9, 0); g.LeftPosAirLow = At("LeftPosAirLow", -8, 9, 0);
				g.RightPosGround = At("RightPosGround", 20, -6, 0); g.LeftPosGround = At("LeftPosGround", -20, -6, 0);
			});
			BossHealthAngler health = Add<BossHealthAngler>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.PlatformToRaiseOnDeath = raise.transform;
				h.Meat = meat.transform; h.Destroydelay = 4;
			});
			Enter(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation"));
			Run(3);
			Assert.Contains(Engine.Objects(), o => o.name == "Waterblast(Clone)");
			Run(6);
			Assert.True(health.Battlestarted && Drawn("Boss"));
			Assert.True(a.Cam.camera.enabled && !a.CamIntro.camera.enabled);

			int hits = 0;
			while (health.Health > 0 && hits++ < 6)
			{
				int choices = Debug.Messages.FindAll(m => m == "Choosing...").Count;
				Assert.True(Engine.RunUntil(() => nose.collider.enabled && !meat.collider.enabled && !angler.Disabled && angler.Attacking, 20));
				Assert.True(Debug.Messages.FindAll(m => m == "Choosing...").Count > choices);
				Touch(dissolve, nose.transform.position);
				Assert.True(angler.Disabled && angler.Stuck && health.Damagelock);
				Assert.True(Engine.RunUntil(() => meat.collider.enabled, 6));
				Assert.True(angler.Stuck2);
				float was = health.Health;
				Touch(a.Player, meat.transform.position);
				Assert.Equal(was - 1, health.Health);
				Assert.Contains("Bounce", a.P.Got);
				if (health.Health == 2) Assert.True(angler.Medium && !angler.Easy);
				if (health.Health == 1) Assert.True(angler.Hard && !angler.Medium);
				NoExceptions();
			}
			Assert.Equal(0, health.Health);
			Frames();
			Assert.True(angler.Dying && health.Deathlock);
			Run(3.5f);
			Assert.Contains("StartMusic", a.S.Got);
			Assert.False(platform.Up);
			Run(1);
			Assert.True(platform.Up);
			Won(a);
		}

		[Fact]
		public void Job30_SecondAnglerFightIsWonWithThrownProjectilesAndLeavesTheRewardSphere()
		{
			Arena a = Fight("Angler1", new Vector3(0, 0, 10));
			Transform boss = a.Boss.transform;
			a.Boss.AddComponent<Rigidbody>().isKinematic = true;
			GameObject meat = Obj("Meat", new Vector3(0, -8, 20));
			Add<RaisablePlatform>(meat, r => { r.DownPos = meat.transform; r.UpPos = At("MeatUp", 0, -2, 20); });
			Add<Destroyable>(meat, d => d.EmitPS = false);
			GameObject arena = Obj("Positions");
			RaisablePlatform positions = Add<RaisablePlatform>(arena, r => { r.DownPos = arena.transform; r.UpPos = At("ArenaUp", 0, 5, 0); });
			GameObject shot = Prefab("Shot", typeof(BoxCollider));
			Add<Dangerous>(shot, d => { d.ThisObject = shot.transform; d.DestroyAfterTime = true; d.EmitPS = false; });
			Angler1 angler = Add<Angler1>(a.Boss, g =>
			{
				g.Bosscam = a.Cam.transform; g.Bosscamintro = a.CamIntro.transform; g.Boss = boss; g.Bosstrigger = a.Trigger.transform;
				g.Positions = arena.transform; g.Meat = meat.transform; g.Projectile = shot;
				g.BackPos = At("BackPos", 0, 0, 20); g.LeftPos = At("LeftPos", -20, 0, 20); g.RightPos = At("RightPos", 20, 0, 20);
				g.SpawnPos = At("SpawnPos", 0, 0, 7, boss); g.CenterPos = At("CenterPos", 0, 0, 10);
			});
			BossHealthAngler1 health = Add<BossHealthAngler1>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block2 = a.Block2.transform; h.Destroydelay = 7;
			});
			GameObject thrown = Box("Snowball", Away, Vector3.one, true);
			thrown.tag = "Projectile";
			Enter(a);
			Assert.True(a.Boss.audio.isPlaying);
			// On LeftPos the boss stops turning and keeps facing the way it came (-x).
			Assert.True(Engine.RunUntil(() => boss.position == angler.LeftPos.position, 10));
			Run(1);
			Assert.True(boss.forward.x < -0.9f);
			Run(8);
			Assert.True(health.Battlestarted && positions.Up);
			Assert.True(angler.Easy);
			Assert.True(Engine.RunUntil(() => Engine.Objects().Exists(o => o.name == "Shot(Clone)"), 20));

			int hits = 0;
			while (health.Health > 0 && hits++ < 6)
			{
				Touch(thrown, boss.position + new Vector3(0, 1.5f, 0));
				Assert.Equal(6 - hits, health.Health);
				Assert.True(angler.Disabled && health.Damagelock && !a.Damagearea.collider.enabled);
				if (health.Health == 0) break;
				Frames();
				Assert.True(health.Health == 3 ? angler.Medium : health.Health < 3 ? angler.Hard : angler.Easy);
				Run(3);
				Assert.True(!angler.Disabled && a.Damagearea.collider.enabled);
				Run(2);
				NoExceptions();
			}
			Assert.Equal(0, health.Health);
			Frames();
			Assert.True(angler.Dying && !a.Boss.collider.enabled);
			Run(2);
			Assert.True(meat.GetComponent<RaisablePlatform>().Up);
			Run(2.2f);
			Assert.True(meat == null);
			Run(2.8f);
			Assert.Contains(Engine.Objects(), o => o.name == "Sphere(Clone)");
			Run(1);
			Assert.True(a.Boss == null);
			Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Error: "));
		}
		/// <summary>A weak spot on the boss (BossVulnArea) that takes PlayerAttack hits.</summary>
		static GameObject WeakSpot(Arena a, Vector3 offset)
		{
			GameObject w = Box("WeakSpot", a.Boss.transform.position + offset, Vector3.one, true);
			w.transform.parent = a.Boss.transform;
			Add<BossVulnArea>(w, v => { v.TheBoss = a.Boss.transform; v.HurtReady = true; });
			return w;
		}

		static GameObject Attack()
		{
			return Obj("JumpAttack", Away, tag: "PlayerAttack").AddComponent<BoxCollider>().gameObject;
		}

		[Fact]
		public void Job31_AtomicKnucklePacesBetweenItsWallsPunchesAndFallsToTenWeakSpotHits()
		{
			Arena a = Fight("AK", Vector3.zero);
			Transform boss = a.Boss.transform;
			a.Boss.collider.isTrigger = true;
			a.Boss.AddComponent<Rigidbody>().isKinematic = true;
			Add<AKWall>(Box("WallL", new Vector3(-10, 0, 0), new Vector3(1, 10, 10), true), w => w.Right = true);
			Add<AKWall>(Box("WallR", new Vector3(10, 0, 0), new Vector3(1, 10, 10), true), w => w.Left = true);
			GameObject spot = WeakSpot(a, new Vector3(0, 3, 0)), attack = Attack();
			BossAI ai = Add<BossAI>(a.Boss, b => { b.Boss = boss; b.Bosstrigger = a.Trigger.transform; b.Joint1 = At("Joint1", 0, 2, 0, boss); });
			BossHealthAtomicKnuckle health = Add<BossHealthAtomicKnuckle>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
				h.Destroydelay = 6;
			});
			Enter(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(4);
			Assert.True(Drawn("BossName"));
			Run(3);
			Assert.True(health.Battlestarted && !ai.Text && a.Cam.camera.enabled);
			// It paces to the left wall, turns back, and punches.
			Assert.True(Engine.RunUntil(() => ai.MovingRight, 5));
			Assert.True(boss.position.x < -7);
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying("AttackAnimation2"), 10));

			for (int hit = 1; hit <= 10; hit++)
			{
				Touch(attack, spot.transform.position);
				Assert.Equal(10 - hit, health.Health);
				Assert.True(!spot.collider.enabled && health.Damagelock);
				if (hit == 10) break;
				Run(1.1f);
				Assert.Equal(3 + 1.5f * hit, ai.MoveSpeed);
				Run(2);
				Assert.True(spot.collider.enabled && !health.Damagelock && !ai.Disabled);
			}
			Frames();
			Assert.True(ai.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled && !a.Boss.collider.enabled);
			Run(5.6f);
			Assert.Contains(Engine.Objects(), o => o.name == "Explosion(Clone)");
			Run(0.5f);
			Won(a);
		}

		[Fact]
		public void Job32_BenPodIsBeatenByTouchesBetweenItsRocketVolleys()
		{
			Arena a = Fight("BenPod", new Vector3(0, 5, 0));
			Transform boss = a.Boss.transform;
			a.Boss.collider.isTrigger = true;
			GameObject wizard = Obj("Wizard", new Vector3(0, 20, 0));
			Add<BenPodWizard>(wizard, w => w.Pos1 = At("Pos1", 0, 15, 0));
			GameObject entrance = Box("BossEntranceblock", new Vector3(0, 0, -20), new Vector3(10, 10, 1));
			entrance.collider.enabled = false;
			Add<Triggercontrol>(entrance);
			BenPod pod = Add<BenPod>(a.Boss, b =>
			{
				b.Wizard = wizard.transform; b.Bosscam = a.Cam.transform; b.Bosscamintro = a.CamIntro.transform; b.BossEntranceblock = entrance.transform;
				b.Boss = boss; b.Bosstrigger = a.Trigger.transform; b.FirePos = At("FirePos", 0, 5, -3, boss);
				b.MiddlePos = At("MiddlePos", 0, 5, 0); b.MiddlePosBack = At("MiddlePosBack", 0, 5, 10);
				b.LeftPos = At("LeftPos", -10, 5, 0); b.RightPos = At("RightPos", 10, 5, 0);
			});
			BenPodHealth health = Add<BenPodHealth>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.Destroydelay = 6;
			});
			Enter(a);
			Assert.True(entrance.collider.enabled && wizard.GetComponent<BenPodWizard>().MovetoPos1);
			Run(9.3f);
			Assert.True(pod.Text && a.Boss.audio.isPlaying);
			Run(2);
			Assert.True(health.Battlestarted && !pod.Text && wizard == null);
			Assert.True(Engine.RunUntil(() => Engine.Objects().Exists(o => o.name == "Rocket2(Clone)"), 10));

			for (int hit = 1; hit <= 6; hit++)
			{
				Assert.True(Engine.RunUntil(() => !health.Damagelock && !pod.Disabled, 20));
				Touch(a.Player, boss.position);
				Assert.Equal(6 - hit, health.Health);
				Assert.True(pod.Disabled && health.Damagelock && a.P.Got.Contains("Bounce"));
				if (hit == 6) break;
				Frames();
				Assert.True(hit == 4 ? pod.Medium : hit == 5 ? pod.Hard : pod.Easy);
				// The hit answers with a volley from the back, then the pod is invincible a while.
				Assert.True(Engine.RunUntil(() => pod.MiddleBack, 2));
				Assert.True(Engine.RunUntil(() => Engine.Objects().Exists(o => o.name == "Rocket(Clone)"), 4));
				NoExceptions();
			}
			Frames();
			Assert.True(pod.Dying && !a.Boss.collider.enabled && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			Run(5.1f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(1);
			Won(a);
		}
		[Fact]
		public void Job33_BlusterFallsToTenWeakSpotHitsAndRespawnsItsBubblesAfterEach()
		{
			Arena a = Fight("Bluster", new Vector3(10, 0, 0));
			Transform boss = a.Boss.transform;
			GameObject spot = WeakSpot(a, new Vector3(0, 3, 0)), attack = Attack();
			GameObject bubble = Prefab("Bubble", typeof(BoxCollider));
			Add<Destroyable>(bubble, d => d.EmitPS = false);
			Transform[] pos = new Transform[7];
			for (int i = 0; i < 7; i++)
			{
				pos[i] = At("BubblePos" + (i + 1), -12 + 4 * i, 10, 10);
				Spawner sp = pos[i].gameObject.AddComponent<Spawner>();
				sp.SpawnAtStart = false;
				sp.SpawnObject = bubble;
				sp.SpawnPos = pos[i];
				sp.TheObject = (GameObject)Object.Instantiate(bubble, pos[i].position, Quaternion.identity);
			}
			Bluster bluster = Add<Bluster>(a.Boss, b =>
			{
				b.Boss = boss; b.Bosstrigger = a.Trigger.transform;
				b.CPos = At("CPos", 0, 0, 0); b.RPos = At("RPos", 10, 0, 0); b.LPos = At("LPos", -10, 0, 0);
				b.BubblePos1 = pos[0]; b.BubblePos2 = pos[1]; b.BubblePos3 = pos[2]; b.BubblePos4 = pos[3];
				b.BubblePos5 = pos[4]; b.BubblePos6 = pos[5]; b.BubblePos7 = pos[6];
			});
			BossHealthBluster health = Add<BossHealthBluster>(a.Boss, h =>
			{
				h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform; h.Block = a.Block.transform; h.Block2 = a.Block2.transform;
				h.Destroydelay = 6;
			});
			Enter(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(4);
			Assert.True(bluster.Text && Drawn("BossName"));
			Run(3);
			Assert.True(health.Battlestarted && !bluster.Text && Drawn("Boss"));
			// It keeps choosing: a boomerang or tower attack, then a side change or another throw.
			Assert.True(Engine.RunUntil(() => a.Boss.animation.IsPlaying("AttackAnimation") || a.Boss.animation.IsPlaying("AttackAnimation3"), 3));
			Assert.True(Engine.RunUntil(() => bluster.LeftSide || a.Boss.animation.IsPlaying("AttackAnimation"), 10));

			for (int hit = 1; hit <= 10; hit++)
			{
				pos[hit % 7].GetComponent<Spawner>().TheObject.SendMessage("Destroy");
				Touch(attack, spot.transform.position);
				Assert.Equal(10 - hit, health.Health);
				Assert.True(bluster.Disabled && health.Damagelock);
				if (hit == 10) break;
				Assert.True(pos[hit % 7].GetComponent<Spawner>().TheObject == null);
				Run(5.1f);
				Assert.True(pos[hit % 7].GetComponent<Spawner>().TheObject != null);
				Assert.True(!bluster.Disabled && !health.Damagelock && spot.collider.enabled);
				NoExceptions();
			}
			Frames();
			Assert.True(bluster.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			Run(5.6f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(0.5f);
			Won(a);
		}

		[Fact]
		public void Job34_CragtoiseIsHitOnItsVulnerableAreaWhileSpinningUntilItDies()
		{
			Arena a = Fight("Cragtoise", Vector3.zero);
			Transform boss = a.Boss.transform;
			GameObject spot = WeakSpot(a, new Vector3(0, 3, 0)), attack = Attack();
			Cragtoise crag = Add<Cragtoise>(a.Boss, c =>
			{
				c.Bosscam = a.Cam.transform; c.Boss = boss; c.Bosstrigger = a.Trigger.transform; c.VeryVulnerableArea = spot.transform;
				c.RPos = At("RPos", 10, 0, 0); c.LPos = At("LPos", -10, 0, 0);
				c.SpawnPos = At("SpawnPos", -5, 0, 5); c.SpawnPos2 = At("SpawnPos2", 5, 0, 5);
			});
			MiniBossHealthCragtoise health = Add<MiniBossHealthCragtoise>(a.Boss, h =>
			{
				h.Bosscam = a.Cam.transform; h.Mainenemy = boss; h.Damagearea = a.Damagearea.transform;
				h.Block = a.Block.transform; h.Block2 = a.Block2.transform; h.Destroydelay = 4;
			});
			Enter(a);
			Assert.True(a.Boss.animation.IsPlaying("IntroAnimation") && a.Boss.audio.isPlaying);
			Run(7);
			Assert.True(health.Battlestarted && Drawn("Boss") && crag.Spinning && spot.collider.enabled);
			Touch(attack, spot.transform.position);
			Assert.Equal(2, health.Health);
			Assert.True(crag.Disabled && !crag.Spinning && health.Damagelock);
			// Up again, it calls minions, then spins again and opens its weak spot.
			Assert.True(Engine.RunUntil(() => Engine.Objects().Exists(o => o.name == "Enemy1prefab(Clone)" || o.name == "Enemy2prefab(Clone)" || o.name == "Enemy3prefab(Clone)"), 10));
			Assert.True(Engine.RunUntil(() => crag.Spinning, 10));
			for (int hit = 2; hit <= 3; hit++)
			{
				Assert.True(Engine.RunUntil(() => crag.Spinning && spot.collider.enabled, 20));
				Touch(attack, spot.transform.position);
				Assert.Equal(3 - hit, health.Health);
			}
			Frames();
			Assert.True(crag.Dying && !a.Block.collider.enabled && !a.Block2.collider.enabled);
			Run(3.1f);
			Assert.Contains("StartMusic", a.S.Got);
			Run(1);
			Won(a);
		}
	}
}
