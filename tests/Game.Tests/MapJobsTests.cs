/*
 * Scene tests for the map, world map, shop and town exits. Each test seeds PlayerPrefs, builds a
 * scene from Obj, Add and Box, and drives it with keys, clicks and frame runs. It then checks the
 * drawn labels, the saved prefs and which levels were loaded. Map and ShopScene build the two
 * larger scenes, and Key, At and Pref keep the test bodies short. Prefs must be set before Map or
 * ShopScene, because the scene reads them when it starts. After Engine.Reset a new run sees only
 * what was saved.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MapJobsTests : SceneTest
	{
		/// <summary>The map scene: one object with MapController, MapControllerSpheres and WorldMap,
		/// two cameras with Camcontrol, a marker for every Position field.</summary>
		static MapController Map(int level = 0, int unlocked = 0)
		{
			// The first-load flag keeps WorldMap on the map; without it WorldMap loads Town
			// instead, as Job11 shows.
			PlayerPrefs.SetInt("FirstTimeLoadingMap", 1);
			PlayerPrefs.SetInt("CurrentLevel", level);
			PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
			GameObject cam = Obj("Main Camera"), cam2 = Obj("World Camera");
			cam.AddComponent<Camera>(); cam2.AddComponent<Camera>();
			Add<Camcontrol>(cam); Add<Camcontrol>(cam2);
			GameObject go = Obj("Map");
			go.AddComponent<NetworkView>();
			go.AddComponent<AudioSource>();
			MapController map = Add<MapController>(go, m => { m.TheCam = cam.transform; m.TheCam2 = cam2.transform; });
			int i = 0;
			// Every public Transform field still null after Add gets its own marker, spaced one
			// unit apart on x (0, 1, 2, ...). TheCam and TheCam2 are already set by the lambda, so
			// they are skipped.
			foreach (FieldInfo f in typeof(MapController).GetFields())
				if (f.FieldType == typeof(Transform) && f.GetValue(map) == null) f.SetValue(map, Obj(f.Name, new Vector3(i++, 0, 0)).transform);
			// MapControllerSpheres and WorldMap are added only after every marker exists, and a
			// second of frames runs before the map is returned.
			Add<MapControllerSpheres>(go);
			Add<WorldMap>(go);
			Run(1);
			return map;
		}

		/// <summary>
		/// Holds the key for one Frames call, releases it, then runs 0.8 s more, so a move the key
		/// started can play out before the next key or assert.
		/// </summary>
		static void Key(string key)
		{
			Input.SetKey(key, true);
			Frames();
			Input.SetKey(key, false);
			Run(0.8f);
		}

		/// <summary>
		/// Clicks at screen coordinates for GUI parts whose label another player's part also uses,
		/// then runs one frame so the click takes effect.
		/// </summary>
		static void At(float x, float y)
		{
			GUI.ClickAt(x, y);
			Frames();
		}

		static int Pref(string key) { return PlayerPrefs.GetInt(key); }

		[Fact]
		public void Job10_KeysMoveThroughUnlockedLevelsShowSpheresAndReturnLoadsTheLevel()
		{
			// Only the first and third sphere keys of world 1, level 3 are set. After moving up to
			// level 3, spheres 1 and 3 are drawn and sphere 2 is not.
			PlayerPrefs.SetInt("W1_3_01", 1);
			PlayerPrefs.SetInt("W1_3_03", 1);
			// Buttons 2 to 4 are tagged MapButton and built before Map, so they already exist when
			// the map scene starts.
			MapButton[] buttons = new[] { 2, 3, 4 }.Select(n =>
			{
				GameObject b = Obj("Button" + n, tag: "MapButton");
				b.AddComponent<Renderer>();
				return Add<MapButton>(b, m => m.ButtonNumber = n);
			}).ToArray();
			// Current level 2 with 3 unlocked: one up reaches level 3, the last open level.
			MapController map = Map(2, 3);
			MapControllerSpheres spheres = map.GetComponent<MapControllerSpheres>();
			Assert.True(Drawn("Winter Wonderland") && Drawn("SphereFrame"));
			Assert.False(spheres.DrawSphere1);
			Key("up");
			Assert.True(Drawn("Cold Storm") && spheres.DrawSphere1 && !spheres.DrawSphere2 && spheres.DrawSphere3);
			// With level 3 selected and 3 unlocked, button 2 is expected green, 3 red and 4 gray;
			// the map collects exactly the three tagged buttons.
			Assert.Equal(new[] { "MapButtonGreen", "MapButtonRed", "MapButtonGray" }, buttons.Select(b => b.renderer.material.name));
			Assert.Equal(3, map.Buttons.Length);

			Click("World Map");
			Frames();
			Assert.True(Drawn("Mountains") && map.TheCam2.camera.enabled && !map.TheCam.camera.enabled);
			// The world view does not draw the scorecube total.
			Assert.False(Drawn("Total Scorecubes: 0"));
			Click("Level Selection");
			Frames();
			Assert.True(Drawn("Rolling Hills") && map.TheCam.camera.enabled && !map.TheCam2.camera.enabled);
			// Coming back from the world view leaves CurrentLevel at 1 (Rolling Hills), so return
			// loads level 1.
			Assert.Equal(1, Pref("CurrentLevel"));
			Key("return");
			Assert.Equal(1, Application.loadedLevel);
			Assert.False(Logged("Error: "));
		}

		[Fact]
		public void Job11_PlayersPickCharactersAndHelpersAndReturnToMenuSaves()
		{
			// Without FirstTimeLoadingMap, the first WorldMap sends the player to Town and sets
			// the flag to 1.
			Add<WorldMap>(Obj("Map"));
			Frames();
			Assert.Equal("Town", Application.loadedLevelName);
			Assert.Equal(1, Pref("FirstTimeLoadingMap"));

			// TotalLives is never set here, so "X 3" is the refill of an empty life count to
			// three.
			PlayerPrefs.SetInt("TotalScoreCubeCount", 500);
			PlayerPrefs.SetInt("TotalMudFishes", 1);
			PlayerPrefs.SetInt("TotalParrots", 1);
			Add<WorldMap>(Obj("Map"));
			Frames(2);
			Assert.True(Drawn("Total Scorecubes: 500") && Drawn("X 3") && Drawn("You will play as Matt."));
			// Alone, a player can leave Matt and take him back.
			Click("Character Selection");
			Click("Aria");
			Frames();
			Click("Matt");
			Frames();
			// The Character prefs seen in this test number Matt 1, Aria 3 and Chip 2.
			Assert.Equal(1, Pref("Character"));
			Click("Character Selection");
			Click("Number of Local Players");
			Click("2");
			Frames();
			Assert.Equal(2, Pref("LocalPlayerCount"));

			Click("Character Selection");
			Click("Aria");
			At(260, 730);             // player 2's Character Selection
			At(260, 480);             // player 2's Chip
			At(260, 560);             // player 2's Aria: taken by player 1
			Frames();
			// Player 2's click on Aria is refused because player 1 holds her, so player 2 keeps
			// Chip.
			Assert.Equal(3, Pref("Character"));
			Assert.Equal(2, Pref("Character2"));
			Assert.True(Drawn("You will play as Aria.") && Drawn("You will play as Chip."));

			Click("Character Selection");
			Click("Helper");
			Click("MudFish x1");
			At(260, 730);             // player 2 closes the character panel
			At(350, 830);             // player 2's Helper
			At(260, 400);             // player 2's MudFish: the only one is held by player 1
			Assert.Equal(0, Pref("HasHelper2"));
			At(260, 480);             // player 2's Parrot
			// Player 1 holds the MudFish, saved as 1; player 2 holds the Parrot, saved as 2.
			Assert.Equal(1, Pref("HasHelper1"));
			Assert.Equal(2, Pref("HasHelper2"));

			Click("Return to Main Menu");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.False(Logged("Error: "));
			Engine.Reset();           // the next run reads the saved file
			// These prefs survive the Reset, which shows that Return to Main Menu saved them.
			Assert.Equal(3, Pref("Character"));
			Assert.Equal(2, Pref("HasHelper2"));
			Assert.Equal(2, Pref("LocalPlayerCount"));
		}

		/// <summary>
		/// Builds the shop with the given cube count and player count. Lives are fixed at 3 and 4,
		/// so a purchase shows up on each player's lives separately.
		/// </summary>
		static Shop ShopScene(int cubes, int players = 1)
		{
			PlayerPrefs.SetInt("TotalScoreCubeCount", cubes);
			PlayerPrefs.SetInt("LocalPlayerCount", players);
			PlayerPrefs.SetInt("TotalLives", 3);
			PlayerPrefs.SetInt("TotalLives2", 4);
			GameObject oarly = Obj("MrOarly");
			Add<MrOarly>(oarly);
			Shop shop = Add<Shop>(Obj("Shop"), s => s.MrOarly = oarly.transform);
			Frames();
			return shop;
		}

		[Fact]
		public void Job12_ChocolateBarsGiveEveryPlayerLivesEggsAddHelpersExitLoadsTown()
		{
			Shop shop = ShopScene(2500, 2);
			Animation oarly = shop.MrOarly.animation;
			Assert.True(Drawn("Total Scorecubes: 2500") && Drawn("X 3") && Drawn("X 4"));
			Click("Chocolate Bar");
			// Mr Oarly's clip follows the offer: HM when an item is chosen, Surea at Buy, Idlea
			// after Yes!.
			Assert.True(oarly.IsPlaying("HM"));
			GUI.Type("1", "2");
			Frames();
			// The chocolate order is priced at 140. Yes! pays it: 2500 − 140 = 2360, and each
			// player's lives rise by 2 (3 to 5 and 4 to 6).
			Assert.True(Drawn("Will cost: 140 scorecubes"));
			Click("Buy");
			Frames();
			Assert.True(oarly.IsPlaying("Surea"));
			Click("Yes!");
			Assert.True(oarly.IsPlaying("Idlea"));
			Assert.Equal(2360, Pref("TotalScoreCubeCount"));
			Assert.Equal(5, Pref("TotalLives"));
			Assert.Equal(6, Pref("TotalLives2"));

			Click("Egg");
			Assert.True(Drawn("Will cost: 2000 scorecubes"));
			Click("Parrot");
			Frames();
			Click("Yes!");
			Assert.Equal(2, Pref("TotalParrots"));
			// The parrot egg costs 2000: 2360 − 2000 = 360. The mudfish count stays at 0.
			Assert.Equal(360, Pref("TotalScoreCubeCount"));
			Assert.Equal(0, Pref("TotalMudFishes"));

			Click("Exit Shop");
			Assert.Equal("Town", Application.loadedLevelName);
			Assert.False(Logged("Error: "));
		}

		[Fact]
		public void Job13_ExitsLoadTheirLevelDrakeLeavesAndDoorsLockAndOpen()
		{
			// The player starts at z = 10, inside the ToShop box and outside the 2-unit ToMap box
			// at the origin.
			GameObject player = Obj("Player", new Vector3(0, 0, 10), tag: "Player");
			player.AddComponent<CharacterController>();
			LoadMap insta = Add<LoadMap>(Box("ToMap", Vector3.zero, new Vector3(2, 2, 2), true), l => { l.LevelName = "Map"; l.Delay = 0.5f; });
			LoadMap shop = Add<LoadMap>(Box("ToShop", new Vector3(0, 0, 10), new Vector3(2, 2, 2), true), l => { l.LevelName = "Shop"; l.InstaLoad = false; l.Text = "Press E"; });
			GameObject drake = Obj("TownDrake");
			Add<TownDrake>(drake);
			Door door = Add<Door>(Box("Door", new Vector3(10, 0, 0), new Vector3(1, 4, 4)));

			// The door stands at x 10. A ray from x 5 along +x for 10 units passes the door while
			// it is open and hits it once it is locked.
			door.SendMessage("Open", 1);
			Assert.False(Physics.Raycast(new Vector3(5, 0, 0), Vector3.right, 10f));
			door.SendMessage("Lock", 1);
			Assert.True(Physics.Raycast(new Vector3(5, 0, 0), Vector3.right, 10f));

			// The drake stays while TutLevelsUnlocked is 3 and is destroyed once it reaches 4.
			PlayerPrefs.SetInt("TutLevelsUnlocked", 3);
			Frames(2);
			Assert.True(drake != null);
			PlayerPrefs.SetInt("TutLevelsUnlocked", 4);
			Frames(2);
			Assert.True(drake == null);

			Run(1);
			// The shop exit is not instant: it shows its text and waits for E, so nothing loads
			// before the key is pressed.
			Assert.True(shop.ShowText && Drawn("Press E"));
			Assert.Empty(Engine.LoadedLevels);
			Input.SetKey("e", true);
			Run(1);
			Assert.Equal("Shop", Application.loadedLevelName);
			Assert.Single(Engine.LoadedLevels);
			// The player never entered ToMap, so its LoadLock stays false.
			Assert.False(insta.LoadLock);

			// A fresh run puts the player inside ToMap. With its 0.5 s delay nothing has loaded at
			// 0.3 s, and Map is loaded by 0.8 s.
			Engine.Reset();
			Obj("Player", Vector3.zero, tag: "Player").AddComponent<CharacterController>();
			Add<LoadMap>(Box("ToMap", Vector3.zero, new Vector3(2, 2, 2), true), l => { l.LevelName = "Map"; l.Delay = 0.5f; });
			Run(0.3f);
			Assert.Empty(Engine.LoadedLevels);
			Run(0.5f);
			Assert.Equal("Map", Application.loadedLevelName);
		}

		[Fact]
		public void LockedLevelsAreRefused()
		{
			MapController map = Map(2, 3);
			Key("right");             // Green Hills: its key is missing
			Assert.Equal(1, map.CurrentSideLevel);
			Key("return");
			Assert.Empty(Engine.LoadedLevels);
			Key("left");
			Key("up");
			Key("up");                // level 4: past LevelsUnlocked
			// Up stops at level 3, the LevelsUnlocked count, and that level's name stays drawn.
			Assert.Equal(3, map.Currentlevel);
			Assert.True(Drawn("Cold Storm"));
			// Three downs from level 3 go below level 1; return there is expected to load Town.
			Key("down");
			Key("down");
			Key("down");
			Key("return");
			Assert.Equal("Town", Application.loadedLevelName);
		}

		[Fact]
		public void TheWorldViewStopsAtTheLastOpenWorld()
		{
			// Current level 8 with 9 unlocked, viewed on the world map.
			MapController map = Map(8, 9);
			Click("World Map");
			Frames();
			Assert.True(Drawn("Coast"));
			Key("up");                // Cave needs level 14
			Assert.True(Drawn("Coast"));
			Assert.Equal(7, map.Currentlevel);
			Key("down");
			Assert.True(Drawn("Mountains"));
		}

		[Fact]
		public void LeavingASideLevelGoesBackToTheMainRow()
		{
			// Setting the side level's own name as a pref opens it.
			PlayerPrefs.SetInt("Green Hills", 1);
			MapController map = Map(2, 5);
			Key("right");
			Assert.True(Drawn("Green Hills"));
			Key("up");
			Key("up");
			Key("up");
			// Three ups from the side level return to the main row on Icecold Climb, and return
			// loads level 5, within the 5 unlocked.
			Assert.Equal(0, map.CurrentSideLevel);
			Assert.True(Drawn("Icecold Climb"));
			Key("return");
			Assert.Equal(5, Application.loadedLevel);
		}

		[Fact]
		public void SingleSphereLevelsDrawOnlyTheSingleFrame_Levels31And68ReadTheirOwnSpheres_Level69OnlyItsArtifactFrame()
		{
			PlayerPrefs.SetInt("GOLEMSPHERE", 1);
			PlayerPrefs.SetInt("W9_11_01", 1);
			PlayerPrefs.SetInt("W9_12_02", 1);
			MapController map = Map(6, 100);
			MapControllerSpheres spheres = map.GetComponent<MapControllerSpheres>();
			// Level 6 is a single-sphere level: only the single frame is drawn, with sphere 2 on.
			Assert.True(Drawn("SphereFrameSingle") && spheres.DrawSphere2);
			Assert.False(Drawn("SphereFrame"));
			// Each Save comes before an Engine.Reset, so the next run's Map reads the keys just
			// set.
			PlayerPrefs.Save();
			Engine.Reset();
			spheres = Map(68, 100).GetComponent<MapControllerSpheres>();
			Assert.True(Drawn("The Final Showdown") && spheres.DrawSphere2 && Drawn("SphereFrame"));
			Assert.False(spheres.DrawSphere1);
			// Level 69 draws only its own artifact frame.
			Key("up");
			Assert.True(Drawn("SphereFrameARTIFACT"));
			Assert.False(Drawn("SphereFrame"));
			// Level 31 is Foggy Falls, and only its own spheres are drawn.
			PlayerPrefs.SetInt("W5_4_01", 1);
			PlayerPrefs.Save();
			Engine.Reset();
			spheres = Map(31, 100).GetComponent<MapControllerSpheres>();
			Assert.True(Drawn("Foggy Falls"));
			Assert.False(Drawn("Web Island") || spheres.DrawSphere1);
		}

		[Fact]
		public void LivesBoughtOutlastTheMapAndOnlyNoLivesRefillToThree()
		{
			PlayerPrefs.SetInt("FirstTimeLoadingMap", 1);
			PlayerPrefs.SetInt("TotalLives", 8);
			Add<WorldMap>(Obj("Map"));
			Frames();
			// Eight bought lives stay as they are, while player 2's empty count is refilled to 3.
			Assert.True(Drawn("X 8"));
			Assert.Equal(8, Pref("TotalLives"));
			Assert.Equal(3, Pref("TotalLives2"));
		}

		[Fact]
		public void TooFewCubesAreRefusedAndNopeBuysNothing()
		{
			// One player with 100 cubes.
			Shop shop = ShopScene(100);
			Click("Chocolate Bar");
			GUI.Type("1", "2");
			Click("Buy");
			Frames(2);                // 140 > 100: the offer closes unpaid
			Assert.False(Drawn("Yes!"));
			Click("Egg");
			// The mudfish egg is also refused with only 100 cubes.
			Click("Mudfish");
			Frames(2);
			Assert.False(Drawn("Yes!"));
			Click("Chocolate Bar");
			// A second order reaches the Yes/Nope question. Nope leaves cubes, lives and mudfish
			// unchanged and brings back the greeting.
			GUI.Type("2", "1");
			Click("Buy");
			Frames();
			Click("Nope");
			Assert.Equal(100, Pref("TotalScoreCubeCount"));
			Assert.Equal(3, Pref("TotalLives"));
			Assert.Equal(4, Pref("TotalLives2"));
			Assert.Equal(0, Pref("TotalMudFishes"));
			Assert.True(Drawn("O'welcome! But in o'seriousness, whatcha buyin'?"));
		}

		[Fact]
		public void LeavingTheExitBeforeEClosesItsText()
		{
			GameObject player = Obj("Player", Vector3.zero, tag: "Player");
			player.AddComponent<CharacterController>();
			LoadMap exit = Add<LoadMap>(Box("ToShop", Vector3.zero, new Vector3(2, 2, 2), true), l => { l.LevelName = "Shop"; l.InstaLoad = false; l.Text = "Press E"; });
			Run(0.2f);
			Assert.True(Drawn("Press E"));
			// The player moves 10 units away, outside the 2-unit box, before E is pressed. E then
			// loads nothing, and the text is gone.
			player.transform.position = new Vector3(0, 0, 10);
			Run(0.2f);
			Input.SetKey("e", true);
			Run(0.5f);
			Assert.False(exit.ShowText || Drawn("Press E"));
			Assert.Empty(Engine.LoadedLevels);
		}
	}
}
