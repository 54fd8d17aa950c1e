/*
 * Tests health, death and revival, the Mini and Mega power-ups, helpers, score items and level
 * finishes on characters spawned from PlayerKit's level. Kit adds to all six character prefabs
 * before any spawn, so every spawned body carries EnemyInteraction, an attacking feet trigger, its
 * own Player and the helper prefabs. Scene pieces are trigger boxes made by Area. Players move
 * only through WalkUntil, which holds player n's Vertical axis until a condition holds or time
 * runs out. Assertions read the body's DamageReceiver, its Counter score, PlayerPrefs keys, drawn
 * GUI and loaded levels. NoErrors fails the test on any log message that starts with "Error".
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 18 to 20: getting hurt, dying and coming back; Mega, Mini and helpers; score and
	/// the finish. The players come from PlayerKit, laid out along x (they walk towards +x).</summary>
	public class PlayerLifeJobsTests : SceneTest
	{
		/// <summary>PlayerKit's level, and what the character prefab held besides: EnemyInteraction
		/// on the character, its feet (tagged PlayerAttack, PlayerJumpAttack) and helpers that follow
		/// (Helper). The character carries a Player of its own that grows and shrinks it
		/// (DamageReceiver.PlayerObj); it relays no counting messages, it is not the Empty root.</summary>
		static SpawnPlayer Kit(params int[] characters)
		{
			// Spawning waits for a later frame, so the prefabs built here can still be changed
			// before any copy is made.
			SpawnPlayer s = PlayerKit.Level(characters);
			for (int i = 1; i <= 6; i++)
			{
				// Reads Character1prefab to Character6prefab through reflection, so every
				// selectable character gets the same additions.
				GameObject root = (GameObject)typeof(SpawnPlayer).GetField("Character" + i + "prefab").GetValue(s);
				Transform body = root.transform.Find("Character");
				Add<EnemyInteraction>(body.gameObject, e => e.HitEffectPosition = body);
				// Feet sit 0.8 below the body's centre and are tagged PlayerAttack. The stomp test
				// relies on them to hit enemies from above.
				GameObject feet = Obj("Feet", new Vector3(0, -0.8f, 0), body, "PlayerAttack");
				BoxCollider c = feet.AddComponent<BoxCollider>();
				c.isTrigger = true;
				c.size = new Vector3(0.8f, 0.3f, 0.8f);
				feet.AddComponent<PlayerJumpAttack>().Player = body;
				Engine.Prefab(feet);
				Player top = root.GetComponent<Player>();
				// The body gets its own Player that shares the root's camera.
				Add<Player>(body.gameObject, p => { p.czg = body; p.PlayerCamera = top.PlayerCamera; });
				// Points PlayerObj at the body instead of the root, so Mini and Mega scale the
				// body whose localScale the tests read.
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
			// The box is centred at y 1 with height 2, so it spans 0 to 2 above a ground whose top
			// is at y 0. Its depth of 4 covers the whole walking line.
			GameObject go = Box(name, new Vector3(x, y, 0), new Vector3(w, 2, 4), true);
			go.tag = tag;
			return go;
		}

		static DamageReceiver Health(int n = 1) { return PlayerKit.Body(n).GetComponent<DamageReceiver>(); }

		/// <summary>Walks player n towards +x until the condition holds (at most the seconds given), then stops.</summary>
		static bool WalkUntil(System.Func<bool> condition, float seconds, int n = 1)
		{
			// The axis name carries the player number, such as Vertical1 or Vertical2. It is set
			// back to 0 even on timeout, so later steps do not keep walking.
			Input.SetAxis("Vertical" + n, 1);
			bool met = Engine.RunUntil(condition, seconds);
			Input.SetAxis("Vertical" + n, 0);
			NoExceptions();
			// Returns whether the condition was met, so Assert.True fails on a timeout.
			return met;
		}

		[Fact]
		public void Job18_HurtAndHealedOnTheWayTheCheckpointIsSavedAndDeathRestartsThere()
		{
			PlayerPrefs.SetInt("TotalLives", 3);
			// Level 3, "Forest", is built on load with spikes at x 3, an apple at x 6, a
			// checkpoint at x 9 and a pit at x 14.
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
			// -500 + 300 = -200.
			Assert.Equal(-200, p.Counter);
			Assert.True(Drawn("x3"));
			// Reaching the checkpoint stores HasReachedCheckPoint = 1 and spawns EnterEffect.
			Assert.True(WalkUntil(() => PlayerPrefs.GetInt("HasReachedCheckPoint") == 1, 1));
			Assert.NotNull(GameObject.Find("EnterEffect(Clone)"));
			// The pit kills; the player's body is dead and the death screen offers the checkpoint.
			Assert.True(WalkUntil(() => p.Dead, 1));
			Frames(2);
			Assert.Equal("DeadPlayer", p.tag);
			Assert.True(r.isDead);
			Assert.True(Drawn("The heroes are dead..."));
			// Restart from checkpoint reloads Forest and costs a life (3 to 2). The new body
			// spawns at the checkpoint's x of 9 with full health of 4.
			Click("Restart from checkpoint");
			Assert.Equal("Forest", Engine.LoadedLevels.Last().Value);
			Assert.Equal(2, PlayerPrefs.GetInt("TotalLives"));
			Frames(2);
			Assert.Equal(9f, PlayerKit.Body().transform.position.x, 1);
			Assert.Equal(4, Health().playerhitpoints);
			// Each way back from the death screen costs a life.
			foreach (string button in new[] { "Restart Level", "Back to Map" })
			{
				Run(1);
				RunandCrouch again = PlayerKit.Body();
				Assert.True(WalkUntil(() => again.Dead, 2));
				Frames(2);
				// Lives are read just before the click, so each button is checked for costing
				// exactly one.
				int lives = PlayerPrefs.GetInt("TotalLives");
				Click(button);
				Assert.Equal(lives - 1, PlayerPrefs.GetInt("TotalLives"));
				Frames(2);
			}
			NoErrors();
		}

		[Fact]
		public void Job18_FireHurtsOnceInFourSecondsADrainAndAFallingRockHurtLavaKills()
		{
			Kit(1);
			// The fire sits at x 0, where the player spawns, so it hurts from the first frame.
			GameObject fire = Area("Fire", 0, "Fire");
			Add<Dangerous>(fire, d => d.ThisObject = fire.transform);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			DamageReceiver r = Health();
			// Fire hurts on every step, but a hit shields for four seconds; the score drains on.
			Frames();
			// The first hit takes 4 to 3. At 3.8 seconds the shield still holds; at 4.1 seconds
			// the second hit lands.
			Assert.Equal(3, r.playerhitpoints);
			Run(3.8f);
			Assert.Equal(3, r.playerhitpoints);
			// The score keeps dropping for as long as the player stands in the fire, passing
			// -50000 within these seconds.
			Assert.True(p.Counter < -500 * 100);
			Run(0.3f);
			Assert.Equal(2, r.playerhitpoints);
			Assert.True(WalkUntil(() => p.transform.position.x > 3, 1));
			// Waits out the four-second shield so the rock's hit can land.
			Run(4);
			float x = p.transform.position.x;
			// A rock dropped on the head hurts and breaks.
			GameObject rock = Box("Rock", new Vector3(x, 2.4f, 0), Vector3.one, true);
			rock.AddComponent<Rigidbody>();
			Add<FallingObject>(rock, f => f.Dangerous = true);
			Frames(3);
			Assert.Equal(1, r.playerhitpoints);
			Assert.True(rock == null);
			// A drain zone (pointed at the player, as a level with a placed player held it) takes a
			// point a second, shield allowing, and greys the screen while inside.
			Run(4);
			// The drain is pointed at the player by hand. After half a second the grey texture is
			// drawn but no point is gone yet; the last point goes within the next second.
			Add<LifeDrain>(Area("Swamp", x), d => d.Player = p.transform);
			Run(0.5f);
			Assert.True(Drawn("DrainTexture"));
			Assert.Equal(1, r.playerhitpoints);
			Assert.True(Engine.RunUntil(() => r.playerhitpoints == 0, 1));
			Frames();
			Assert.True(p.Dead);
			NoErrors();
		}

		[Fact]
		public void Job18_ADeadPlayerRevivesAtTheLivingOneForALife_WithNoLivesLeftItStaysDead()
		{
			// Player 1's lives are kept under TotalLives and player 2's under TotalLives2.
			PlayerPrefs.SetInt("TotalLives", 1);
			PlayerPrefs.SetInt("TotalLives2", 4);
			Kit(1, 3);
			Frames(2);
			RunandCrouch p1 = PlayerKit.Body(1), p2 = PlayerKit.Body(2);
			// Player 2 walks away for a second, so the lava placed at x 0 kills only player 1.
			Input.SetAxis("Vertical2", 1);
			Run(1);
			Input.SetAxis("Vertical2", 0);
			Add<Dangerous>(Area("Lava", 0), d => d.InstantKillToPlayers = true);
			Run(0.5f);
			Assert.True(p1.Dead);
			Assert.False(p2.Dead);
			// The skill press revives the dead player within about 2.1 seconds. It puts him at
			// player 2's position with 4 hit points and takes the life from player 1's count only.
			Input.SetButton("Character Skill1", true);
			Frames();
			Input.SetButton("Character Skill1", false);
			Run(2.1f);
			Assert.False(p1.Dead);
			Assert.Equal("Player", p1.tag);
			Assert.Equal(p2.transform.position, p1.transform.position);
			Assert.Equal(4, Health(1).playerhitpoints);
			Assert.Equal(0, PlayerPrefs.GetInt("TotalLives"));
			Assert.Equal(4, PlayerPrefs.GetInt("TotalLives2"));
			// Back into the lava with no lives left: the skill button no longer revives.
			Input.SetAxis("Vertical1", -1);
			Assert.True(Engine.RunUntil(() => p1.Dead, 2));
			Input.SetButton("Character Skill1", true);
			Run(2.5f);
			Assert.True(p1.Dead);
			Assert.Equal(0, PlayerPrefs.GetInt("TotalLives"));
			NoErrors();
		}

		[Fact]
		public void Job18_StompingAnEnemyBouncesThePlayerThroughItsFeetAndScores()
		{
			Kit(1);
			GameObject crab = Area("Crab", 3, "Enemy");
			Add<KillEnemy>(crab, k => k.Block = k.Damagearea = crab.transform);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			// A stomp scores 300.
			Assert.True(WalkUntil(() => p.Counter == 300, 1));
			Frames(2);
			// The stomp throws the player upward at more than 5, and the crab is gone within 1.5
			// seconds.
			Assert.True(p.GetComponent<CharacterController>().velocity.y > 5);
			Assert.NotNull(GameObject.Find("HitEffect(Clone)"));
			Run(1.5f);
			Assert.True(crab == null);
			NoErrors();
		}

		[Fact]
		public void Job18_TheOldPlayerTwoHealthLosesAPointAHitWhateverTheDamageAndDiesAtZero()
		{
			// A standalone Player2 box with DamageReceiver2, outside the Kit characters.
			GameObject p2 = Box("Player2", new Vector3(0, 1, 0), new Vector3(1, 2, 1));
			p2.tag = "Player";
			p2.AddComponent<Rigidbody>().isKinematic = true;
			DamageReceiver2 d = Add<DamageReceiver2>(p2);
			Add<HealPlayer>(Area("Potion", 0, "HealItem"), h => h.Maxheal = true);
			Frames(2);
			Assert.Equal(3, d.playerhitpoints);
			Assert.True(Drawn("Player 2 Health"));
			// Three spikes in one place hit three times, so 3 falls to 0 and the player dies.
			for (int i = 0; i < 3; i++) Add<DamagePlayer>(Area("Spikes" + i, 0));
			Frames(2);
			Assert.Equal(0, d.playerhitpoints);
			Assert.True(d.isDead);
			Assert.True(Logged("You are dead!"));
			NoErrors();
		}

		[Fact]
		public void Job19_MiniShrinksAndMegaGrowsForTheirTime_MegaCrushesAndShields_TheHelperFollows()
		{
			// A helper slot value of 1 gives player 1 the MudFish; the next test shows that 3
			// gives the Monkey.
			PlayerPrefs.SetInt("HasHelper1", 1);
			Kit(1);
			Add<HealPlayer>(Area("MiniMushroom", 0, "HealItem"), h => h.Mini = true);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			DamageReceiver r = Health();
			GameObject fish = GameObject.Find("MudFish(Clone)");
			// The mushroom lies where the player spawns. Within 1.1 seconds Mini applies: scale
			// 0.1 and walking speed 5 instead of 7.
			Run(1.1f);
			Assert.True(r.Mini);
			Assert.Equal(0.1f, p.transform.localScale.x, 3);
			Assert.Equal(5f, p.walkSpeed);
			// The helper keeps up with its player.
			Assert.True(WalkUntil(() => p.transform.position.x > 20, 6));
			Run(2);
			// After walking past x 20, the helper stays within 0.5 of its player's HelperPos.
			Assert.True(Vector3.Distance(fish.transform.position, PlayerKit.Part(p, "HelperPos").position) < 0.5f);
			Assert.True(Drawn("HelperMudFish"));
			// Mini has run out 34 seconds later, and scale and speed are back to 1 and 7.
			Run(34);
			Assert.False(r.Mini);
			Assert.Equal(1f, p.transform.localScale.x, 3);
			Assert.Equal(7f, p.walkSpeed);

			float x = p.transform.position.x;
			// The crab is 10 ahead and the crate 10 behind, with the Mega mushroom under the
			// player.
			GameObject crab = Area("Crab", x + 10, "Enemy");
			Add<KillEnemy>(crab, k => k.Block = k.Damagearea = crab.transform);
			GameObject crate = Area("Crate", x - 10, "Destroyable");
			Add<Destroyable>(crate);
			Add<HealPlayer>(Area("MegaMushroom", x, "HealItem"), h => h.Mega = true);
			Run(1.1f);
			Assert.True(r.Mega && r.Invincible);
			// Mega scales to 15 and raises walking speed to 17. Within 1.5 seconds the enlarged
			// player has destroyed both objects, and the score is 1200.
			Assert.Equal(15f, p.transform.localScale.x, 3);
			Assert.Equal(17f, p.walkSpeed);
			Run(1.5f);
			Assert.True(crab == null && crate == null);
			Assert.Equal(1200, p.Counter);
			// Spikes while Mega: the score is lost, the hit point is not.
			Add<DamagePlayer>(Area("Spikes", x));
			Run(0.5f);
			// 1200 - 500 = 700, while hit points stay at 4 because Mega shields.
			Assert.Equal(700, p.Counter);
			Assert.Equal(4, r.playerhitpoints);
			Run(15);
			Assert.False(r.Mega || r.Invincible);
			Assert.Equal(1f, p.transform.localScale.x, 3);
			Assert.Equal(7f, p.walkSpeed);
			// When Mega ends, the PlayerArea crush trigger is switched off again.
			Assert.False(PlayerKit.Part(p, "PlayerArea").collider.enabled);
			NoErrors();
		}

		[Fact]
		public void Job19_EachPlayerGetsTheHelperOfItsOwnSlot_NoneForZero_TheCrushAreaWaitsForMega()
		{
			// Player 2's slot value of 3 gives the Monkey. Player 1 has no HasHelper1 key, so no
			// MudFish is spawned.
			PlayerPrefs.SetInt("HasHelper2", 3);
			Kit(2, 5);
			GameObject crab = Area("Crab", 1, "Enemy");
			Add<KillEnemy>(crab, k => k.Block = k.Damagearea = crab.transform);
			Frames(2);
			RunandCrouch p1 = PlayerKit.Body(1), p2 = PlayerKit.Body(2);
			Run(1);
			Assert.NotNull(GameObject.Find("Monkey(Clone)"));
			Assert.Null(GameObject.Find("MudFish(Clone)"));
			// The monkey doubles its player's climbing speeds and shows in its player's box.
			Assert.Equal(6f, p2.wallclimbSpeed);
			Assert.Equal(-6f, p2.roofclimbSpeed2);
			Assert.Equal(3f, p1.wallclimbSpeed);
			Assert.Contains(GUI.Controls, c => c.Text == "HelperMonkey" && c.Owner == p2);
			Assert.DoesNotContain(GUI.Controls, c => c.Text.StartsWith("HelperM") && c.Owner == p1);
			// Normal-sized players touching an enemy crush nothing.
			Assert.True(crab != null);
			Assert.Equal(0, p1.Counter + p2.Counter);
			NoErrors();
		}

		/// <summary>A pickup prefab: a trigger with the script.</summary>
		static GameObject Pickup<T>(string name, System.Action<T> set = null) where T : MonoBehaviour
		{
			// An Area at x 0 turned into a prefab, with the script's fields set by the optional
			// callback.
			GameObject go = Engine.Prefab(Area(name, 0));
			Add(go, set);
			return go;
		}

		/// <summary>The finish line at x, its podium spot two further on, fireworks and the win camera.</summary>
		static Finishline Finish(float x, int level)
		{
			GameObject f = Area("Finishline", x);
			f.AddComponent<AudioSource>();
			GameObject cam = Obj("WinCam", new Vector3(x, 5, -20));
			cam.AddComponent<Camera>().enabled = false;
			Add<Camcontrol>(cam);
			return Add<Finishline>(f, l =>
			{
				// The slots are cleared so that a non-null Player1 or Player2 signals that
				// player's arrival.
				l.Player1 = l.Player2 = l.Player3 = l.Player4 = null;
				l.LevelNumber = level;
				l.WinCam = cam.transform;
				l.Fwloop = l.Fw1 = l.Fw2 = l.Fw3 = Obj("Fireworks", new Vector3(x, 10, 5)).transform;
				// Podium spots lie 2 and 4 beyond the finish line, at the same height as the
				// players.
				l.Player1Pos = Obj("Podium1", new Vector3(x + 2, 1, 0)).transform;
				l.Player2Pos = Obj("Podium2", new Vector3(x + 4, 1, 0)).transform;
			});
		}

		[Fact]
		public void Job20_CubesSpheresAndAClassafeScore_TheFinishBanksTheCubesUnlocksTheNextLevelAndLoadsTheMap()
		{
			// Starting totals: LevelsUnlocked 2, TotalScoreCubeCount 50, TotalScore 1000.
			PlayerPrefs.SetInt("LevelsUnlocked", 2);
			PlayerPrefs.SetInt("TotalScoreCubeCount", 50);
			PlayerPrefs.SetInt("TotalScore", 1000);
			Kit(1);
			Add<ScoreCube>(Area("Cube", 2, w: 0.5f));
			Add<ScoreCube>(Area("BigCube", 3.5f, w: 0.5f), c => { c.Small = false; c.Big = true; });
			Add<GoldenSphere>(Area("Sphere", 5, w: 0.5f), g => g.SphereName = "ForestSphere1");
			// A Classafé: touching it hits it; it drops ten cubes and a golden sphere a few steps on.
			GameObject cafe = Area("Classafe", 9, "Enemy");
			GameObject cube = Pickup<ScoreCube>("Scorecube");
			Classafé cf = Add<Classafé>(cafe, c =>
			{
				c.Golden = true;
				c.SphereName = "ForestSphere2";
				c.Joint1 = cafe.transform;
				c.SpawnPos = Obj("SpawnPos", new Vector3(12, 1, 0), cafe.transform).transform;
				c.SpawnPrefab = c.SpawnPrefab2 = c.SpawnPrefab3 = cube;
				c.SpawnPrefab4 = Pickup<GoldenSphere>("GoldenSphere");
				c.MoneyFountain.AddComponent<ParticleEmitter>();
				c.MoneyFountain.AddComponent<EmitterControl>();
			});
			Add<TriggerFunction>(cafe, t => { t.TheFunction = cafe.transform; t.FunctionName = "Hit"; });
			Finishline finish = Finish(20, 2);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			// The cube, the big cube and the sphere together bring the score to 1400 and
			// ScoreCubeCount to 4.
			Assert.True(WalkUntil(() => p.Counter == 1400, 2));
			Frames();
			Assert.Equal(4, PlayerPrefs.GetInt("ScoreCubeCount"));
			Assert.True(PlayerPrefs.HasKey("ForestSphere1"));
			Assert.True(Drawn("Scorecubes: 4"));
			Assert.True(WalkUntil(() => !cf.Enabled, 2));
			Run(9);
			Assert.True(cafe == null);
			// Nine seconds after the hit the Classafé is gone, leaving eleven pickups.
			Assert.Equal(11, GameObject.FindObjectsOfType(typeof(ScoreCube)).Length + GameObject.FindObjectsOfType(typeof(GoldenSphere)).Length);
			// Collecting the drops adds 2000 to the score (3400), adds 10 cubes (14), and stores
			// ForestSphere2.
			Assert.True(WalkUntil(() => p.Counter == 3400, 2));
			Frames();
			Assert.Equal(14, PlayerPrefs.GetInt("ScoreCubeCount"));
			Assert.True(PlayerPrefs.HasKey("ForestSphere2"));

			// The finish: the player stops, is led to the podium; after the fireworks the cubes are
			// banked and the next level is open; the score counts up; a key press loads the map.
			Assert.True(WalkUntil(() => finish.Player1 != null, 2));
			Run(1);
			Assert.False(p.GetComponent<CharacterMotor>().canControl);
			Assert.True(Engine.RunUntil(() => finish.FinishAble, 13));
			// Finishing level 2 raises LevelsUnlocked to 3. The run's 14 cubes are banked: 50 + 14
			// = 64. The player stands on Podium1 at (22, 1, 0), which is x 20 + 2.
			Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
			Assert.Equal(64, PlayerPrefs.GetInt("TotalScoreCubeCount"));
			Assert.Equal(new Vector3(22, 1, 0), p.transform.position);
			Assert.True(Engine.RunUntil(() => Drawn("Press any Button to continue"), 5));
			Assert.True(Drawn("Score: 3400"));
			// The key is taken a second after the prompt shows.
			Input.SetKey("space", true);
			Assert.True(Engine.RunUntil(() => Engine.LoadedLevels.Count > 0, 1.5f));
			Assert.Equal("Map", Engine.LoadedLevels[0].Value);
			// The run's score is banked once.
			Assert.Equal(4400, PlayerPrefs.GetInt("TotalScore"));
			NoErrors();
		}

		[Fact]
		public void Job20_TheFinishWaitsForEveryPlayer_ASecretFinishWritesItsKeyAndUnlocksNothing_TheLeaderIsCrowned()
		{
			PlayerPrefs.SetInt("LevelsUnlocked", 2);
			Kit(1, 2);
			Add<ScoreCube>(Area("Cube", 2, w: 0.5f));
			Finishline finish = Finish(6, 2);
			finish.SecretFinish = true;
			finish.SecretLevelName = "Secret Cave";
			Frames(2);
			// Five seconds after player 1 arrives there are still no looping fireworks. They start
			// only once player 2 is in as well.
			Assert.True(WalkUntil(() => finish.Player1 != null, 2, 1));
			Run(5);
			Assert.Null(GameObject.Find("FireworksLoop(Clone)"));
			Assert.True(WalkUntil(() => finish.Player2 != null, 2, 2));
			Frames(2);
			Assert.NotNull(GameObject.Find("FireworksLoop(Clone)"));
			Assert.True(Engine.RunUntil(() => Drawn("Press any Button to continue"), 16));
			// A secret finish writes its level name as a key and leaves LevelsUnlocked at 2.
			Assert.True(PlayerPrefs.HasKey("Secret Cave"));
			Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
			// Player 1 took the cube: 100 against 0, the crown over the left half.
			Assert.True(Drawn("Score: 100") && Drawn("Score: 0"));
			// The crown is drawn at x 350.
			Assert.Contains(GUI.Controls, c => c.Text == "CrownTex" && c.Rect.x == 350);
			NoErrors();
		}

		[Fact]
		public void Job20_TheHundredthCubeIsBankedAndGivesEveryPlayerALife_ASphereTakenBeforeShowsItsReplacement()
		{
			// Starts one cube short of 100, with 10 banked and lives of 2 and 5. The ForestSphere1
			// key already exists, marking that sphere as taken before.
			PlayerPrefs.SetInt("ScoreCubeCount", 99);
			PlayerPrefs.SetInt("TotalScoreCubeCount", 10);
			PlayerPrefs.SetInt("TotalLives", 2);
			PlayerPrefs.SetInt("TotalLives2", 5);
			PlayerPrefs.SetString("ForestSphere1", "");
			Kit(1, 4);
			Add<ScoreCube>(Area("Cube", 2, w: 0.5f));
			Add<GoldenSphere>(Area("Sphere", 8), g => g.SphereName = "ForestSphere1");
			Frames(2);
			// A sphere already taken is removed at start and shows its Replacement instead.
			Assert.Null(GameObject.Find("Sphere"));
			Assert.NotNull(GameObject.Find("Replacement(Clone)"));
			Run(0.6f);
			Assert.True(WalkUntil(() => PlayerKit.Body().Counter == 100, 1));
			Frames(2);
			// The hundredth cube banks all 100 (10 + 100 = 110), resets the count to 0, and gives
			// each player a life: 2 to 3 and 5 to 6.
			Assert.Equal(0, PlayerPrefs.GetInt("ScoreCubeCount"));
			Assert.Equal(110, PlayerPrefs.GetInt("TotalScoreCubeCount"));
			Assert.Equal(3, PlayerPrefs.GetInt("TotalLives"));
			Assert.Equal(6, PlayerPrefs.GetInt("TotalLives2"));
			NoErrors();
		}

		[Fact]
		public void Job20_ABossSphereTakenByAnInvisiblePlayerHaltsHimAndLoadsTheMap()
		{
			Kit(4);
			GameObject cam = Obj("BossSphereCam");
			cam.AddComponent<Camera>();
			Add<Camcontrol>(cam, k => k.Posdown = k.Originpos = k.Posup = cam.transform);
			Obj("BossSpherePos", new Vector3(3, 1, 0));
			GameObject sphere = Area("Sphere", 3);
			sphere.AddComponent<AudioSource>();
			Add<GoldenSphere>(sphere, g =>
			{
				g.SphereName = "BossSphere1"; g.BossSphere = true; g.BossSpherePosName = "BossSpherePos"; g.BossSphereCam = cam.transform;
				g.Player1Pos = g.CamPosOrigin = g.CamPosBack = g.CamPosR = g.CamPosL = Obj("Stage", new Vector3(0, 1, 5)).transform;
			});
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			// Character 4's skill makes the player invisible, as shown by the InvisiblePlayer tag.
			Input.SetButton("Character Skill1", true);
			Frames(2);
			Input.SetButton("Character Skill1", false);
			Assert.Equal("InvisiblePlayer", p.tag);
			Assert.True(WalkUntil(() => sphere.GetComponent<GoldenSphere>().PickedUp, 2));
			Frames();
			// Picking up the boss sphere removes control and switches off the player's own camera.
			// The map loads within 14.5 seconds.
			Assert.False(p.GetComponent<CharacterMotor>().canControl || p.ThisPlayersCamera.camera.enabled);
			Run(14.5f);
			Assert.Equal("Map", Engine.LoadedLevels.Last().Value);
			NoErrors();
		}

		[Fact]
		public void Job20_AnInvisiblePlayerWhoFinishesWinsAndHisScoreIsBanked()
		{
			PlayerPrefs.SetInt("TotalScore", 1000);
			Kit(4);
			Add<ScoreCube>(Area("Cube", 2, w: 0.5f));
			Finishline finish = Finish(6, 2);
			// Runs two seconds first so the player is spawned before Body is read.
			Run(2);
			RunandCrouch p = PlayerKit.Body();
			Input.SetButton("Character Skill1", true);
			Frames(2);
			Input.SetButton("Character Skill1", false);
			Assert.True(WalkUntil(() => finish.Player1 != null, 2));
			Assert.Equal("InvisiblePlayer", p.tag);
			Assert.True(Engine.RunUntil(() => GameObject.Find("FireworksLoop(Clone)") != null, 1));
			Frames();
			// Win banks his run's score and turns him to the camera.
			Assert.Equal(1100, PlayerPrefs.GetInt("TotalScore"));
			Assert.Equal(180f, p.transform.eulerAngles.y, 1);
			NoErrors();
		}

		[Fact]
		public void Job20_TheBonusTimerEndsTheRound_TheCubesAreBankedOnceThePlayersWinAndTheMapLoads()
		{
			PlayerPrefs.SetInt("TotalScoreCubeCount", 20);
			Kit(1);
			GameObject timer = Obj("BonusTimer");
			// A 3-second bonus round; the Huge cube is worth 1000 points.
			BonusLevelTimer t = Add<BonusLevelTimer>(timer, b => b.timer = 3);
			Add<ScoreCube>(Area("Cube", 2, w: 0.5f), c => { c.Small = false; c.Huge = true; });
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			Assert.True(WalkUntil(() => p.Counter == 1000, 1));
			// The label shows the timer's current value.
			Assert.True(Drawn("Time left: " + t.timer));
			// Only the Huge cube was taken, so banking it adds 7 to the total (20 to 27).
			Assert.True(Engine.RunUntil(() => PlayerPrefs.GetInt("TotalScoreCubeCount") == 27, 3));
			Frames();
			// When the round ends the player loses control and plays WinAnimation, and the score
			// is not drawn.
			Assert.False(p.GetComponent<CharacterMotor>().canControl);
			Assert.True(p.animation.IsPlaying("WinAnimation"));
			Assert.False(Drawn("Score: 1000"));
			// The map loads between 9.5 and 10.1 seconds later, and the total is still 27, so the
			// cubes are banked only once.
			Run(9.5f);
			Assert.Empty(Engine.LoadedLevels);
			Run(0.6f);
			Assert.Equal("Map", Engine.LoadedLevels[0].Value);
			Assert.Equal(27, PlayerPrefs.GetInt("TotalScoreCubeCount"));
			NoErrors();
		}

		[Fact]
		public void Job20_TheTutorialFinishOpensTheNextTutorialAndLoadsTheDojo_AReplayOpensNothing()
		{
			// Runs once with one tutorial done and once with three, each time from an empty
			// PlayerPrefs.
			foreach (int done in new[] { 1, 3 })
			{
				Engine.Reset();
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("TutLevelsUnlocked", done);
				Kit(3);
				GameObject f = Area("Finish", 4);
				f.AddComponent<AudioSource>();
				GameObject cam = Obj("WinCam");
				cam.AddComponent<Camera>().enabled = false;
				Add<Camcontrol>(cam);
				FinishlineTutorial ft = Add<FinishlineTutorial>(f, l =>
				{
					l.TutLevelNumber = 1;
					l.Enabled = true;
					l.NumberofPlayers = 1;
					l.WinCam = cam.transform;
					l.Fwloop = l.Fw1 = l.Fw2 = l.Fw3 = cam.transform;
				});
				Frames(2);
				RunandCrouch p = PlayerKit.Body();
				Assert.True(WalkUntil(() => ft.Playersentered == 1, 2));
				// Stepping out and back in counts the player once.
				p.transform.position += Vector3.left * 3;
				Frames(2);
				p.transform.position += Vector3.right * 3;
				Frames();
				Assert.Equal(1, ft.Playersentered);
				Assert.True(cam.camera.enabled);
				Assert.False(p.ThisPlayersCamera.camera.enabled);
				Assert.True(Engine.RunUntil(() => Engine.LoadedLevels.Count > 0, 15));
				Assert.Equal("Dojo", Engine.LoadedLevels[0].Value);
				// Finishing tutorial 1 raises TutLevelsUnlocked from 1 to 2. A replay at 3 leaves
				// it at 3.
				Assert.Equal(done == 1 ? 2 : 3, PlayerPrefs.GetInt("TutLevelsUnlocked"));
				NoErrors();
			}
		}

		[Fact]
		public void Job20_TheScoreCountersCountTheirMessagesAndScoreItemsAndShowTheCount()
		{
			GameObject board = Obj("Board");
			Add<Score>(board);
			GameObject collector = Box("Collector", Vector3.zero, Vector3.one);
			collector.AddComponent<Rigidbody>().useGravity = false;
			Add<Score2>(collector);
			Frames();
			// Score2.Counter is static and may carry a value from earlier tests, so only the
			// increase is checked.
			int before = Score2.Counter;
			// ScoreAdd3 followed by ScoreRemove leaves the board at 500.
			board.SendMessage("ScoreAdd3");
			board.SendMessage("ScoreRemove");
			// A Scoreitem resting on the collector and an untagged rock under it together raise
			// Score2.Counter by exactly 10.
			Box("Item", new Vector3(0, 0.5f, 0), Vector3.one).tag = "Scoreitem";
			Box("Rock", new Vector3(0, -0.5f, 0), Vector3.one);
			Frames();
			Assert.True(Drawn("Score: 500"));
			Assert.Equal(before + 10, Score2.Counter);
			Assert.True(Drawn("Score: " + (before + 10)));
		}

		[Fact]
		public void Job20_TheArtifactStopsThePlayersTurnsTheirCamerasOffAndStartsTheCutscene()
		{
			Kit(1);
			Obj("RevealCutsceneShade", new Vector3(10, 3, 0));
			GameObject scene = Obj("WizardDefeatedCutscene");
			scene.AddComponent<AudioSource>();
			GameObject cam1 = Obj("Cam1");
			cam1.AddComponent<Camera>().enabled = false;
			Add<Camcontrol>(cam1);
			Add<WizardDefeatedCutscene>(scene, w => { w.Cam1 = cam1.transform; w.Speech = "The artifact!"; });
			Add<ArtifactPickup>(Area("Artifact", 3));
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			Run(0.5f);
			// The player's camera is still on before the artifact at x 3 is reached.
			Assert.True(p.ThisPlayersCamera.camera.enabled);
			// Touching the artifact switches Cam1 on, stops the player's control and turns the
			// player's camera off. The speech is drawn a frame later.
			Assert.True(WalkUntil(() => cam1.camera.enabled, 1));
			Assert.False(p.GetComponent<CharacterMotor>().canControl);
			Assert.False(p.ThisPlayersCamera.camera.enabled);
			Frames();
			Assert.True(Drawn("The artifact!"));
			NoErrors();
		}

		static void NoErrors()
		{
			// Any log message that starts with "Error" fails the test.
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}
	}
}
