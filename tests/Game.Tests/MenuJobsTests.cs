/*
 * Tests the menu scripts inside the SceneTest harness. Each test builds a small scene with Add and
 * Obj, steps frames, clicks buttons by label, and then checks drawn GUI, loaded level index or
 * name, PlayerPrefs and log messages. Level tests register builder callbacks with
 * Engine.RegisterLevel; loading a level runs its builder, and Load steps two frames before any
 * assertion. PlayerPrefs and the static LoadingScreen.loading_on flag persist from one load to the
 * next within a test, which is how unlocks and the loading screen are carried across scenes.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuJobsTests : SceneTest
	{
		/// <summary>
		/// Matches a control on both its kind and its exact text, so a Box titled "The Consumer" is
		/// told apart from the button with the same label.
		/// </summary>
		static bool Shown(string kind, string text)
		{
			return GUI.Controls.Exists(c => c.Kind == kind && c.Text == text);
		}

		[Fact]
		public void Job03_ExtrasMenuLoadsLevelsOpensOneBioAtATimeAndShowsControls()
		{
			Add<Mainmenu>(Obj("Menu"));
			Frames();
			// The bio list starts hidden and only appears after Extras and then Monster Bio's are
			// clicked.
			Assert.False(Drawn("Monster Bio's"));
			Click("Extras");
			Click("Monster Bio's");
			// Only one bio opens at a time: with The Consumer open, clicking The Ragdoll shows
			// nothing, clicking The Consumer again closes it, and only then does The Ragdoll open.
			Click("The Consumer");
			Assert.True(Shown("Box", "The Consumer"));
			Click("The Ragdoll");
			Assert.False(Shown("Box", "The Ragdoll"));
			Click("The Consumer");
			Assert.False(Shown("Box", "The Consumer"));
			Click("The Ragdoll");
			Assert.True(Shown("Box", "The Ragdoll"));
			// Clicking Extras a second time hides both the bio list and the bio that was open.
			Click("Extras");
			Assert.False(Drawn("Monster Bio's") || Shown("Box", "The Ragdoll"));
			Assert.False(Drawn("WASD = Move"));
			// The control list appears only under Options, one label per line.
			Click("Options");
			foreach (string line in new[] { "WASD = Move", "Space = Jump", "Shift = Run", "Ctrl = Crouch", "F = Flashlight" })
				Assert.True(Drawn(line));
			// New Game loads level index 1. The menu is added again before Load Game is clicked,
			// which loads index 2.
			Click("New Game");
			Assert.Equal(1, Application.loadedLevel);
			Add<Mainmenu>(Obj("Menu"));
			Frames();
			Click("Load Game");
			Assert.Equal(2, Application.loadedLevel);
		}

		[Fact]
		public void Job04_DemoMenuButtonsLoadTheirLevelsByName()
		{
			// Each row pairs a button label with the level name it must load.
			string[,] demos = {
				{ "1-5 Icecold Climb", "W1_05 Icecold Climb" }, { "2-4 The Sand Castle", "W2_04 The Sand Castle" },
				{ "4-5 Pumpkin Rush", "W4_05 Pumpkin Rush" }, { "6-1 Crumble Canyon", "W6_01 Crumble Canyon" },
				{ "8-6 Magma Sea", "W8_06 Magma Sea" } };
			for (int i = 0; i < 5; i++)
			{
				// Registers the demo level under index i + 1 with no builder, so loading it only
				// changes the level name and index. For example, "4-5 Pumpkin Rush" at i = 2 must
				// give index 3.
				Engine.RegisterLevel(i + 1, demos[i, 1], null);
				Add<DemoMenu>(Obj("Demo"));
				Frames();
				Click(demos[i, 0]);
				Assert.Equal(demos[i, 1], Application.loadedLevelName);
				Assert.Equal(i + 1, Application.loadedLevel);
			}
		}

		/// <summary>The level menu scene: each level's button (a BoxCollider, off until unlocked) and
		/// its lock overlay.</summary>
		static void LevelMenuScene()
		{
			// Three levels in all; only Level1's button collider starts enabled.
			Add<Levels>(Obj("Levels"), l => l.numberOfLevels = 3);
			for (int n = 1; n <= 3; n++)
			{
				// Buttons sit 3 units apart along x, with each lock overlay one unit in front at z
				// -1.
				Box("Level" + n, new Vector3(n * 3, 0, 0), Vector3.one).collider.enabled = n == 1;
				Obj("ButtonLocked" + n, new Vector3(n * 3, 0, -1));
			}
			Add<LevelMenu>(Obj("LevelMenu"), m => m.numberOfLevelsWorld01 = 3);
		}

		/// <summary>A level with a finish trigger and the player next to it.</summary>
		static void FinishScene()
		{
			// A 2-unit trigger cube at x 10 with numberOfLevels 3, so finishing the third level
			// has no next level to unlock.
			Add<LevelFinish>(Box("Finish", new Vector3(10, 0, 0), new Vector3(2, 2, 2), true), f => f.numberOfLevels = 3);
			// The player has no gravity, so it stays at the origin until Finish moves it.
			Box("Player", Vector3.zero, Vector3.one).AddComponent<Rigidbody>().useGravity = false;
		}

		static bool Open(int n)
		{
			// A level counts as open only when its button collider is enabled and its ButtonLocked
			// overlay no longer exists.
			return GameObject.Find("Level" + n).collider.enabled && GameObject.Find("ButtonLocked" + n) == null;
		}

		static void Load(string level)
		{
			Application.LoadLevel(level);
			Frames(2);
		}

		static void RegisterLevels()
		{
			// Level1 to Level3 take indices 1 to 3 and each builds FinishScene; the level menu
			// takes index 4.
			for (int n = 1; n <= 3; n++) Engine.RegisterLevel(n, "Level" + n, FinishScene);
			Engine.RegisterLevel(4, "LevelMenu", LevelMenuScene);
		}

		static void Finish()
		{
			// Moves the player straight into the finish trigger at x 10, then steps one frame so
			// the trigger can react.
			GameObject.Find("Player").transform.position = new Vector3(10, 0, 0);
			Frames();
		}

		[Fact]
		public void Job05_FinishingALevelUnlocksTheNextButtonInTheLevelMenu()
		{
			RegisterLevels();
			Load("LevelMenu");
			Assert.False(Open(2) || Open(3));
			Load("Level1");
			Finish();
			// Finishing Level1 stores Level2 = 1 in PlayerPrefs, and the level menu reads that key
			// the next time it loads.
			Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
			Load("LevelMenu");
			Assert.True(Open(2));
			Assert.False(Open(3));
			Load("Level2");
			Finish();
			Load("LevelMenu");
			// After Level2 is finished as well, both later buttons are open.
			Assert.True(Open(2) && Open(3));
		}

		[Fact]
		public void FinishingTheLastLevelOrAnotherSceneUnlocksNothing()
		{
			RegisterLevels();
			// Level3 is the last of three, so finishing it writes no Level4 key. Bonus is not one
			// of the numbered levels, so finishing it unlocks nothing either.
			Load("Level3");
			Finish();
			Engine.RegisterLevel(5, "Bonus", FinishScene);
			Load("Bonus");
			Finish();
			Assert.False(PlayerPrefs.HasKey("Level4") || PlayerPrefs.GetInt("Level2") == 1 || PlayerPrefs.GetInt("Level3") == 1);
			Load("LevelMenu");
			Assert.False(Open(2) || Open(3));
		}

		/// <summary>A menu that loads a level, a main camera, and the loading screen's gear.</summary>
		static LoadingScreen LoadingScene()
		{
			Add<DemoMenu>(Obj("Demo"));
			Obj("Main Camera", new Vector3(0, 0, -10), tag: "MainCamera").AddComponent<Camera>();
			// Places the gear at (640, 360) with a target object; the loading image is later drawn
			// around this point.
			return Add<LoadingScreen>(Obj("Gear", new Vector3(640, 360, 0)), s => s.targetObj = Obj("Target"));
		}

		[Fact]
		public void Job06_LoadingScreenShowsItsImageAndGearInTheNewLevelForOneFrame()
		{
			// Clears the static flag first because it outlives the scene that set it.
			LoadingScreen.loading_on = false;
			// The loaded level builds the same scene, so it has a gear of its own to draw the
			// loading screen.
			Engine.RegisterLevel(1, "W1_05 Icecold Climb", () => LoadingScene());
			LoadingScreen gear = LoadingScene();
			// After one second of running, the gear's angle reaches 100.
			Run(1);
			Assert.Equal(100f, gear.angle, 1);
			Assert.False(Shown("Box", "Loading_Screen"));
			// Clicking a demo button sets loading_on before the new level's first frame.
			Click("1-5 Icecold Climb");
			Assert.True(LoadingScreen.loading_on);
			Frames();
			Assert.True(Shown("Box", "Loading_Screen"));
			GUIControl g = GUI.Controls.Find(c => c.Kind == "Texture");
			Assert.Equal("texture", g.Text);
			// The 128 by 128 texture is centred on the gear: 640 - 64 = 576 and 360 - 64 = 296.
			Assert.Equal(new Rect(576, 296, 128, 128), g.Rect);
			// One frame later the screen is gone and the flag is cleared, so the loading screen
			// lasts exactly one frame.
			Frames();
			Assert.False(Shown("Box", "Loading_Screen") || LoadingScreen.loading_on);
		}

		/// <summary>A player's camera with the pause menu, told its split screen view as SpawnPlayer
		/// does.</summary>
		static PauseMenu PauseScene(string view)
		{
			GameObject cam = Obj("PlayerCamera");
			cam.AddComponent<Camera>();
			cam.AddComponent<NetworkView>();
			PauseMenu menu = Add<PauseMenu>(cam);
			// Sends the view name, such as "FullView", to every component on the camera.
			// DontRequireReceiver keeps this from being an error when nothing handles it.
			cam.BroadcastMessage(view, SendMessageOptions.DontRequireReceiver);
			return menu;
		}

		static void Pause()
		{
			// A press followed by a release across two frames, so each call toggles the pause
			// state once.
			Input.SetButton("Pause", true);
			Frames();
			Input.SetButton("Pause", false);
			Frames();
		}

		[Fact]
		public void Job07_PauseMenuStopsTimeSavesTheVolumeAndLoadsMapOrMenu()
		{
			PlayerPrefs.SetFloat("CurrentVolume", 0.4f);
			PauseScene("FullView");
			Frames();
			// The saved volume of 0.4 is applied to AudioListener when the menu starts.
			Assert.Equal(0.4f, AudioListener.volume);
			Pause();
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Drawn("Pause Menu"));
			Pause();
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Drawn("Pause Menu"));
			Pause();
			Click("Options");
			// Moving the slider to 0.3 both saves CurrentVolume and sets the listener volume.
			GUI.Slide(0, 0.3f);
			Frames();
			Assert.Equal(0.3f, PlayerPrefs.GetFloat("CurrentVolume"));
			Assert.Equal(0.3f, AudioListener.volume);
			Click("Back");
			Frames();
			Click("Return to Map");
			// Leaving the pause menu for the map restores timeScale to 1, so the next scene does
			// not start frozen.
			Assert.Equal("Map", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);

			PauseScene("FullView");
			Frames();
			Pause();
			Click("Main Menu");
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void PauseMenuIsRemovedFromOtherSlotsAndANetworkGameKeepsRunning()
		{
			// With the second half-screen view, pausing neither stops time nor draws the menu.
			PauseScene("HalfView2");
			Frames();
			Pause();
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Drawn("Pause Menu"));

			// In the first half-screen view with a server running, the menu still opens, but time
			// keeps running for the network game.
			Engine.Reset();
			PauseScene("HalfView");
			Lobby("Lobby", 0);
			Frames();
			Click("Start Server");
			Pause();
			Assert.True(Drawn("Pause Menu"));
			Assert.Equal(1f, Time.timeScale);
			Click("Return to Map");
			Assert.Equal("Map", Application.loadedLevelName);
		}

		[Fact]
		public void Job08_ChoosingThePlayerCountRemovesTheUnusedPlayers()
		{
			// A fresh scene for each count from 1 to 4, each holding four players tagged Player.
			for (int players = 1; players <= 4; players++)
			{
				Engine.Reset();
				Numberofplayers choice = Add<Numberofplayers>(Obj("Numberofplayers"));
				Transform[] slot = new Transform[5];
				for (int n = 1; n <= 4; n++)
				{
					GameObject p = Obj("Player" + n, tag: "Player");
					p.AddComponent<AudioSource>();
					Add<Player>(p, s => s.czg = Obj("czg", parent: p.transform).transform);
					slot[n] = p.transform;
				}
				choice.Player1 = slot[1]; choice.Player2 = slot[2]; choice.Player3 = slot[3]; choice.Player4 = slot[4];
				Frames();
				// The label is singular for one player ("1 Player") and plural otherwise ("3
				// Players").
				Click(players == 1 ? "1 Player" : players + " Players");
				// Exactly the chosen number of players remain, and Player{n} is still among them,
				// so the players removed are the ones numbered above the choice.
				Assert.Equal(players, GameObject.FindGameObjectsWithTag("Player").Length);
				Assert.NotNull(GameObject.Find("Player" + players));
				Frames();
				Assert.False(Drawn("How many players?"));
			}
		}

		/// <summary>A lobby object running as that network peer.</summary>
		static MultiPlayer Lobby(string name, int peer)
		{
			GameObject go = Obj(name);
			// The peer number lets two lobbies in one scene act as separate network ends, here
			// host 0 and guest 1.
			go.networkPeer = peer;
			return Add<MultiPlayer>(go);
		}

		[Fact]
		public void Job09_LobbyHostsAndJoinsOnTheTypedPortShowsStatusAndDisconnects()
		{
			MultiPlayer host = Lobby("Host", 0), guest = Lobby("Guest", 1);
			Frames();
			Assert.True(Drawn("Connection status: Disconnected", host) && Drawn("Connection status: Disconnected", guest));
			// The port field's default text "25001" is typed over with "26000" twice, with a frame
			// after each; both lobbies end up with port 26000.
			GUI.Type("25001", "26000");
			Frames();
			GUI.Type("25001", "26000");
			Frames();
			Assert.Equal(26000, host.connectPort);
			Assert.Equal(26000, guest.connectPort);
			Click("Start Server", host);
			Assert.True(Logged("Server initialized and ready"));
			Click("Connect as client", guest);
			Assert.True(Logged("This CLIENT has connected to a server"));
			Assert.True(Logged("Player connected from: 127.0.0.1:50001"));
			Frames();
			Assert.True(Drawn("Connection status: Server!", host) && Drawn("Connections: 1", host) && Drawn("Ping to first player: 0", host));
			Assert.True(Drawn("Connection status: Client!", guest) && Drawn("Ping to server: 0", guest));
			Click("Disconnect", guest);
			Assert.True(Logged("Player disconnected from: 127.0.0.1:50001"));
			Frames();
			Assert.True(Drawn("Connection status: Disconnected", guest) && Drawn("Connections: 0", host));
			Click("Connect as client", guest);
			Frames();
			Click("Disconnect", host);
			Frames();
			// After the guest's own disconnect and then the host's disconnect with the guest
			// reconnected, the disconnect message is logged three times in all.
			Assert.Equal(3, Debug.Messages.FindAll(m => m == "This SERVER OR CLIENT has disconnected from a server").Count);
			Assert.True(Drawn("Connection status: Disconnected", host) && Drawn("Connection status: Disconnected", guest));
		}

		[Fact]
		public void LobbyRefusesAnUnparsablePortAndLogsAFailedConnect()
		{
			MultiPlayer lobby = Lobby("Lobby", 0);
			Frames();
			// Text that is not a number leaves connectPort at 0, and starting a server then fails
			// with a logged error.
			GUI.Type("25001", "port");
			Frames();
			Assert.Equal(0, lobby.connectPort);
			Click("Start Server");
			Assert.True(Logged("Error: Failed to initialize network interface"));
			Assert.True(Drawn("Connection status: Disconnected"));
			// The field now reads "0" and is replaced with 25003; no server listens there, so
			// connecting logs ConnectionFailed and the status stays Disconnected.
			GUI.Type("0", "25003");
			Frames();
			Click("Connect as client");
			Assert.True(Logged("Could not connect to server: ConnectionFailed"));
			Frames();
			Assert.True(Drawn("Connection status: Disconnected"));
		}
	}
}
