using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
	/// <summary>Jobs 18 to 20: getting hurt, dying and coming back; Mega, Mini and helpers; score and
	/// the finish. The players come from PlayerKit, laid out along x (they walk towards +x).</summary>
	public class PlayerLifeJobsTests : SceneTest
	{
		readonly ITestOutputHelper o;
		public PlayerLifeJobsTests(ITestOutputHelper o) { this.o = o; }

		/// <summary>PlayerKit's level, and what the character prefab held besides: EnemyInteraction
		/// on the character, its feet (tagged PlayerAttack, PlayerJumpAttack) and helpers that follow
		/// (Helper). The character carries a Player of its own that grows and shrinks it
		/// (DamageReceiver.PlayerObj); it relays no counting messages, it is not the Empty root.</summary>
		static SpawnPlayer Kit(params int[] characters)
		{
			SpawnPlayer s = PlayerKit.Level(characters);
			for (int i = 1; i <= 6; i++)
			{
				GameObject root = (GameObject)typeof(SpawnPlayer).GetField("Character" + i + "prefab").GetValue(s);
				Transform body = root.transform.Find("Character");
				Add<EnemyInteraction>(body.gameObject, e => e.HitEffectPosition = body);
				GameObject feet = Obj("Feet", new Vector3(0, -0.8f, 0), body, "PlayerAttack");
				feet.AddComponent<BoxCollider>().isTrigger = true;
				feet.AddComponent<PlayerJumpAttack>().Player = body;
				Engine.Prefab(feet);
				Player top = root.GetComponent<Player>();
				Add<Player>(body.gameObject, p => { p.czg = body; p.PlayerCamera = top.PlayerCamera; });
				body.GetComponent<DamageReceiver>().PlayerObj = body;
				RunandCrouch r = body.GetComponent<RunandCrouch>();
				r.MudFish = Engine.Prefab(new GameObject("MudFish", typeof(Helper)));
				r.Monkey = Engine.Prefab(new GameObject("Monkey", typeof(Helper)));
			}
			return s;
		}

		/// <summary>A trigger box standing on the ground at x, 2 high.</summary>
		static GameObject Area(string name, float x, string tag = "Trigger", float w = 1, float y = 1)
		{
			GameObject go = Box(name, new Vector3(x, y, 0), new Vector3(w, 2, 4), true);
			go.tag = tag;
			return go;
		}

		static DamageReceiver Health(int n = 1) { return PlayerKit.Body(n).GetComponent<DamageReceiver>(); }

		/// <summary>Walks player n towards +x until the condition holds (at most the seconds given), then stops.</summary>
		static bool WalkUntil(System.Func<bool> condition, float seconds, int n = 1)
		{
			Input.SetAxis("Vertical" + n, 1);
			bool met = Engine.RunUntil(condition, seconds);
			Input.SetAxis("Vertical" + n, 0);
			NoExceptions();
			return met;
		}

		[Fact]
		public void Job18_HurtAndHealedOnTheWayTheCheckpointIsSavedAndDeathRestartsThere()
		{
			PlayerPrefs.SetInt("TotalLives", 3);
			Engine.RegisterLevel(3, "Forest", () =>
			{
				Kit(1);
				Add<DamagePlayer>(Area("Spikes", 3));
				Add<HealPlayer>(Area("Apple", 6, "HealItem"), h => h.Decentheal = true);
				Add<CheckPoint>(Area("CheckPoint", 9), c => c.CheckPointNum = 1);
				Area("Pit", 14).AddComponent<Killzone>();
			});
			Application.LoadLevel(3);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			DamageReceiver r = Health();
			// The spikes take a hit point and 500 score, with the hurt sound and the damage notice.
			Assert.True(WalkUntil(() => r.playerhitpoints == 3, 1));
			Frames();
			Assert.Equal(-500, p.Counter);
			Assert.Contains(p.audio.Played, c => c.name == "HurtSound");
			Assert.True(Drawn("Damagenotice"));
			// The apple heals one point and scores 300.
			Assert.True(WalkUntil(() => r.playerhitpoints == 4, 1));
			Frames();
			Assert.Equal(-200, p.Counter);
			Assert.True(Drawn("x3"));
			Assert.True(WalkUntil(() => PlayerPrefs.GetInt("HasReachedCheckPoint") == 1, 1));
			Assert.NotNull(GameObject.Find("EnterEffect(Clone)"));
			// The pit kills; the player's body is dead and the death screen offers the checkpoint.
			Assert.True(WalkUntil(() => p.Dead, 1));
			Frames(2);
			Assert.Equal("DeadPlayer", p.tag);
			Assert.True(r.isDead);
			Assert.True(Drawn("The heroes are dead..."));
			Click("Restart from checkpoint");
			Assert.Equal("Forest", Engine.LoadedLevels.Last().Value);
			Frames(2);
			Assert.Equal(9f, PlayerKit.Body().transform.position.x, 1);
			Assert.Equal(4, Health().playerhitpoints);
			NoErrors();
		}

		static void NoErrors()
		{
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		void Dump()
		{
			foreach (var m in Debug.Messages) o.WriteLine(m);
		}
	}
}
