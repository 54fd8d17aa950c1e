using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Receivers that the scene's other scripts hold in the game (the player script
	/// RunandCrouch, a boss's AI): each call is written down.</summary>
	public class EnemySceneReceivers : MonoBehaviour
	{
		public List<string> Got = new List<string>();
		public void Enemybounce() { Got.Add("Enemybounce"); }
		public void PlayHurtSound() { Got.Add("PlayHurtSound"); }
		public void EarnDatHealScore() { Got.Add("EarnDatHealScore"); }
		public void DisableAI() { Got.Add("DisableAI"); }
		public void SideSwitchHurt() { Got.Add("SideSwitchHurt"); }
		public void SkillpointsReady() { }
		public void SkillpointsUnReady() { }
	}

	public class EnemyJobsTests : SceneTest
	{
		/// <summary>The player as a level holds it: a CharacterController tagged Player with its
		/// DamageReceiver, EnemyInteraction and player-script receivers, and at its feet the
		/// PlayerAttack trigger whose PlayerJumpAttack relays to it.</summary>
		static GameObject Player(Vector3 p)
		{
			GameObject pl = Obj("Player", p, tag: "Player");
			pl.AddComponent<CharacterController>();
			Add<DamageReceiver>(pl);
			Add<EnemyInteraction>(pl, e => e.HitEffectPosition = pl.transform);
			pl.AddComponent<EnemySceneReceivers>();
			GameObject feet = Box("Feet", p + new Vector3(0, -1, 0), new Vector3(0.8f, 0.3f, 0.8f), true);
			feet.transform.parent = pl.transform;
			feet.tag = "PlayerAttack";
			Add<PlayerJumpAttack>(feet, j => j.Player = pl.transform);
			return pl;
		}

		static List<string> Got(GameObject pl) { return pl.GetComponent<EnemySceneReceivers>().Got; }

		static int Clones(string name) { return Engine.Objects().FindAll(o => o.name == name + "(Clone)").Count; }

		static bool Playing(GameObject go, AnimationClip clip) { return go.animation.IsPlaying(clip.name); }

		/// <summary>A trigger child with a DamagePlayer that hurts the player and relays Hit to the enemy.</summary>
		static DamagePlayer HurtArea(GameObject enemy, Vector3 local, Vector3 size)
		{
			GameObject a = Box("Hurt", enemy.transform.position + local, size, true);
			a.transform.parent = enemy.transform;
			return Add<DamagePlayer>(a, d => d.Enemy = enemy.transform);
		}

		/// <summary>A solid body that falls and walks: a unit box with a rigidbody.</summary>
		static GameObject Body(string name, Vector3 p, float yaw = 0)
		{
			GameObject go = Box(name, p, Vector3.one);
			go.transform.eulerAngles = new Vector3(0, yaw, 0);
			go.AddComponent<Rigidbody>();
			return go;
		}

		/// <summary>A small trigger child at a world position (probes, wall areas).</summary>
		static Transform Probe(GameObject parent, Vector3 at)
		{
			GameObject p = Box(parent.name + "Probe", at, new Vector3(0.2f, 0.2f, 0.2f), true);
			p.transform.parent = parent.transform;
			return p.transform;
		}

		/// <summary>An enemy's parts as KillEnemy holds them: a head on top (a KillEnemy part that
		/// tells the body's AnimControl and AI), a hurt area of that width round the body, a block.</summary>
		static KillEnemy Weakspot(GameObject enemy, int health, float hurtWidth)
		{
			Vector3 p = enemy.transform.position;
			DamagePlayer hurt = HurtArea(enemy, Vector3.zero, new Vector3(hurtWidth, 0.8f, hurtWidth));
			hurt.Disableatstart = true;
			GameObject block = Box("Block", p, Vector3.one);
			block.transform.parent = enemy.transform;
			block.AddComponent<DamagePlayer>();
			GameObject head = Box("Head", p + new Vector3(0, 0.6f, 0), new Vector3(1, 0.2f, 1), true);
			head.transform.parent = enemy.transform;
			return Add<KillEnemy>(head, k =>
			{
				k.PartofEnemy = true; k.HasToDisableAScript = true; k.Health = health;
				k.Mainenemy = enemy.transform; k.Mainenemybone = enemy.transform; k.AI = enemy.transform;
				k.Damagearea = hurt.transform; k.Block = block.transform;
			});
		}

		[Fact]
		public void Job21_StompsTakeHealthPlayDamageResumeTheAIAndKill()
		{
			// A bouncing blob: AnimControl on the body, its head a KillEnemy part.
			GameObject blob = Box("Blob", new Vector3(0, 0.5f, 0), Vector3.one);
			BounceEnemy ai = Add<BounceEnemy>(blob, b => { b.speed = 5; b.upduration = 1; b.InAirTime = 0.5f; b.downduration = 1; });
			AnimControl anim = Add<AnimControl>(blob, a => a.AI = blob.transform);
			KillEnemy part = Weakspot(blob, 2, 1.4f);
			DamagePlayer hurt = part.Damagearea.GetComponent<DamagePlayer>();
			hurt.Disableatstart = false;
			GameObject head = part.gameObject, block = part.Block.gameObject;
			GameObject pl = Player(new Vector3(0, 5, 0));
			Frames();

			// A stomp on the head as it rises: one point off, the damage clip, the AI held still, the
			// player bounced.
			Assert.True(Engine.RunUntil(() => ai.movingup, 2));
			pl.transform.position = new Vector3(0, blob.transform.position.y + 1.6f, 0);
			Frames(3);
			Assert.Equal(1, part.Health);
			Assert.True(Playing(blob, anim.Damageanimation));
			Assert.True(ai.Disabled);
			Assert.Contains("Enemybounce", Got(pl));
			Assert.Equal(1, Clones("HitEffect"));
			Assert.Equal(4, pl.GetComponent<DamageReceiver>().playerhitpoints);
			float y = blob.transform.position.y;
			Run(0.5f);
			Assert.Equal(y, blob.transform.position.y);
			// After Damagedelay the AI resumes (Enablefunction) and the blob bounces on.
			Run(0.6f);
			Assert.False(ai.Disabled);
			Assert.True(Engine.RunUntil(() => blob.transform.position.y < y - 0.5f, 6));

			// A second stomp kills: parts off, the death clip, then the blob is gone with its effect.
			pl.transform.position = new Vector3(0, 6, 0);
			Run(1);
			pl.transform.position = new Vector3(0, blob.transform.position.y + 1.6f, 0);
			Frames(3);
			Assert.Equal(0, part.Health);
			Assert.True(Playing(blob, anim.Deathanimation));
			Assert.False(head.collider.enabled || hurt.collider.enabled || block.collider.enabled || blob.collider.enabled);
			Run(1.2f);
			Assert.True(blob == null);
			Assert.True(Clones("PSDeath") >= 1);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job21_AStompedIceWormOrSerpentHoldsItsAttackThroughTheDamageClip()
		{
			GameObject[] body = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject e = body[i] = Box(i == 0 ? "Worm" : "Serpent", new Vector3(20 * i, 0.5f, 0), new Vector3(3, 1, 3), true);
				Add<AnimControl>(e, a => a.AI = e.transform);
				KillEnemy head = Weakspot(e, 2, 3);
				if (i == 0) Add<IcewormAI>(e, a => { a.Enemy = e.transform; a.NewDamagearea = head.Damagearea; a.Vulnerablearea = head.transform; });
				else Add<SerpentAI>(e, a => { a.Enemy = e.transform; a.NewDamagearea = head.Damagearea; });
				Player(new Vector3(20 * i, 2.1f, 0));
			}
			Frames(3);
			// Stomped, each is still; a player walking in meets no attack until the clip ends.
			Assert.True(body[0].GetComponent<IcewormAI>().Disabled && body[1].GetComponent<SerpentAI>().Disabled);
			Player(new Vector3(0, 1, 0));
			Player(new Vector3(20, 1, 0));
			Run(0.5f);
			Assert.False(Playing(body[0], body[0].GetComponent<AnimControl>().Attackanimation) || Playing(body[1], body[1].GetComponent<AnimControl>().Attackanimation));
			Run(0.7f);
			Assert.False(body[0].GetComponent<IcewormAI>().Disabled);
			Assert.True(Playing(body[1], body[1].GetComponent<AnimControl>().Attackanimation));
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job21_WalkersPatrolAndTurnAtWallsLedgesAndOnTimers()
		{
			Box("Floor", new Vector3(2, -0.5f, 0), new Vector3(16, 1, 3));
			Box("Wall", new Vector3(5, 2, 0), new Vector3(1, 4, 3));
			Box("Floor2", new Vector3(0, -0.5f, 10), new Vector3(40, 1, 3));
			Box("Wall2", new Vector3(-5, 2, 10), new Vector3(1, 4, 3));
			// Side view (faces the camera): the right-walker goes along -right, probes at its feet.
			GameObject w = Body("Walker", new Vector3(0, 0.5f, 0), 180);
			WanderingEnemy walk = Add<WanderingEnemy>(w, e =>
			{
				e.TurnAtEdges = true; e.TurnDelay = 100; e.IdleDelayMin = e.IdleDelayMax = 100;
				e.EdgeAreaLeft = Probe(w, new Vector3(-0.8f, 0.2f, 0));
				e.EdgeAreaRight = Probe(w, new Vector3(0.8f, 0.2f, 0));
			});
			// Rotating mode with a front probe turns on its timer on open ground.
			GameObject r = Body("Turner", new Vector3(10, 0.5f, 10));
			WanderingEnemy turn = Add<WanderingEnemy>(r, e => { e.Rotate = true; e.TurnDelay = 4; e.IdleDelayMin = e.IdleDelayMax = 100; e.EdgeAreaFront = Probe(r, new Vector3(10, 0.2f, 10.8f)); });
			GameObject left = Obj("Goer", new Vector3(0, 5, -5));
			left.AddComponent<EnemyAI>();
			GameObject circ = Obj("Circler", new Vector3(0, 5, -10));
			Add<Circlemovement>(circ, c => c.movingforwards = true);
			GameObject phys = Body("Roller", new Vector3(-3, 0.5f, 0.6f));
			Add<PhysicsSideways>(phys, c => c.movingforwards = true);
			GameObject climb = Body("Climber", new Vector3(-2, 0.5f, 10));
			EnemyClimbAI climber = Add<EnemyClimbAI>(climb);
			GameObject hop = Body("Hopper", new Vector3(0, 0.5f, 10.6f), -90);
			BouncingEnemy2 hopper = Add<BouncingEnemy2>(hop, b => { b.JumpPowerUp = 300; b.JumpPowerForward = 100; b.WallAreaFront = Probe(hop, new Vector3(-0.6f, 0.5f, 10.6f)); });
			// A slime on the ceiling drops when a player walks under it (the trigger names Fall).
			Box("Ceiling", new Vector3(0, 5, -20), new Vector3(3, 1, 3));
			Box("Ground", new Vector3(0, -0.5f, -20), new Vector3(6, 1, 6));
			GameObject slime = Body("Slime", new Vector3(0, 4, -20));
			slime.rigidbody.isKinematic = true;
			SlimeAI drop = Add<SlimeAI>(slime);
			GameObject under = Box("Under", new Vector3(0, 1, -20), new Vector3(2, 2, 2), true);
			Add<SendMessageOnObjectEnter>(under, m => { m.TagToLookFor = "Player"; m.TheFunction = "Fall"; m.SendToOther = true; m.Other = slime.transform; });
			GameObject pl = Player(new Vector3(0, 1, -25));

			Run(0.9f);
			Assert.True(Playing(slime, drop.roofedanim));
			pl.transform.position = new Vector3(0, 1, -20);
			Assert.Equal(-0.9f, left.transform.position.x, 1);
			Assert.True(circ.transform.position.z > -9.3f);
			Assert.True(phys.rigidbody.velocity.x < 0 && phys.transform.position.x < -3.5f);
			Assert.True(turn.MovingRight && r.transform.forward.x > 0.9f);
			float bz = circ.transform.position.z;
			Run(0.5f);
			Assert.True(circ.transform.position.z < bz);
			Assert.True(phys.rigidbody.velocity.x > 0);
			Assert.True(hop.transform.position.y > 1 && hop.transform.position.x < 0);
			Assert.True(climber.FacingUp && climb.rigidbody.isKinematic);
			// The walker turns at the wall (x 4.5), then at the ledge (x -6); the turner on its timer.
			Assert.True(Playing(slime, drop.dropanim));
			Assert.Equal(4, slime.transform.position.y);
			pl.transform.position = new Vector3(0, 1, -25);
			Assert.True(Engine.RunUntil(() => walk.MovingLeft, 4));
			Assert.InRange(w.transform.position.x, 2.8f, 3.2f);
			Run(0.8f);
			Assert.True(climb.transform.position.y > 3);
			Assert.False(hopper.FacingForwards);
			Assert.True(Engine.RunUntil(() => hop.transform.forward.x > 0.9f, 1.2f));
			Assert.True(Engine.RunUntil(() => walk.MovingRight, 6));
			Assert.InRange(w.transform.position.x, -5.4f, -4.9f);
			Assert.Equal(0.5f, slime.transform.position.y, 2);
			Assert.True(Playing(slime, drop.groundedanim));
			Assert.True(turn.MovingLeft && r.transform.forward.x < -0.9f);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job21_ATurningCrabAndStumpyTurnStepByStepBothWays()
		{
			GameObject crab = Obj("Crab"), stump = Obj("Stump", new Vector3(10, 0, 0));
			KillEnemy shell = Weakspot(crab, 1, 1), top = Weakspot(stump, 1, 1);
			Add<CrabAI>(crab, c => { c.Turning = c.movingforwards = true; c.turnSpeed = 90; c.turnSpeeddirection = 3; c.Newdamagearea = shell.Damagearea; c.Enemytrigger = shell.transform; });
			Add<StumpyAI>(stump, c => { c.Turning = true; c.turnSpeed = 90; c.turnSpeeddirection = 3; c.spikedelay = 100; c.Newdamagearea = top.Damagearea; c.Enemytrigger = top.transform; });
			// Halfway to -90, then after the reversal at 3 s across 0 on the way to 90.
			Run(0.5f);
			Assert.InRange(crab.transform.eulerAngles.y, 310, 320);
			Assert.InRange(stump.transform.eulerAngles.y, 310, 320);
			Run(4);
			Assert.InRange(crab.transform.eulerAngles.y, 35, 55);
			Assert.InRange(stump.transform.eulerAngles.y, 35, 55);
		}

		[Fact]
		public void Job21_BitersAndSpikersHurtAPlayerOnContact()
		{
			// A plant and an ice worm: the body senses the player, bites with its hurt area, then
			// idles (the plant) or gets dizzy (the worm); the head is off during the bite.
			GameObject[] pl = new GameObject[5];
			MonoBehaviour[] biter = new MonoBehaviour[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject e = Box(i == 0 ? "Plant" : "Worm", new Vector3(20 + 10 * i, 0.5f, 0), new Vector3(3, 1, 3), true);
				Add<AnimControl>(e, a => a.AI = e.transform);
				KillEnemy head = Weakspot(e, 1, 3);
				if (i == 0) biter[i] = Add<PlantAI>(e, a => { a.Enemy = e.transform; a.NewDamagearea = head.Damagearea; a.Vulnerablearea = head.transform; });
				else biter[i] = Add<IcewormAI>(e, a => { a.Enemy = e.transform; a.NewDamagearea = head.Damagearea; a.Vulnerablearea = head.transform; });
				pl[i] = Player(new Vector3(21 + 10 * i, 1, 0));
			}
			// A crab woken by a trigger the player walks into, a stump that sets off on its own.
			GameObject crab = Obj("Crab", new Vector3(40, 0.5f, 0));
			KillEnemy shell = Weakspot(crab, 1, 5);
			CrabAI crabAI = Add<CrabAI>(crab, c => { c.spikedelay = 1; c.Newdamagearea = shell.Damagearea; c.Enemytrigger = shell.transform; });
			GameObject wake = Box("Wake", new Vector3(40, 1, 0), new Vector3(6, 2, 3), true);
			Add<SendMessageOnObjectEnter>(wake, m => { m.TagToLookFor = "Player"; m.TheFunction = "Enablefunction"; m.SendToOther = true; m.Other = crab.transform; });
			pl[2] = Player(new Vector3(41, 1, 0));
			GameObject stump = Obj("Stump", new Vector3(50, 0.5f, 0));
			KillEnemy top = Weakspot(stump, 1, 5);
			Add<StumpyAI>(stump, c => { c.spikedelay = 1; c.Newdamagearea = top.Damagearea; c.Enemytrigger = top.transform; });
			pl[3] = Player(new Vector3(50, 1, 2));
			// A fire enemy hurts its player whatever touches it.
			GameObject fire = Box("Fire", new Vector3(60, 0.5f, 0), Vector3.one, true);
			pl[4] = Player(new Vector3(60.8f, 1, 0));
			Add<FireEnemy>(fire, f => f.Player = pl[4].transform);
			System.Func<int, int> hp = i => pl[i].GetComponent<DamageReceiver>().playerhitpoints;

			Run(0.3f);
			for (int i = 0; i < 2; i++)
			{
				GameObject e = biter[i].gameObject;
				Assert.True(Playing(e, e.GetComponent<AnimControl>().Attackanimation));
				Assert.False(e.GetComponentInChildren<KillEnemy>().collider.enabled);
				Assert.Equal(4, hp(i));
			}
			Assert.Equal(3, hp(4));
			Assert.True(Logged("Touch me again"));
			Assert.True(stump.transform.position.z > 0.2f);
			Run(0.7f);
			Assert.Equal(3, hp(0));
			Assert.Equal(3, hp(1));
			Assert.Contains("PlayHurtSound", Got(pl[0]));
			Run(0.9f);
			Assert.Equal(3, hp(3));
			Assert.True(Playing(biter[0].gameObject, biter[0].GetComponent<AnimControl>().Idleanimation));
			Assert.True(Playing(biter[1].gameObject, biter[1].GetComponent<AnimControl>().Dizzyanimation));
			Assert.True(((IcewormAI)biter[1]).Attacklock);
			Run(0.6f);
			Assert.True(biter[0].GetComponentInChildren<KillEnemy>().collider.enabled);
			Assert.True(crab.transform.position.x < 40);
			Assert.Equal(4, hp(2));
			Run(0.8f);
			Assert.True(crabAI.Spikeout && !shell.collider.enabled);
			Assert.True(Playing(crab, crabAI.StabAnimation));
			Assert.Equal(3, hp(2));
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job21_HitsAndSemiHitsTakeHealthAndKill()
		{
			Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(10, 1, 3));
			GameObject w = Body("Walker", new Vector3(0, 0.5f, 0), 180);
			WanderingEnemy walk = Add<WanderingEnemy>(w, e => { e.speed = 0; e.EdgeAreaLeft = Probe(w, new Vector3(-0.8f, 0.2f, 0)); e.EdgeAreaRight = Probe(w, new Vector3(0.8f, 0.2f, 0)); });
			DamagePlayer front = HurtArea(w, new Vector3(2, 0, 0), Vector3.one);
			GameObject block = Box("Block", new Vector3(0, 0.5f, 0), Vector3.one);
			block.transform.parent = w.transform;
			block.AddComponent<DamagePlayer>();
			KillEnemy k = Add<KillEnemy>(w, e =>
			{
				e.Health = 3; e.AI = w.transform; e.HasToDisableAScript = true; e.UsesPhysics = true;
				e.Damagearea = front.transform; e.Block = block.transform; e.Mainenemybone = w.transform;
			});
			// A projectile into the hurt area: DamagePlayer passes Hit on.
			System.Action shoot = () =>
			{
				GameObject shot = Box("Shot", new Vector3(2, 0.5f, 0), new Vector3(0.3f, 0.3f, 0.3f), true);
				shot.tag = "Projectile";
				Object.Destroy(shot, 0.1f);
			};
			// A stomp holds the AI through the damage delay, then it walks on.
			GameObject feet = Box("Feet", new Vector3(0, 1, 0), new Vector3(0.5f, 0.3f, 0.5f), true);
			feet.tag = "PlayerAttack";
			Object.Destroy(feet, 0.1f);
			Run(0.2f);
			Assert.True(k.Health == 2 && !walk.Enabled);
			Run(1);
			Assert.True(walk.Enabled);
			shoot();
			Run(0.2f);
			Assert.Equal(1, k.Health);
			Assert.True(k.Damagelock);
			Run(1);
			shoot();
			Run(0.2f);
			Assert.True(walk == null);
			Assert.True(w.rigidbody.isKinematic && !w.collider.enabled && !front.collider.enabled && !block.collider.enabled);
			Assert.True(Playing(w, k.Deathanimation));
			Run(1);
			Assert.True(w == null);
			Assert.Equal(1, Clones("PSDeath"));

			// A player on a mini-boss's head: KillEnemy2 sends SemiHit, the boss takes a point.
			GameObject boss = Box("Boss", new Vector3(10, 1, 0), new Vector3(2, 2, 2));
			MiniBossHealthPyroarus health = Add<MiniBossHealthPyroarus>(boss);
			boss.AddComponent<EnemySceneReceivers>();
			GameObject top = Box("Top", new Vector3(10, 2.1f, 0), new Vector3(2, 0.2f, 2), true);
			top.transform.parent = boss.transform;
			Add<KillEnemy2>(top, e => e.Mainenemy = boss.transform);
			GameObject pl = Player(new Vector3(10, 3.1f, 0));
			Run(0.1f);
			Assert.Equal(9, health.Health);
			Assert.True(Playing(boss, health.Damageanimation));
			Assert.Contains("DisableAI", Got(boss));
			Assert.Contains("Enemybounce", Got(pl));
			Assert.Contains("EarnDatHealScore", Got(pl));
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job22_SwimmersAndFollowersMoveTowardOrAlongTheirTargets()
		{
			// A ghost follows the player it senses, and stops when the player leaves.
			GameObject ghost = Box("Ghost", new Vector3(0, 1, 0), new Vector3(8, 2, 8), true);
			FollowPlayer follow = Add<FollowPlayer>(ghost, f => f.CanLoseTarget = true);
			GameObject p1 = Player(new Vector3(3, 1, 0));
			// A shark always swims along its facing.
			GameObject shark = Body("Shark", new Vector3(0, 1, 10));
			shark.rigidbody.useGravity = false;
			Add<FollowPlayer>(shark, f => { f.HasRigidBody = true; f.GoForwards = true; f.AlwaysGoForwards = true; });
			// A homing shot set off by a trigger the player enters, after the object named Beacon.
			GameObject homing = Box("Homing", new Vector3(0, 1, 20), Vector3.one);
			Add<AssignFollowTarget>(homing, a => a.TargetName = "Beacon");
			Obj("Beacon", new Vector3(3, 1, 20));
			GameObject go = Box("Go", new Vector3(-5, 1, 20), new Vector3(2, 2, 2), true);
			Add<SendMessageOnObjectEnter>(go, m => { m.TagToLookFor = "Player"; m.TheFunction = "StartFollow"; m.SendToOther = true; m.Other = homing.transform; });
			Player(new Vector3(-5, 1, 20));
			// A blowfish puffs up and back on its timer, its eyes changing with it.
			GameObject fish = Obj("Blowfish", new Vector3(0, 1, 40));
			ChangeMaterial[] eyes = new ChangeMaterial[2];
			for (int i = 0; i < 2; i++)
			{
				GameObject eye = Obj("Eye", new Vector3(i, 1, 40), fish.transform);
				eye.AddComponent<Renderer>();
				eyes[i] = Add<ChangeMaterial>(eye);
				eyes[i].ChangeMatback();
			}
			BlowfishAI puff = Add<BlowfishAI>(fish, b => { b.BlowUpDelay = 1; b.BlowUpDuration = 1; b.EyeR = eyes[0].transform; b.EyeL = eyes[1].transform; });
			// A serpent strikes at a player in reach.
			GameObject serpent = Box("Serpent", new Vector3(0, 1, 60), new Vector3(4, 2, 4), true);
			AnimControl sAnim = Add<AnimControl>(serpent, a => a.AI = serpent.transform);
			DamagePlayer bite = HurtArea(serpent, Vector3.zero, new Vector3(4, 2, 4));
			bite.Disableatstart = true;
			Add<SerpentAI>(serpent, a => { a.Enemy = serpent.transform; a.NewDamagearea = bite.transform; a.UsePS = true; });
			GameObject p3 = Player(new Vector3(1, 1, 60));
			// A fish that leaves the water dies.
			Add<WaterArea>(Box("Water", new Vector3(0, 0, 80), new Vector3(10, 4, 10), true));
			GameObject swimmer = Box("Swimmer", new Vector3(0, 0, 80), Vector3.one);
			swimmer.tag = "Enemy";
			swimmer.AddComponent<Rigidbody>().useGravity = false;
			Add<WaterEnemy>(swimmer, e => e.Enemy = swimmer.transform);
			KillEnemy life = Add<KillEnemy>(swimmer, k => { k.Damagearea = HurtArea(swimmer, Vector3.zero, Vector3.one).transform; k.Block = k.Damagearea; });

			Run(0.6f);
			Assert.True(Playing(fish, puff.Idle));
			Assert.True(Playing(serpent, sAnim.Attackanimation));
			Assert.True(ghost.transform.position.x > 1 && ghost.transform.forward.x > 0.5f);
			Assert.True(shark.transform.position.z > 11);
			Assert.True(homing.transform.position.x > 1);
			Run(1);
			Assert.Equal(3, ghost.transform.position.x, 2);
			Assert.Equal(3, homing.transform.position.x, 2);
			Assert.True(Playing(fish, puff.BlowUp));
			Run(0.5f);
			Assert.Equal("NewMat", eyes[0].renderer.material.name);
			Assert.Equal("NewMat", eyes[1].renderer.material.name);
			Assert.Equal(3, p3.GetComponent<DamageReceiver>().playerhitpoints);
			Assert.Equal(1, Clones("PS"));
			Run(1.5f);
			Assert.True(Playing(fish, puff.Idle2));
			Assert.False(bite.collider.enabled);

			// The player walks off: the ghost stays where it lost him.
			p1.transform.position = new Vector3(30, 1, 0);
			Run(0.5f);
			Assert.False(follow.Following);
			Assert.True(Playing(serpent, sAnim.Idleanimation));
			Assert.Equal(3, ghost.transform.position.x, 1);
			Run(2.5f);
			Assert.Equal("OldMat", eyes[0].renderer.material.name);
			Assert.True(Playing(fish, puff.Idle));

			Assert.Equal(1, Clones("Splash"));
			swimmer.transform.position = new Vector3(0, 10, 80);
			Run(0.2f);
			Assert.Equal(2, Clones("Splash"));
			Assert.True(Playing(swimmer, life.Deathanimation));
			Run(1);
			Assert.True(swimmer == null);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		static int Spawned(params string[] names)
		{
			int n = 0;
			foreach (string name in names) n += Clones(name);
			return n;
		}

		[Fact]
		public void Job23_SpawnersSpawnLaunchAndTheirSpawnsAreCleared()
		{
			// A nest spawns one of its four enemies while a player stays in reach, then waits.
			GameObject nest = Box("Nest", new Vector3(0, 1, 0), new Vector3(4, 2, 4), true);
			AnimControl nestAnim = Add<AnimControl>(nest, a => a.AI = nest.transform);
			Transform pos = Obj("Spawnpos", new Vector3(1, 0, 0), nest.transform).transform;
			Add<EnemySpawnAI>(nest, e => { e.Enemy = nest.transform; e.Spawnpos = pos; e.SpawnDelay = 0.5f; e.SpawnLockDelay = 1; e.IdleDelay = 0.2f; });
			Player(new Vector3(0, 1, 0));
			// A second nest, not random: its first enemy at both places, the first held at its place.
			GameObject nest2 = Box("Nest2", new Vector3(0, 1, 20), new Vector3(4, 2, 4), true);
			Transform a1 = Obj("A1", new Vector3(1, 0, 20)).transform, a2 = Obj("A2", new Vector3(-1, 0, 20)).transform;
			a2.eulerAngles = new Vector3(0, 90, 0);
			Add<EnemySpawnAI>(nest2, e => { e.Spawnpos = a1; e.Spawnpos2 = a2; e.SpawnIsRandom = false; e.SpawnMoreThanOne = true; e.ParentAtSpawn = true; e.SpawnDelay = 0.5f; e.Spawn1.name = "Bat"; });
			Player(new Vector3(0, 1, 20));
			// A spawner throws up a rock after its delay, with a puff that times out but leaves its
			// spark; the rock flies into a clearing area, and a new one comes.
			GameObject puff = Prefab("Puff");
			Add<TimedObjectDestructor>(puff, t => { t.timeOut = 0.5f; t.detachChildren = true; });
			Obj("Spark", default(Vector3), puff.transform);
			GameObject rock = Prefab("Rock", typeof(Rigidbody));
			Add<ThrowUpwards>(rock, t => { t.UpSpeed = 5; t.SideSpeed = 1; });
			rock.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			GameObject sp = Obj("Spawner", new Vector3(0, 0, 40));
			Add<Spawner>(sp, s => { s.TheObject = null; s.SpawnObject = rock; s.SpawnPS = puff; s.UsePS = true; s.SpawnPos = sp.transform; });
			Add<DeleteAllArea>(Box("Clear", new Vector3(0.5f, 1.1f, 40), new Vector3(2, 0.2f, 2), true));

			Run(0.4f);
			Assert.True(Playing(nest, nestAnim.Idleanimation));
			Assert.Equal(0, Spawned("Spawn1", "Spawn2", "Spawn3", "Spawn4"));
			Run(0.2f);
			Assert.Equal(1, Spawned("Spawn1", "Spawn2", "Spawn3", "Spawn4"));
			Assert.Equal(pos.position, Engine.Objects().Find(o => o.name.StartsWith("Spawn") && o.name.EndsWith("(Clone)")).transform.position);
			Assert.Equal(2, Clones("Bat"));
			Assert.True(Engine.Objects().Exists(o => o.name == "Bat(Clone)" && Vector3.Distance(o.transform.forward, Vector3.right) < 0.01f));
			GameObject r = GameObject.Find("Rock(Clone)");
			Assert.True(r.rigidbody.velocity.x == 1 && r.transform.position.y > 0.3f);
			Assert.Equal(1, Clones("Puff"));
			a1.position = new Vector3(5, 0, 20);
			Run(0.3f);
			Assert.True(r == null);
			Assert.Equal(new Vector3(5, 0, 20), GameObject.Find("Bat(Clone)").transform.position);
			Run(0.2f);
			Assert.Equal(0, Clones("Puff"));
			Assert.True(GameObject.Find("Spark") != null);
			Run(1.1f);
			Assert.Equal(0, Clones("Rock"));
			Run(0.5f);
			Assert.Equal(1, Clones("Rock"));
			Assert.Equal(2, Spawned("Spawn1", "Spawn2", "Spawn3", "Spawn4"));
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		/// <summary>A player's shot: a small trigger with Dangerous that removes itself.</summary>
		static Dangerous Shot(Vector3 at, System.Action<Dangerous> set)
		{
			GameObject shot = Box("Shot", at, new Vector3(0.3f, 0.3f, 0.3f), true);
			return Add<Dangerous>(shot, d => { d.ThisObject = shot.transform; set(d); });
		}

		[Fact]
		public void Job23_DestroyablesBreakOrMeltAndDependantsFollow()
		{
			// A crate broken by a shot leaves its coin; the smoke that depends on it stops and goes.
			GameObject crate = Box("Crate", new Vector3(0, 0.5f, 0), Vector3.one);
			crate.tag = "Destroyable";
			Add<Destroyable>(crate, d => { d.SpawnObjectsOnDestroy = true; d.SpawnObjects = new[] { Prefab("Coin") }; d.SpawnChanceMax = 1; });
			GameObject smoke = Obj("Smoke", new Vector3(0, 2, 0));
			ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter>();
			Add<EmitterControl>(smoke);
			Add<Dependant>(smoke, d => { d.theObject = crate.transform; d.StopEmitters = true; d.DestroyDelay = 0.5f; });
			// Ice melts under a fire shot: its melt effect and sound, then it is gone.
			GameObject ice = Box("Ice", new Vector3(10, 0.5f, 0), Vector3.one);
			Destroyable block = Add<Destroyable>(ice, d => d.Ice = true);
			ice.AddComponent<AudioSource>();
			PlaySound hiss = Add<PlaySound>(ice);
			Run(0.2f);
			Assert.True(emitter.emit);
			Shot(new Vector3(0.4f, 0.5f, 0), d => d.DestroyStuff = true);
			Shot(new Vector3(10.4f, 0.5f, 0), d => d.Fire = true);
			Run(0.2f);
			Assert.True(crate == null);
			Assert.Equal(1, Clones("PSDestroy"));
			Assert.Equal(new Vector3(0, 0.5f, 0), GameObject.Find("Coin(Clone)").transform.position);
			Assert.False(emitter.emit);
			Assert.Equal(1, Clones("PSMelt"));
			Assert.Contains(hiss.Sound, ice.audio.Played);
			// Melting ice takes no other break.
			ice.SendMessage("Destroy", 1);
			Run(0.5f);
			Assert.True(smoke == null);
			Assert.True(ice != null && !block.Broken);
			Assert.Equal(1, Clones("PSDestroy"));
			Run(1.5f);
			Assert.True(ice == null);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Rules_StompsRefusedWhileLockedOrInvincible_MegaBouncesPlain_HitPlayerShielded()
		{
			GameObject blob = Box("Blob", new Vector3(0, 0.5f, 0), Vector3.one);
			Add<BounceEnemy>(blob);
			Add<AnimControl>(blob, a => a.AI = blob.transform);
			KillEnemy part = Weakspot(blob, 3, 1.4f);
			part.AI = null;
			GameObject guard = Box("Guard", new Vector3(10, 0.5f, 0), Vector3.one);
			Add<BounceEnemy>(guard);
			Add<AnimControl>(guard, a => a.AI = guard.transform);
			KillEnemy tough = Weakspot(guard, 3, 1.4f);
			tough.InvincibleToPlayer = true;
			GameObject fire = Box("Fire", new Vector3(20, 0.5f, 0), Vector3.one, true);
			GameObject pl = Player(new Vector3(0, 5, 0)), burnt = Player(new Vector3(20.8f, 1, 0));
			Add<FireEnemy>(fire, f => f.Player = burnt.transform);
			Frames();
			System.Action<float> stomp = x =>
			{
				pl.transform.position = new Vector3(x, 5, 0);
				Frames(2);
				pl.transform.position = new Vector3(x, 2.1f, 0);
				Frames(3);
			};

			// A mega player's stomp hurts (no AI set: none told) but shows no hit bounce.
			pl.SendMessage("YouAreMega");
			stomp(0);
			Assert.Equal(2, part.Health);
			Assert.Equal(0, Clones("HitEffect"));
			Assert.DoesNotContain("Enemybounce", Got(pl));
			// Within the damage delay a second stomp is refused; an invincible enemy takes none.
			stomp(0);
			Assert.Equal(2, part.Health);
			stomp(10);
			Assert.Equal(3, tough.Health);
			// The player a fire enemy hurt is shielded for four seconds.
			burnt.transform.position = new Vector3(25, 1, 0);
			Frames(2);
			burnt.transform.position = new Vector3(20.8f, 1, 0);
			Frames(2);
			Assert.Equal(3, burnt.GetComponent<DamageReceiver>().playerhitpoints);
			Run(4);
			burnt.transform.position = new Vector3(25, 1, 0);
			Frames(2);
			burnt.transform.position = new Vector3(20.8f, 1, 0);
			Frames(2);
			Assert.Equal(2, burnt.GetComponent<DamageReceiver>().playerhitpoints);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Rules_FollowersIgnoreOthersAndPauseWhenHurt_DisabledSwimmersHoldStill()
		{
			GameObject ghost = Box("Ghost", new Vector3(0, 1, 0), new Vector3(8, 2, 8), true);
			FollowPlayer follow = Add<FollowPlayer>(ghost);
			Add<AnimControl>(ghost, a => a.AI = ghost.transform);
			GameObject crab = Box("Crab", new Vector3(2, 1, 0), Vector3.one, true);
			crab.tag = "Enemy";
			GameObject serpent = Box("Serpent", new Vector3(0, 1, 20), new Vector3(4, 2, 4), true);
			Add<AnimControl>(serpent, a => a.AI = serpent.transform);
			DamagePlayer bite = HurtArea(serpent, Vector3.zero, new Vector3(4, 2, 4));
			bite.Disableatstart = true;
			Add<SerpentAI>(serpent, a => { a.Enemy = serpent.transform; a.NewDamagearea = bite.transform; });
			serpent.SendMessage("Disable");
			GameObject p2 = Player(new Vector3(1, 1, 20));
			GameObject fish = Obj("Blowfish", new Vector3(0, 1, 40));
			BlowfishAI puff = Add<BlowfishAI>(fish, b => { b.BlowUpDelay = 0.5f; b.Enabled = false; });
			Run(1);
			Assert.False(follow.Following);
			Assert.Equal(0f, ghost.transform.position.x);
			Assert.Equal(4, p2.GetComponent<DamageReceiver>().playerhitpoints);
			Assert.True(Playing(fish, puff.Idle));

			// A player comes: followed; a hurt ghost stops (its AnimControl disables it), then goes on.
			Player(new Vector3(3, 1, 0));
			Run(0.3f);
			float x = ghost.transform.position.x;
			Assert.True(x > 0.3f);
			ghost.SendMessage("Damageanim");
			Run(0.5f);
			Assert.False(follow.Enabled || ghost.collider.enabled);
			Assert.Equal(x, ghost.transform.position.x);
			Run(0.6f);
			Assert.True(follow.Enabled && ghost.transform.position.x > x);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Rules_NoSpawnWhenDisabledOrNotAPlayer_FilledSpawnerWaits_OtherFunctionKeepsTheObject()
		{
			GameObject nest = Box("Nest", new Vector3(0, 1, 0), new Vector3(4, 2, 4), true);
			Add<EnemySpawnAI>(nest, e => { e.Spawnpos = nest.transform; e.SpawnDelay = 0.2f; });
			nest.SendMessage("Disablefunction");
			Player(new Vector3(0, 1, 0));
			GameObject nest2 = Box("Nest2", new Vector3(0, 1, 10), new Vector3(4, 2, 4), true);
			Add<EnemySpawnAI>(nest2, e => { e.Spawnpos = nest2.transform; e.SpawnDelay = 0.2f; });
			Box("Crab", new Vector3(0, 1, 10), Vector3.one, true).tag = "Enemy";
			// A spawner whose object is already placed spawns only once that object is gone.
			GameObject placed = Obj("Placed", new Vector3(0, 0, 20));
			GameObject sp = Obj("Spawner", new Vector3(0, 0, 20));
			Add<Spawner>(sp, s => { s.TheObject = placed; s.SpawnPos = sp.transform; s.SpawnObject.name = "Rock"; });
			// A crate set to pass its break on: the smoke stops, the crate stays.
			GameObject smoke = Obj("Smoke", new Vector3(0, 2, 30));
			ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter>();
			Add<EmitterControl>(smoke);
			GameObject crate = Box("Crate", new Vector3(0, 0.5f, 30), Vector3.one);
			crate.tag = "Destroyable";
			Destroyable d = Add<Destroyable>(crate, c => { c.UseOtherFunction = true; c.TheFunction = "StopEmit"; c.ObjectToSendTo = smoke.transform; });
			Shot(new Vector3(0.4f, 0.5f, 30), c => c.DestroyStuff = true);

			Run(1.5f);
			Assert.Equal(0, Spawned("Spawn1", "Spawn2", "Spawn3", "Spawn4", "Rock"));
			Assert.False(emitter.emit);
			Assert.True(crate != null && !d.Broken);
			Assert.Equal(1, Clones("PSDestroy"));
			Object.Destroy(placed);
			Run(1.1f);
			Assert.Equal(1, Clones("Rock"));
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}
	}
}
