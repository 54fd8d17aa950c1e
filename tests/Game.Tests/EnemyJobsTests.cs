using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The player script's receivers that the enemy jobs message (RunandCrouch holds them in
	/// the game): each call is written down.</summary>
	public class Heard : MonoBehaviour
	{
		public List<string> Got = new List<string>();
		public void Enemybounce() { Got.Add("Enemybounce"); }
		public void PlayHurtSound() { Got.Add("PlayHurtSound"); }
		public void PlayerIsDead() { Got.Add("PlayerIsDead"); }
		public void EarnDatHealScore() { Got.Add("EarnDatHealScore"); }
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
			pl.AddComponent<Heard>();
			GameObject feet = Box("Feet", p + new Vector3(0, -1, 0), new Vector3(0.8f, 0.3f, 0.8f), true);
			feet.transform.parent = pl.transform;
			feet.tag = "PlayerAttack";
			Add<PlayerJumpAttack>(feet, j => j.Player = pl.transform);
			return pl;
		}

		static List<string> Got(GameObject pl) { return pl.GetComponent<Heard>().Got; }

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

		[Fact]
		public void Job21_StompsTakeHealthPlayDamageResumeTheAIAndKill()
		{
			// A bouncing blob: AnimControl on the body, its head a KillEnemy part.
			GameObject blob = Box("Blob", new Vector3(0, 0.5f, 0), Vector3.one);
			BounceEnemy ai = Add<BounceEnemy>(blob, b => { b.speed = 5; b.upduration = 1; b.InAirTime = 0.5f; b.downduration = 1; });
			AnimControl anim = Add<AnimControl>(blob, a => a.AI = blob.transform);
			DamagePlayer hurt = HurtArea(blob, Vector3.zero, new Vector3(1.4f, 0.8f, 1.4f));
			GameObject block = Box("Block", new Vector3(0, 0.5f, 0), Vector3.one);
			block.transform.parent = blob.transform;
			block.AddComponent<DamagePlayer>();
			GameObject head = Box("Head", new Vector3(0, 1.1f, 0), new Vector3(1, 0.2f, 1), true);
			head.transform.parent = blob.transform;
			KillEnemy part = Add<KillEnemy>(head, k =>
			{
				k.PartofEnemy = true; k.HasToDisableAScript = true; k.Health = 2;
				k.Mainenemy = blob.transform; k.Mainenemybone = blob.transform; k.AI = blob.transform;
				k.Damagearea = hurt.transform; k.Block = block.transform;
			});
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

			Run(0.9f);
			Assert.Equal(-0.9f, left.transform.position.x, 1);
			Assert.True(circ.transform.position.z > -9.3f);
			Assert.True(phys.rigidbody.velocity.x < 0 && phys.transform.position.x < -3.5f);
			Assert.True(turn.MovingLeft && r.transform.forward.x < -0.9f);
			float bz = circ.transform.position.z;
			Run(0.5f);
			Assert.True(circ.transform.position.z < bz);
			Assert.True(phys.rigidbody.velocity.x > 0);
			Assert.True(hop.transform.position.y > 1 && hop.transform.position.x < 0);
			Assert.True(climber.FacingUp && climb.rigidbody.isKinematic);
			// The walker turns at the ledge (x -6), then at the wall (x 4.5); the turner on its timer.
			Assert.True(Engine.RunUntil(() => walk.MovingRight, 4));
			Assert.InRange(w.transform.position.x, -5.4f, -4.9f);
			Run(0.8f);
			Assert.True(climb.transform.position.y > 3);
			Assert.False(hopper.FacingForwards);
			Assert.True(Engine.RunUntil(() => hop.transform.forward.x > 0.9f, 1.2f));
			Assert.True(Engine.RunUntil(() => walk.MovingLeft, 6));
			Assert.InRange(w.transform.position.x, 2.8f, 3.2f);
			Assert.True(turn.MovingRight && r.transform.forward.x > 0.9f);
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}
	}
}
