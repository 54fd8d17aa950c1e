/*
 * Runs the world-map screen's HUD for up to four local players. It picks characters and helpers,
 * shows lives and score cubes, and switches between the world map and level selection. Start loads
 * saved totals from PlayerPrefs, and on the first visit it sends the player to the Town scene.
 * Each frame, Update re-reads the saved choices from PlayerPrefs, releases characters nobody
 * holds, marks held ones taken, and sets each player's icon and chosen flags. OnGUI draws the
 * buttons; a click writes the new choice straight to PlayerPrefs, so Update picks it up on the
 * next frame. The claimed-character flags are shared by all players, so one player cannot pick a
 * character another player already holds.
 */
using UnityEngine;
using System;
[System.Serializable]
public class WorldMap : MonoBehaviour
{
	/// <summary>
	/// Running score-cube total, loaded once in Start from "TotalScoreCubeCount" and shown at the
	/// top left of the HUD.
	/// </summary>
	private int Cubecounter;
	/// <summary>
	/// Per-player panel state: the character and helper panels each have a first and second page,
	/// and a player's Character Selection and Helper buttons only respond while that player's other
	/// panel is closed.
	/// </summary>
	private bool ShowHelpers = false;
	private bool ShowHelpersPage2 = false;
	private bool ShowChars = false;
	private bool ShowCharsPage2 = false;
	/// <summary>
	/// Player 1's current character, set by Update from the saved "Character" number; each claim
	/// block clears the other five, so at most one of the six is true after any claim.
	/// </summary>
	private bool Char1IsChosen = false;
	private bool Char2IsChosen = false;
	private bool Char3IsChosen = false;
	private bool Char4IsChosen = false;
	private bool Char5IsChosen = false;
	private bool Char6IsChosen = false;
	/// <summary>
	/// Shared claim flags for characters 1–6, one per character and not per player. Update rebuilds
	/// them every frame from all active players' saved numbers, and the selection buttons ignore
	/// clicks on a character whose flag is set.
	/// </summary>
	public bool Char1IsChosenByOther = false;
	public bool Char2IsChosenByOther = false;
	public bool Char3IsChosenByOther = false;
	public bool Char4IsChosenByOther = false;
	public bool Char5IsChosenByOther = false;
	public bool Char6IsChosenByOther = false;
	private bool ShowChars2 = false;
	private bool ShowHelpers2 = false;
	private bool ShowHelpers2Page2 = false;
	private bool ShowChars2Page2 = false;
	/// <summary>
	/// Player 2's copy of the six chosen flags; the blocks at 38 and 48 are the same for players 3
	/// and 4.
	/// </summary>
	private bool Char1IsChosen2 = false;
	private bool Char2IsChosen2 = false;
	private bool Char3IsChosen2 = false;
	private bool Char4IsChosen2 = false;
	private bool Char5IsChosen2 = false;
	private bool Char6IsChosen2 = false;
	private bool ShowChars3 = false;
	private bool ShowHelpers3 = false;
	private bool ShowHelpers3Page2 = false;
	private bool ShowChars3Page2 = false;
	private bool Char1IsChosen3 = false;
	private bool Char2IsChosen3 = false;
	private bool Char3IsChosen3 = false;
	private bool Char4IsChosen3 = false;
	private bool Char5IsChosen3 = false;
	private bool Char6IsChosen3 = false;
	private bool ShowChars4 = false;
	private bool ShowHelpers4 = false;
	private bool ShowHelpers4Page2 = false;
	private bool ShowChars4Page2 = false;
	private bool Char1IsChosen4 = false;
	private bool Char2IsChosen4 = false;
	private bool Char3IsChosen4 = false;
	private bool Char4IsChosen4 = false;
	private bool Char5IsChosen4 = false;
	private bool Char6IsChosen4 = false;
	/// <summary>
	/// Unlock values re-read every frame: BenUnlocked == 1 shows character 5's button, and
	/// TutLevelsUnlocked == 4 shows character 6's button.
	/// </summary>
	private int BenUnlocked;
	private int TutLevelsUnlocked;
	/// <summary>
	/// Lives per player, read in Start after any value below 1 has been raised to 3, so each shows
	/// at least 3 on a fresh save.
	/// </summary>
	private int TotalLives;
	private int TotalLives2;
	private int TotalLives3;
	private int TotalLives4;
	/// <summary>
	/// Copied from the "MultiplayerMode" pref each frame; when it is 1, character picks by player 1
	/// also send a CharNTaken RPC to the server.
	/// </summary>
	public int MultiP;
	public int LocalMP;
	public Texture CharacterIcon1;
	public Texture CharacterIcon2;
	public Texture CharacterIcon3;
	public Texture CharacterIcon4;
	public Texture CharacterIcon5;
	public Texture CharacterIcon6;
	public Texture HelperBox;
	public Texture HelperMudFish;
	public Texture HelperParrot;
	public Texture HelperMonkey;
	/// <summary>
	/// Each XCount is the number owned, from PlayerPrefs; each XChosenCount is how many of the four
	/// players currently have that helper. A helper button only takes a click while chosen &lt;
	/// owned. Example: 2 parrots owned with players 1 and 3 holding parrots gives 2 &lt; 2 false,
	/// so no more parrots can be given.
	/// </summary>
	private int MudFishCount;
	private int MudFishChosenCount;
	private int ParrotCount;
	private int ParrotChosenCount;
	private int MonkeyCount;
	private int MonkeyChosenCount;
	/// <summary>
	/// Helper code per player: 0 none, 1 MudFish, 2 Parrot, 3 Monkey. These are re-read from
	/// "HasHelperN" each Update and used for the HUD textures and the Remove/Check counts.
	/// </summary>
	private int HasHelper;
	private int HasHelper2;
	private int HasHelper3;
	private int HasHelper4;
	/// <summary>
	/// Icon textures chosen in Update from each player's character number; they stay null until a
	/// claim block for that player runs.
	/// </summary>
	private Texture CharacterIcon;
	private Texture CharacterIconP2;
	private Texture CharacterIconP3;
	private Texture CharacterIconP4;
	/// <summary>
	/// Slot set only by the Player1–Player4 RPCs; it decides where OnGUI draws player 1's icon, and
	/// 0 draws nothing.
	/// </summary>
	private int PlayerNum;
	/// <summary>
	/// Starts at 1, but Start overwrites it from "LocalPlayerCount", and each Update writes it
	/// back, so a change made in OnGUI is saved on the next frame.
	/// </summary>
	private int PlayerCount = 1;
	private bool ShowPlayerNumber = false;
	public GUISkin mySkin;
	/// <summary>
	/// Zero means the map has never been loaded; Start then sets the flag to 1 and loads the Town
	/// scene.
	/// </summary>
	private int FirstTime;
	/// <summary>
	/// True while the world map view is active; it hides the whole HUD and leaves only the Level
	/// Selection button.
	/// </summary>
	private bool WorldMapOn = false;
	
	/// <summary>
	/// Loads saved progress into fields before the first Update. HelperCheck must follow the
	/// HasHelper loads so the chosen counts start from the saved helper assignments.
	/// </summary>
	public virtual void  Start ()
	{
		//Game Scores
		Application.targetFrameRate = 300;
		// Clears the checkpoint flag each time the map opens.
		PlayerPrefs.SetInt("HasReachedCheckPoint", 0);
		// Any saved lives value of 0 or below, including a missing key, which reads as 0, is
		// raised to 3 for each of the four players.
		if(PlayerPrefs.GetInt("TotalLives")<1)
			PlayerPrefs.SetInt("TotalLives",3);
		if(PlayerPrefs.GetInt("TotalLives2")<1)
			PlayerPrefs.SetInt("TotalLives2",3);
		if(PlayerPrefs.GetInt("TotalLives3")<1)
			PlayerPrefs.SetInt("TotalLives3",3);
		if(PlayerPrefs.GetInt("TotalLives4")<1)
			PlayerPrefs.SetInt("TotalLives4",3);
		TotalLives = PlayerPrefs.GetInt("TotalLives");
		TotalLives2 = PlayerPrefs.GetInt("TotalLives2");
		TotalLives3 = PlayerPrefs.GetInt("TotalLives3");
		TotalLives4 = PlayerPrefs.GetInt("TotalLives4");
		Cubecounter = PlayerPrefs.GetInt("TotalScoreCubeCount");
		PlayerCount = PlayerPrefs.GetInt("LocalPlayerCount");
		MudFishCount = PlayerPrefs.GetInt("TotalMudFishes");
		ParrotCount = PlayerPrefs.GetInt("TotalParrots");
		MonkeyCount = PlayerPrefs.GetInt("TotalMonkeys");
		HasHelper = PlayerPrefs.GetInt("HasHelper1");
		HasHelper2 = PlayerPrefs.GetInt("HasHelper2");
		HasHelper3 = PlayerPrefs.GetInt("HasHelper3");
		HasHelper4 = PlayerPrefs.GetInt("HasHelper4");
		HelperCheck();
		//End
		FirstTime = PlayerPrefs.GetInt("FirstTimeLoadingMap");
		// Sets game time to run at normal speed, since timeScale keeps its value across scene
		// loads.
		Time.timeScale = 1;
		// First visit: saves a single-player count and the flag, then asks for the Town scene.
		// Start carries on past this block after the call returns.
		if(FirstTime==0)
		{
			PlayerPrefs.SetInt("FirstTimeLoadingMap",1);
			PlayerPrefs.SetInt("LocalPlayerCount",1);
			PlayerCount = PlayerPrefs.GetInt("LocalPlayerCount");
			PlayerPrefs.Save();
			Application.LoadLevel("Town");
		}
		// When neither hosting nor connected as a client, the saved multiplayer mode is cleared to
		// 0.
		if(Network.isClient == false && Network.isServer == false)
			PlayerPrefs.SetInt("MultiplayerMode",0);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Rebuilds all selection state from PlayerPrefs each frame. OnGUI clicks only write prefs, so
	/// every change shows here one frame later.
	/// </summary>
	public virtual void  Update ()
	{
		BenUnlocked = PlayerPrefs.GetInt("BenUnlocked");
		TutLevelsUnlocked = PlayerPrefs.GetInt("TutLevelsUnlocked");
		MultiP = PlayerPrefs.GetInt("MultiplayerMode");
		LocalMP = PlayerPrefs.GetInt("MultiplayerLocalMode");
		// Saves the count chosen by the Local Players buttons so it survives scene changes.
		PlayerPrefs.SetInt("LocalPlayerCount",PlayerCount);
		int CharNum1 = PlayerPrefs.GetInt("Character");
		int CharNum2 = PlayerPrefs.GetInt("Character2");
		int CharNum3 = PlayerPrefs.GetInt("Character3");
		int CharNum4 = PlayerPrefs.GetInt("Character4");
		HasHelper = PlayerPrefs.GetInt("HasHelper1");
		HasHelper2 = PlayerPrefs.GetInt("HasHelper2");
		HasHelper3 = PlayerPrefs.GetInt("HasHelper3");
		HasHelper4 = PlayerPrefs.GetInt("HasHelper4");
		// While the k key is held, characters 5 and 6 are unlocked and saved at once.
		if(Input.GetKey("k"))
		{
			TutLevelsUnlocked = 4;
			BenUnlocked = 1;
			PlayerPrefs.SetInt("BenUnlocked",BenUnlocked);
			PlayerPrefs.SetInt("TutLevelsUnlocked",TutLevelsUnlocked);
			PlayerPrefs.Save();
		}
		// Each release step runs before the claim steps below. A number that no playing player
		// holds frees its character, and any holder then marks it taken again in the same frame.
		if(CharNum1!=1 && (PlayerCount<2 || CharNum2!=1) && (PlayerCount<3 || CharNum3!=1) && (PlayerCount<4 || CharNum4!=1))
			Char1IsNOTChosenByOtherNow();
		if(CharNum1!=2 && (PlayerCount<2 || CharNum2!=2) && (PlayerCount<3 || CharNum3!=2) && (PlayerCount<4 || CharNum4!=2))
			Char2IsNOTChosenByOtherNow();
		if(CharNum1!=3 && (PlayerCount<2 || CharNum2!=3) && (PlayerCount<3 || CharNum3!=3) && (PlayerCount<4 || CharNum4!=3))
			Char3IsNOTChosenByOtherNow();
		if(CharNum1!=4 && (PlayerCount<2 || CharNum2!=4) && (PlayerCount<3 || CharNum3!=4) && (PlayerCount<4 || CharNum4!=4))
			Char4IsNOTChosenByOtherNow();
		if(CharNum1!=5 && (PlayerCount<2 || CharNum2!=5) && (PlayerCount<3 || CharNum3!=5) && (PlayerCount<4 || CharNum4!=5))
			Char5IsNOTChosenByOtherNow();
		if(CharNum1!=6 && (PlayerCount<2 || CharNum2!=6) && (PlayerCount<3 || CharNum3!=6) && (PlayerCount<4 || CharNum4!=6))
			Char6IsNOTChosenByOtherNow();
		//Multiplayer1
		if(CharNum1 == 0)
			PlayerPrefs.SetInt("Character",1);
		// Each of these six blocks claims one character for player 1. It sets the shared flag,
		// keeps exactly one chosen flag true for the label in OnGUI, and sets the icon drawn in
		// the HUD.
		if(CharNum1 == 1)
		{
			Char1IsChosenByOtherNow();
			Char1IsChosen = true;
			Char2IsChosen = false;
			Char3IsChosen = false;
			Char4IsChosen = false;
			Char5IsChosen = false;
			Char6IsChosen = false;
			CharacterIcon = CharacterIcon1;
		}
		if(CharNum1 == 2)
		{
			Char2IsChosenByOtherNow();
			Char1IsChosen = false;
			Char2IsChosen = true;
			Char3IsChosen = false;
			Char4IsChosen = false;
			Char5IsChosen = false;
			Char6IsChosen = false;
			CharacterIcon = CharacterIcon2;
		}
		if(CharNum1 == 3)
		{
			Char3IsChosenByOtherNow();
			Char1IsChosen = false;
			Char2IsChosen = false;
			Char3IsChosen = true;
			Char4IsChosen = false;
			Char5IsChosen = false;
			Char6IsChosen = false;
			CharacterIcon = CharacterIcon3;
		}
		if(CharNum1 == 4)
		{
			Char4IsChosenByOtherNow();
			Char1IsChosen = false;
			Char2IsChosen = false;
			Char3IsChosen = false;
			Char4IsChosen = true;
			Char5IsChosen = false;
			Char6IsChosen = false;
			CharacterIcon = CharacterIcon4;
		}
		if(CharNum1 == 5)
		{
			Char5IsChosenByOtherNow();
			Char1IsChosen = false;
			Char2IsChosen = false;
			Char3IsChosen = false;
			Char4IsChosen = false;
			Char5IsChosen = true;
			Char6IsChosen = false;
			CharacterIcon = CharacterIcon5;
		}
		if(CharNum1 == 6)
		{
			Char6IsChosenByOtherNow();
			Char1IsChosen = false;
			Char2IsChosen = false;
			Char3IsChosen = false;
			Char4IsChosen = false;
			Char5IsChosen = false;
			Char6IsChosen = true;
			CharacterIcon = CharacterIcon6;
		}
		//Multiplayer2
		if(CharNum2 == 0)
			PlayerPrefs.SetInt("Character2",1);
		// The PlayerCount>1 guard stops player 2's saved number from claiming a character while
		// only one player is active. Player 2's 0-to-1 default above still runs regardless.
		if(PlayerCount>1 && CharNum2 == 1)
		{
			Char1IsChosenByOtherNow();
			Char1IsChosen2 = true;
			Char2IsChosen2 = false;
			Char3IsChosen2 = false;
			Char4IsChosen2 = false;
			Char5IsChosen2 = false;
			Char6IsChosen2 = false;
			CharacterIconP2 = CharacterIcon1;
		}
		if(PlayerCount>1 && CharNum2 == 2)
		{
			Char2IsChosenByOtherNow();
			Char1IsChosen2 = false;
			Char2IsChosen2 = true;
			Char3IsChosen2 = false;
			Char4IsChosen2 = false;
			Char5IsChosen2 = false;
			Char6IsChosen2 = false;
			CharacterIconP2 = CharacterIcon2;
		}
		if(PlayerCount>1 && CharNum2 == 3)
		{
			Char3IsChosenByOtherNow();
			Char1IsChosen2 = false;
			Char2IsChosen2 = false;
			Char3IsChosen2 = true;
			Char4IsChosen2 = false;
			Char5IsChosen2 = false;
			Char6IsChosen2 = false;
			CharacterIconP2 = CharacterIcon3;
		}
		if(PlayerCount>1 && CharNum2 == 4)
		{
			Char4IsChosenByOtherNow();
			Char1IsChosen2 = false;
			Char2IsChosen2 = false;
			Char3IsChosen2 = false;
			Char4IsChosen2 = true;
			Char5IsChosen2 = false;
			Char6IsChosen2 = false;
			CharacterIconP2 = CharacterIcon4;
		}
		if(PlayerCount>1 && CharNum2 == 5)
		{
			Char5IsChosenByOtherNow();
			Char1IsChosen2 = false;
			Char2IsChosen2 = false;
			Char3IsChosen2 = false;
			Char4IsChosen2 = false;
			Char5IsChosen2 = true;
			Char6IsChosen2 = false;
			CharacterIconP2 = CharacterIcon5;
		}
		if(PlayerCount>1 && CharNum2 == 6)
		{
			Char6IsChosenByOtherNow();
			Char1IsChosen2 = false;
			Char2IsChosen2 = false;
			Char3IsChosen2 = false;
			Char4IsChosen2 = false;
			Char5IsChosen2 = false;
			Char6IsChosen2 = true;
			CharacterIconP2 = CharacterIcon6;
		}
		//Multiplayer3
		if(CharNum3 == 0)
			PlayerPrefs.SetInt("Character3",1);
		// Same as player 2's blocks, but gated on PlayerCount>2 and using the "Character3" number.
		if(PlayerCount>2 && CharNum3 == 1)
		{
			Char1IsChosenByOtherNow();
			Char1IsChosen3 = true;
			Char2IsChosen3 = false;
			Char3IsChosen3 = false;
			Char4IsChosen3 = false;
			Char5IsChosen3 = false;
			Char6IsChosen3 = false;
			CharacterIconP3 = CharacterIcon1;
		}
		if(PlayerCount>2 && CharNum3 == 2)
		{
			Char2IsChosenByOtherNow();
			Char1IsChosen3 = false;
			Char2IsChosen3 = true;
			Char3IsChosen3 = false;
			Char4IsChosen3 = false;
			Char5IsChosen3 = false;
			Char6IsChosen3 = false;
			CharacterIconP3 = CharacterIcon2;
		}
		if(PlayerCount>2 && CharNum3 == 3)
		{
			Char3IsChosenByOtherNow();
			Char1IsChosen3 = false;
			Char2IsChosen3 = false;
			Char3IsChosen3 = true;
			Char4IsChosen3 = false;
			Char5IsChosen3 = false;
			Char6IsChosen3 = false;
			CharacterIconP3 = CharacterIcon3;
		}
		if(PlayerCount>2 && CharNum3 == 4)
		{
			Char4IsChosenByOtherNow();
			Char1IsChosen3 = false;
			Char2IsChosen3 = false;
			Char3IsChosen3 = false;
			Char4IsChosen3 = true;
			Char5IsChosen3 = false;
			Char6IsChosen3 = false;
			CharacterIconP3 = CharacterIcon4;
		}
		if(PlayerCount>2 && CharNum3 == 5)
		{
			Char5IsChosenByOtherNow();
			Char1IsChosen3 = false;
			Char2IsChosen3 = false;
			Char3IsChosen3 = false;
			Char4IsChosen3 = false;
			Char5IsChosen3 = true;
			Char6IsChosen3 = false;
			CharacterIconP3 = CharacterIcon5;
		}
		if(PlayerCount>2 && CharNum3 == 6)
		{
			Char6IsChosenByOtherNow();
			Char1IsChosen3 = false;
			Char2IsChosen3 = false;
			Char3IsChosen3 = false;
			Char4IsChosen3 = false;
			Char5IsChosen3 = false;
			Char6IsChosen3 = true;
			CharacterIconP3 = CharacterIcon6;
		}
		//Multiplayer4
		if(CharNum4 == 0)
			PlayerPrefs.SetInt("Character4",1);
		// Same again for player 4, gated on PlayerCount>3.
		if(PlayerCount>3 && CharNum4 == 1)
		{
			Char1IsChosenByOtherNow();
			Char1IsChosen4 = true;
			Char2IsChosen4 = false;
			Char3IsChosen4 = false;
			Char4IsChosen4 = false;
			Char5IsChosen4 = false;
			Char6IsChosen4 = false;
			CharacterIconP4 = CharacterIcon1;
		}
		if(PlayerCount>3 && CharNum4 == 2)
		{
			Char2IsChosenByOtherNow();
			Char1IsChosen4 = false;
			Char2IsChosen4 = true;
			Char3IsChosen4 = false;
			Char4IsChosen4 = false;
			Char5IsChosen4 = false;
			Char6IsChosen4 = false;
			CharacterIconP4 = CharacterIcon2;
		}
		if(PlayerCount>3 && CharNum4 == 3)
		{
			Char3IsChosenByOtherNow();
			Char1IsChosen4 = false;
			Char2IsChosen4 = false;
			Char3IsChosen4 = true;
			Char4IsChosen4 = false;
			Char5IsChosen4 = false;
			Char6IsChosen4 = false;
			CharacterIconP4 = CharacterIcon3;
		}
		if(PlayerCount>3 && CharNum4 == 4)
		{
			Char4IsChosenByOtherNow();
			Char1IsChosen4 = false;
			Char2IsChosen4 = false;
			Char3IsChosen4 = false;
			Char4IsChosen4 = true;
			Char5IsChosen4 = false;
			Char6IsChosen4 = false;
			CharacterIconP4 = CharacterIcon4;
		}
		if(PlayerCount>3 && CharNum4 == 5)
		{
			Char5IsChosenByOtherNow();
			Char1IsChosen4 = false;
			Char2IsChosen4 = false;
			Char3IsChosen4 = false;
			Char4IsChosen4 = false;
			Char5IsChosen4 = true;
			Char6IsChosen4 = false;
			CharacterIconP4 = CharacterIcon5;
		}
		if(PlayerCount>3 && CharNum4 == 6)
		{
			Char6IsChosenByOtherNow();
			Char1IsChosen4 = false;
			Char2IsChosen4 = false;
			Char3IsChosen4 = false;
			Char4IsChosen4 = false;
			Char5IsChosen4 = false;
			Char6IsChosen4 = true;
			CharacterIconP4 = CharacterIcon6;
		}
	}
	
	//UI Buttons
	[RPC]
	public virtual void  OnGUI ()
	{
		// Builds the two label styles on every GUI pass: 30-point text for numbers and white text
		// for the chosen-character labels.
		GUI.skin = mySkin;
		GUIStyle MoneyNumbers = new GUIStyle("label");
		MoneyNumbers.fontSize = 30;
		GUIStyle CharChosen = new GUIStyle("label");
		CharChosen.normal.textColor = Color.white;
		GUI.depth = -100;
		// The World Map and Level Selection buttons share one rect, so they work as a single
		// toggle. The SendMessage calls tell other components on this GameObject to switch views.
		if(WorldMapOn==true)
		{
			// Fixed x of 1300 but scaled size: on a 1920×1080 screen this is 192×72 pixels.
			if(GUI.Button (new Rect((1300),(20),(Screen.width/10),(Screen.height/15)), "Level Selection"))
			{
				gameObject.SendMessage("WorldMapOffNow");
				WorldMapOn = false;
			}
		}
		if(WorldMapOn == false)
		{
		//Money And Button On World Map
			GUI.Label (new Rect(30,50, Screen.width / 1, Screen.height / 1), "Total Scorecubes: " + Cubecounter, MoneyNumbers);
			// All six labels share a rect. Only the one whose flag Update left true is drawn.
			if(Char1IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Matt.", CharChosen);
			if(Char2IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Chip.", CharChosen);
			if(Char3IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Aria.", CharChosen);
			if(Char4IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Huey.", CharChosen);
			if(Char5IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Ben.", CharChosen);
			if(Char6IsChosen==true)
				GUI.Label (new Rect(50,790, Screen.width / 7, Screen.height / 13), "You will play as Drake.", CharChosen);
			
			if(GUI.Button (new Rect((1300),(20),(Screen.width/10),(Screen.height/15)), "World Map"))
			{
				gameObject.SendMessage("WorldMapOnNow");
				WorldMapOn = true;
			}
			if(Network.isClient == false && Network.isServer == true)
			{
				networkView.RPC("StopServer",RPCMode.Server);
				PlayerPrefs.SetInt("MultiplayerMode",0);
			}
			if(Network.isClient == true && Network.isServer == false)
			{
				if(GUI.Button(new Rect((400),(20),(Screen.width/10),(Screen.height/15)), "Disconnect"))
				{
				}
			}
			
			//Lives Count
			GUI.Label (new Rect(60,820, Screen.width / 1, Screen.height / 1), "X "+TotalLives, MoneyNumbers);
			// GUI.Button is checked first in this && test, so the button is always drawn. A click
			// is simply ignored while the Helper panel is open, and the same holds for the Helper
			// button while the character panel is open.
			if(GUI.Button (new Rect((50),(720),(Screen.width/10),(Screen.height/13)), "Character Selection") && ShowHelpers == false)
			{
				if(ShowChars == false)
					ShowChars = true;
				else
					ShowChars = false;
			}
			if(GUI.Button (new Rect((130),(820),(Screen.width/18),(Screen.height/20)), "Helper") && ShowChars == false)
			{
				if(ShowHelpers == false)
					ShowHelpers = true;
				else
					ShowHelpers = false;
			}
			// Helper page 1 for player 1. Picking a helper first calls RemoveHelper to free the
			// previous helper's slot in the chosen counts, then saves the new code and counts it.
			if(ShowHelpers == true)
			{
				if(GUI.Button (new Rect((50),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowHelpers = false;
					ShowHelpersPage2 = true;
				}
				// None clears the saved helper and frees its counted slot. Because RemoveHelper
				// reads the field, which Update only refreshes from prefs on the next frame, the
				// old code is still the one released.
				if(GUI.Button (new Rect((150),(350),(Screen.width/20),(Screen.height/23)), "None"))
				{
					PlayerPrefs.SetInt("HasHelper1",0);
					RemoveHelper();
				}
				// Example: MudFishCount 1 with MudFishChosenCount 1 makes 1<1 false, so the click
				// does nothing even though the button is drawn.
				if(GUI.Button (new Rect((50),(390),(Screen.width/10),(Screen.height/13)), "MudFish x"+MudFishCount) && MudFishCount!=0 && MudFishChosenCount<MudFishCount)
				{
					RemoveHelper();
					PlayerPrefs.SetInt("HasHelper1",1);
					MudFishChosenCount+=1;
				}
				if(GUI.Button (new Rect((50),(470),(Screen.width/10),(Screen.height/13)), "Parrot x"+ParrotCount) && ParrotCount!=0 && ParrotChosenCount<ParrotCount)
				{
					RemoveHelper();
					PlayerPrefs.SetInt("HasHelper1",2);
					ParrotChosenCount+=1;
				}
				if(GUI.Button (new Rect((50),(550),(Screen.width/10),(Screen.height/13)), "Monkey x"+MonkeyCount) && MonkeyCount!=0 && MonkeyChosenCount<MonkeyCount)
				{
					RemoveHelper();
					PlayerPrefs.SetInt("HasHelper1",3);
					MonkeyChosenCount+=1;
				}
				if(GUI.Button (new Rect((50),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper1",2);
				}
			}
			if(ShowHelpersPage2 == true)
			{
				if(GUI.Button (new Rect((50),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowHelpers = true;
					ShowHelpersPage2 = false;
				}
				if(GUI.Button (new Rect((50),(390),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper1",1);
				}
				if(GUI.Button (new Rect((50),(470),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper1",2);
				}
				if(GUI.Button (new Rect((50),(550),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper1",2);
				}
				if(GUI.Button (new Rect((50),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper1",2);
				}
			}
			// Character page 1 for player 1. A pick saves the number and sets the shared flag at
			// once, so other players' buttons for that character stop responding in the same GUI
			// pass.
			if(ShowChars == true)
			{
				if(GUI.Button (new Rect((50),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowChars = false;
					ShowCharsPage2 = true;
				}
				if(GUI.Button (new Rect((50),(390),(Screen.width/10),(Screen.height/13)), "Matt") && Char1IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character",1);
					Char1IsChosenByOtherNow();
					// Only player 1's picks are sent to the server in multiplayer mode; the local
					// players 2–4 buttons below only change local state.
					if(MultiP == 1)
						networkView.RPC("Char1Taken", RPCMode.Server);
				}
				if(GUI.Button (new Rect((50),(470),(Screen.width/10),(Screen.height/13)), "Chip") && Char2IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character",2);
					Char2IsChosenByOtherNow();
					if(MultiP == 1)
						networkView.RPC("Char2Taken", RPCMode.Server);
				}
				if(GUI.Button (new Rect((50),(550),(Screen.width/10),(Screen.height/13)), "Aria") && Char3IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character",3);
					Char3IsChosenByOtherNow();
					if(MultiP == 1)
						networkView.RPC("Char3Taken", RPCMode.Server);
				}
				if(GUI.Button (new Rect((50),(630),(Screen.width/10),(Screen.height/13)), "Huey") && Char4IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character",4);
					Char4IsChosenByOtherNow();
					if(MultiP == 1)
						networkView.RPC("Char4Taken", RPCMode.Server);
				}
			}
			// Page 2 shows character 5 only when BenUnlocked is 1 and character 6 only when
			// TutLevelsUnlocked is 4; without those unlocks the page has only its back arrow.
			if(ShowCharsPage2 == true)
			{
				if(GUI.Button (new Rect((50),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowChars = true;
					ShowCharsPage2 = false;
				}
				if(BenUnlocked == 1)
				{
					if(GUI.Button (new Rect((50),(390),(Screen.width/10),(Screen.height/13)), "Ben") && Char5IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character",5);
						Char5IsChosenByOtherNow();
						if(MultiP == 1)
							networkView.RPC("Char5Taken", RPCMode.Server);
					}
				}
				if(TutLevelsUnlocked == 4)
				{
					if(GUI.Button (new Rect((50),(470),(Screen.width/10),(Screen.height/13)), "Drake") && Char6IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character",6);
						Char6IsChosenByOtherNow();
						if(MultiP == 1)
							networkView.RPC("Char6Taken", RPCMode.Server);
					}
				}
			}
			// Player 2's lives, label and panel toggles, offset 200 pixels right of player 1's
			// column; the rest matches player 1.
			if(PlayerCount>1)
			{
			//Second Player Checks
			//Lives Count
			GUI.Label (new Rect(260,820, Screen.width / 1, Screen.height / 1), "X "+TotalLives2, MoneyNumbers);
				if(Char1IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Matt.", CharChosen);
				if(Char2IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Chip.", CharChosen);
				if(Char3IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Aria.", CharChosen);
				if(Char4IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Huey.", CharChosen);
				if(Char5IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Ben.", CharChosen);
				if(Char6IsChosen2==true)
					GUI.Label (new Rect(250,790, Screen.width / 7, Screen.height / 13), "You will play as Drake.", CharChosen);
			if(GUI.Button (new Rect((250),(720),(Screen.width/10),(Screen.height/13)), "Character Selection") && ShowHelpers2 == false)
			{
				if(ShowChars2 == false)
					ShowChars2 = true;
				else
					ShowChars2 = false;
			}
			if(GUI.Button (new Rect((340),(820),(Screen.width/18),(Screen.height/20)), "Helper") && ShowChars2 == false)
			{
				if(ShowHelpers2 == false)
					ShowHelpers2 = true;
				else
					ShowHelpers2 = false;
			}
			}
			// Player 2's helper and character panels mirror player 1's at x 250, but write
			// "HasHelper2" and "Character2" and send no network RPCs.
			if(ShowHelpers2 == true)
			{
				if(GUI.Button (new Rect((250),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowHelpers2 = false;
					ShowHelpers2Page2 = true;
				}
				if(GUI.Button (new Rect((350),(350),(Screen.width/20),(Screen.height/23)), "None"))
				{
					PlayerPrefs.SetInt("HasHelper2",0);
					RemoveHelper2();
				}
				if(GUI.Button (new Rect((250),(390),(Screen.width/10),(Screen.height/13)), "MudFish x"+MudFishCount) && MudFishCount!=0 && MudFishChosenCount<MudFishCount)
				{
					RemoveHelper2();
					PlayerPrefs.SetInt("HasHelper2",1);
					MudFishChosenCount+=1;
				}
				if(GUI.Button (new Rect((250),(470),(Screen.width/10),(Screen.height/13)), "Parrot x"+ParrotCount) && ParrotCount!=0 && ParrotChosenCount<ParrotCount)
				{
					RemoveHelper2();
					PlayerPrefs.SetInt("HasHelper2",2);
					ParrotChosenCount+=1;
				}
				if(GUI.Button (new Rect((250),(550),(Screen.width/10),(Screen.height/13)), "Monkey x"+MonkeyCount) && MonkeyCount!=0 && MonkeyChosenCount<MonkeyCount)
				{
					RemoveHelper2();
					PlayerPrefs.SetInt("HasHelper2",3);
					MonkeyChosenCount+=1;
				}
				if(GUI.Button (new Rect((250),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper2",2);
				}
			}
			if(ShowHelpers2Page2 == true)
			{
				if(GUI.Button (new Rect((250),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowHelpers2 = true;
					ShowHelpers2Page2 = false;
				}
				if(GUI.Button (new Rect((250),(390),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper2",1);
				}
				if(GUI.Button (new Rect((250),(470),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper2",2);
				}
				if(GUI.Button (new Rect((250),(550),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper2",2);
				}
				if(GUI.Button (new Rect((250),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper2",2);
				}
			}
			if(ShowChars2 == true)
			{
				if(GUI.Button (new Rect((250),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowChars2 = false;
					ShowChars2Page2 = true;
				}
				// The shared ChosenByOther flags gate every player's buttons, so player 2 cannot
				// take a character that player 1, 3 or 4 holds.
				if(GUI.Button (new Rect((250),(390),(Screen.width/10),(Screen.height/13)), "Matt") && Char1IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character2",1);
					Char1IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((250),(470),(Screen.width/10),(Screen.height/13)), "Chip") && Char2IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character2",2);
					Char2IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((250),(550),(Screen.width/10),(Screen.height/13)), "Aria") && Char3IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character2",3);
					Char3IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((250),(630),(Screen.width/10),(Screen.height/13)), "Huey") && Char4IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character2",4);
					Char4IsChosenByOtherNow();
				}
			}
			if(ShowChars2Page2 == true)
			{
				if(GUI.Button (new Rect((250),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowChars2 = true;
					ShowChars2Page2 = false;
				}
				if(BenUnlocked == 1)
				{
					if(GUI.Button (new Rect((250),(390),(Screen.width/10),(Screen.height/13)), "Ben") && Char5IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character2",5);
						Char5IsChosenByOtherNow();
					}
				}
				if(TutLevelsUnlocked == 4)
				{
					if(GUI.Button (new Rect((250),(470),(Screen.width/10),(Screen.height/13)), "Drake") && Char6IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character2",6);
						Char6IsChosenByOtherNow();
					}
				}
			}
			//Third Player Checks
			if(PlayerCount>2)
			{
			//Lives Count
			GUI.Label (new Rect(1460,820, Screen.width / 1, Screen.height / 1), "X "+TotalLives3, MoneyNumbers);
				if(Char1IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Matt.", CharChosen);
				if(Char2IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Chip.", CharChosen);
				if(Char3IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Aria.", CharChosen);
				if(Char4IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Huey.", CharChosen);
				if(Char5IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Ben.", CharChosen);
				if(Char6IsChosen3==true)
					GUI.Label (new Rect(1450,790, Screen.width / 7, Screen.height / 13), "You will play as Drake.", CharChosen);
			if(GUI.Button (new Rect((1450),(720),(Screen.width/10),(Screen.height/13)), "Character Selection") && ShowHelpers3 == false)
			{
				if(ShowChars3 == false)
					ShowChars3 = true;
				else
					ShowChars3 = false;
			}
			if(GUI.Button (new Rect((1540),(820),(Screen.width/18),(Screen.height/20)), "Helper") && ShowChars3 == false)
			{
				if(ShowHelpers3 == false)
					ShowHelpers3 = true;
				else
					ShowHelpers3 = false;
			}
			}
			// Player 3's panels mirror player 1's, using "HasHelper3", RemoveHelper3 and
			// "Character3".
			if(ShowHelpers3 == true)
			{
				if(GUI.Button (new Rect((1450),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowHelpers3 = false;
					ShowHelpers3Page2 = true;
				}
				if(GUI.Button (new Rect((1550),(350),(Screen.width/20),(Screen.height/23)), "None"))
				{
					PlayerPrefs.SetInt("HasHelper3",0);
					RemoveHelper3();
				}
				if(GUI.Button (new Rect((1450),(390),(Screen.width/10),(Screen.height/13)), "MudFish x"+MudFishCount) && MudFishCount!=0 && MudFishChosenCount<MudFishCount)
				{
					RemoveHelper3();
					PlayerPrefs.SetInt("HasHelper3",1);
					MudFishChosenCount+=1;
				}
				if(GUI.Button (new Rect((1450),(470),(Screen.width/10),(Screen.height/13)), "Parrot x"+ParrotCount) && ParrotCount!=0 && ParrotChosenCount<ParrotCount)
				{
					RemoveHelper3();
					PlayerPrefs.SetInt("HasHelper3",2);
					ParrotChosenCount+=1;
				}
				if(GUI.Button (new Rect((1450),(550),(Screen.width/10),(Screen.height/13)), "Monkey x"+MonkeyCount) && MonkeyCount!=0 && MonkeyChosenCount<MonkeyCount)
				{
					RemoveHelper3();
					PlayerPrefs.SetInt("HasHelper3",3);
					MonkeyChosenCount+=1;
				}
				if(GUI.Button (new Rect((1450),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper3",2);
				}
			}
			if(ShowHelpers3Page2 == true)
			{
				if(GUI.Button (new Rect((1450),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowHelpers3 = true;
					ShowHelpers3Page2 = false;
				}
				if(GUI.Button (new Rect((1450),(390),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper3",1);
				}
				if(GUI.Button (new Rect((1450),(470),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper3",2);
				}
				if(GUI.Button (new Rect((1450),(550),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper3",2);
				}
				if(GUI.Button (new Rect((1450),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper3",2);
				}
			}
			if(ShowChars3 == true)
			{
				if(GUI.Button (new Rect((1450),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowChars3 = false;
					ShowChars3Page2 = true;
				}
				if(GUI.Button (new Rect((1450),(390),(Screen.width/10),(Screen.height/13)), "Matt") && Char1IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character3",1);
					Char1IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1450),(470),(Screen.width/10),(Screen.height/13)), "Chip") && Char2IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character3",2);
					Char2IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1450),(550),(Screen.width/10),(Screen.height/13)), "Aria") && Char3IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character3",3);
					Char3IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1450),(630),(Screen.width/10),(Screen.height/13)), "Huey") && Char4IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character3",4);
					Char4IsChosenByOtherNow();
				}
			}
			if(ShowChars3Page2 == true)
			{
				if(GUI.Button (new Rect((1450),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowChars3 = true;
					ShowChars3Page2 = false;
				}
				if(BenUnlocked == 1)
				{
					if(GUI.Button (new Rect((1450),(390),(Screen.width/10),(Screen.height/13)), "Ben") && Char5IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character3",5);
						Char5IsChosenByOtherNow();
					}
				}
				if(TutLevelsUnlocked == 4)
				{
					if(GUI.Button (new Rect((1450),(470),(Screen.width/10),(Screen.height/13)), "Drake") && Char6IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character3",6);
						Char6IsChosenByOtherNow();
					}
				}
			}
			//Fourth Player Checks
			if(PlayerCount>3)
			{
			//Lives Count
			GUI.Label (new Rect(1660,820, Screen.width / 1, Screen.height / 1), "X "+TotalLives4, MoneyNumbers);
				if(Char1IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Matt.", CharChosen);
				if(Char2IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Chip.", CharChosen);
				if(Char3IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Aria.", CharChosen);
				if(Char4IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Huey.", CharChosen);
				if(Char5IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Ben.", CharChosen);
				if(Char6IsChosen4==true)
					GUI.Label (new Rect(1650,790, Screen.width / 7, Screen.height / 13), "You will play as Drake.", CharChosen);
			if(GUI.Button (new Rect((1650),(720),(Screen.width/10),(Screen.height/13)), "Character Selection") && ShowHelpers4 == false)
			{
				if(ShowChars4 == false)
					ShowChars4 = true;
				else
					ShowChars4 = false;
			}
			if(GUI.Button (new Rect((1740),(820),(Screen.width/18),(Screen.height/20)), "Helper") && ShowChars4 == false)
			{
				if(ShowHelpers4 == false)
					ShowHelpers4 = true;
				else
					ShowHelpers4 = false;
			}
			}
			// Player 4's panels mirror player 1's, using "HasHelper4", RemoveHelper4 and
			// "Character4".
			if(ShowHelpers4 == true)
			{
				if(GUI.Button (new Rect((1650),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowHelpers4 = false;
					ShowHelpers4Page2 = true;
				}
				if(GUI.Button (new Rect((1750),(350),(Screen.width/20),(Screen.height/23)), "None"))
				{
					PlayerPrefs.SetInt("HasHelper4",0);
					RemoveHelper4();
				}
				if(GUI.Button (new Rect((1650),(390),(Screen.width/10),(Screen.height/13)), "MudFish x"+MudFishCount) && MudFishCount!=0 && MudFishChosenCount<MudFishCount)
				{
					RemoveHelper4();
					PlayerPrefs.SetInt("HasHelper4",1);
					MudFishChosenCount+=1;
				}
				if(GUI.Button (new Rect((1650),(470),(Screen.width/10),(Screen.height/13)), "Parrot x"+ParrotCount) && ParrotCount!=0 && ParrotChosenCount<ParrotCount)
				{
					RemoveHelper4();
					PlayerPrefs.SetInt("HasHelper4",2);
					ParrotChosenCount+=1;
				}
				if(GUI.Button (new Rect((1650),(550),(Screen.width/10),(Screen.height/13)), "Monkey x"+MonkeyCount) && MonkeyCount!=0 && MonkeyChosenCount<MonkeyCount)
				{
					RemoveHelper4();
					PlayerPrefs.SetInt("HasHelper4",3);
					MonkeyChosenCount+=1;
				}
				if(GUI.Button (new Rect((1650),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper4",2);
				}
			}
			if(ShowHelpers4Page2 == true)
			{
				if(GUI.Button (new Rect((1650),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowHelpers4 = true;
					ShowHelpers4Page2 = false;
				}
				if(GUI.Button (new Rect((1650),(390),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper4",1);
				}
				if(GUI.Button (new Rect((1650),(470),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper4",2);
				}
				if(GUI.Button (new Rect((1650),(550),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper4",2);
				}
				if(GUI.Button (new Rect((1650),(630),(Screen.width/10),(Screen.height/13)), "???") && MudFishCount!=0)
				{
					PlayerPrefs.SetInt("HasHelper4",2);
				}
			}
			if(ShowChars4 == true)
			{
				if(GUI.Button (new Rect((1650),(350),(Screen.width/20),(Screen.height/23)), "->"))
				{
					ShowChars4 = false;
					ShowChars4Page2 = true;
				}
				if(GUI.Button (new Rect((1650),(390),(Screen.width/10),(Screen.height/13)), "Matt") && Char1IsChosenByOther==false)
				{
						PlayerPrefs.SetInt("Character4",1);
					Char1IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1650),(470),(Screen.width/10),(Screen.height/13)), "Chip") && Char2IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character4",2);
					Char2IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1650),(550),(Screen.width/10),(Screen.height/13)), "Aria") && Char3IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character4",3);
					Char3IsChosenByOtherNow();
				}
				if(GUI.Button (new Rect((1650),(630),(Screen.width/10),(Screen.height/13)), "Huey") && Char4IsChosenByOther==false)
				{
					PlayerPrefs.SetInt("Character4",4);
					Char4IsChosenByOtherNow();
				}
			}
			if(ShowChars4Page2 == true)
			{
				if(GUI.Button (new Rect((1650),(350),(Screen.width/20),(Screen.height/23)), "<-"))
				{
					ShowChars4 = true;
					ShowChars4Page2 = false;
				}
				if(BenUnlocked == 1)
				{
					if(GUI.Button (new Rect((1650),(390),(Screen.width/10),(Screen.height/13)), "Ben") && Char5IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character4",5);
						Char5IsChosenByOtherNow();
					}
				}
				if(TutLevelsUnlocked == 4)
				{
					if(GUI.Button (new Rect((1650),(470),(Screen.width/10),(Screen.height/13)), "Drake") && Char6IsChosenByOther==false)
					{
						PlayerPrefs.SetInt("Character4",6);
						Char6IsChosenByOtherNow();
					}
				}
			}
			//Main Menu
			if(GUI.Button(new Rect(30,110,Screen.width/8,Screen.height/13),"Return to Main Menu"))
			{
				PlayerPrefs.Save();
				Application.LoadLevel("Menu");
			}
			//Icon Display
			if(PlayerNum == 1)
			GUI.DrawTexture(new Rect(60,780,Screen.width/15,Screen.height/8),CharacterIcon);
			if(PlayerNum == 2)
			GUI.DrawTexture(new Rect(310,780,Screen.width/15,Screen.height/8),CharacterIcon);
			if(PlayerNum == 3)
			GUI.DrawTexture(new Rect(560,780,Screen.width/15,Screen.height/8),CharacterIcon);
			if(PlayerNum == 4)
			GUI.DrawTexture(new Rect(810,780,Screen.width/15,Screen.height/8),CharacterIcon);
			
			// With no braces, the inner if is the body of this one. The Number of Local Players
			// button is drawn only when MultiP is 0.
			if(MultiP == 0)
			if(GUI.Button (new Rect((750),(20),(Screen.width/8),(Screen.height/13)), "Number of Local Players"))
			{
				if(ShowPlayerNumber == false)
					ShowPlayerNumber = true;
				else
					ShowPlayerNumber = false;
			}
			// Sets PlayerCount directly. Update saves it next frame and then applies or ignores
			// players 2–4's saved characters.
			if(ShowPlayerNumber==true)
			{
				if(GUI.Button (new Rect((750),(70),(Screen.width/8),(Screen.height/13)), "1"))
					PlayerCount = 1;
				if(GUI.Button (new Rect((750),(130),(Screen.width/8),(Screen.height/13)), "2"))
					PlayerCount = 2;
				if(GUI.Button (new Rect((750),(190),(Screen.width/8),(Screen.height/13)), "3"))
					PlayerCount = 3;
				if(GUI.Button (new Rect((750),(250),(Screen.width/8),(Screen.height/13)), "4"))
					PlayerCount = 4;
			}
			// Bottom HUD per active player: character icon, then the helper box with the matching
			// helper texture drawn over it in the same rect. Code 0, or any value other than 1–3,
			// leaves the empty box showing.
			if(PlayerCount > 0)
			{
				GUI.DrawTexture(new Rect(80,880,Screen.width/15,Screen.height/8),CharacterIcon);
				GUI.DrawTexture(new Rect(200,900,Screen.width/24,Screen.height/12),HelperBox);
				if(HasHelper == 1)
					GUI.DrawTexture(new Rect(200,900,Screen.width/24,Screen.height/12),HelperMudFish);
				if(HasHelper == 2)
					GUI.DrawTexture(new Rect(200,900,Screen.width/24,Screen.height/12),HelperParrot);
				if(HasHelper == 3)
					GUI.DrawTexture(new Rect(200,900,Screen.width/24,Screen.height/12),HelperMonkey);
			}
			if(PlayerCount > 1)
			{
				GUI.DrawTexture(new Rect(280,880,Screen.width/15,Screen.height/8),CharacterIconP2);
				GUI.DrawTexture(new Rect(400,900,Screen.width/24,Screen.height/12),HelperBox);
				if(HasHelper2 == 1)
					GUI.DrawTexture(new Rect(400,900,Screen.width/24,Screen.height/12),HelperMudFish);
				if(HasHelper2 == 2)
					GUI.DrawTexture(new Rect(400,900,Screen.width/24,Screen.height/12),HelperParrot);
				if(HasHelper2 == 3)
					GUI.DrawTexture(new Rect(400,900,Screen.width/24,Screen.height/12),HelperMonkey);
			}
			if(PlayerCount > 2)
			{
				GUI.DrawTexture(new Rect(1480,880,Screen.width/15,Screen.height/8),CharacterIconP3);
				GUI.DrawTexture(new Rect(1600,900,Screen.width/24,Screen.height/12),HelperBox);
				if(HasHelper3 == 1)
					GUI.DrawTexture(new Rect(1600,900,Screen.width/24,Screen.height/12),HelperMudFish);
				if(HasHelper3 == 2)
					GUI.DrawTexture(new Rect(1600,900,Screen.width/24,Screen.height/12),HelperParrot);
				if(HasHelper3 == 3)
					GUI.DrawTexture(new Rect(1600,900,Screen.width/24,Screen.height/12),HelperMonkey);
			}
			if(PlayerCount > 3)
			{
				GUI.DrawTexture(new Rect(1680,880,Screen.width/15,Screen.height/8),CharacterIconP4);
				GUI.DrawTexture(new Rect(1800,900,Screen.width/24,Screen.height/12),HelperBox);
				if(HasHelper4 == 1)
					GUI.DrawTexture(new Rect(1800,900,Screen.width/24,Screen.height/12),HelperMudFish);
				if(HasHelper4 == 2)
					GUI.DrawTexture(new Rect(1800,900,Screen.width/24,Screen.height/12),HelperParrot);
				if(HasHelper4 == 3)
					GUI.DrawTexture(new Rect(1800,900,Screen.width/24,Screen.height/12),HelperMonkey);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the chosen counts from the four saved helper codes. Example: codes 1, 1, 2, 0 add 2
	/// to MudFishChosenCount and 1 to ParrotChosenCount. It only adds, so it relies on the counts
	/// being zero, as they are when Start calls it once.
	/// </summary>
	public virtual void  HelperCheck ()
	{
		if(HasHelper==1)
			MudFishChosenCount+=1;
		else if(HasHelper==2)
			ParrotChosenCount+=1;
		else if(HasHelper==3)
			MonkeyChosenCount+=1;
		if(HasHelper2==1)
			MudFishChosenCount+=1;
		else if(HasHelper2==2)
			ParrotChosenCount+=1;
		else if(HasHelper2==3)
			MonkeyChosenCount+=1;
		if(HasHelper3==1)
			MudFishChosenCount+=1;
		else if(HasHelper3==2)
			ParrotChosenCount+=1;
		else if(HasHelper3==3)
			MonkeyChosenCount+=1;
		if(HasHelper4==1)
			MudFishChosenCount+=1;
		else if(HasHelper4==2)
			ParrotChosenCount+=1;
		else if(HasHelper4==3)
			MonkeyChosenCount+=1;
	}
	
	/// <summary>
	/// Frees player 1's current helper in the chosen counts; code 0 changes nothing. Callers run it
	/// before saving the new code, so the old code is the one released.
	/// </summary>
	public virtual void  RemoveHelper ()
	{
		if(HasHelper==1)
			MudFishChosenCount-=1;
		else if(HasHelper==2)
			ParrotChosenCount-=1;
		else if(HasHelper==3)
			MonkeyChosenCount-=1;
	}
	
	/// <summary>
	/// Same as RemoveHelper for player 2's code.
	/// </summary>
	public virtual void  RemoveHelper2 ()
	{
		if(HasHelper2==1)
			MudFishChosenCount-=1;
		else if(HasHelper2==2)
			ParrotChosenCount-=1;
		else if(HasHelper2==3)
			MonkeyChosenCount-=1;
	}
	
	/// <summary>
	/// Same as RemoveHelper for player 3's code.
	/// </summary>
	public virtual void  RemoveHelper3 ()
	{
		if(HasHelper3==1)
			MudFishChosenCount-=1;
		else if(HasHelper3==2)
			ParrotChosenCount-=1;
		else if(HasHelper3==3)
			MonkeyChosenCount-=1;
	}
	
	/// <summary>
	/// Same as RemoveHelper for player 4's code.
	/// </summary>
	public virtual void  RemoveHelper4 ()
	{
		if(HasHelper4==1)
			MudFishChosenCount-=1;
		else if(HasHelper4==2)
			ParrotChosenCount-=1;
		else if(HasHelper4==3)
			MonkeyChosenCount-=1;
	}
	
	/// <summary>
	/// Each pair below sets or clears one shared claim flag. Update clears flags for numbers no
	/// active player holds, then sets them again for held ones, and OnGUI sets them on a pick.
	/// </summary>
	public virtual void  Char1IsChosenByOtherNow ()
	{
		Char1IsChosenByOther = true;
	}

	public virtual void  Char1IsNOTChosenByOtherNow ()
	{
		Char1IsChosenByOther = false;
	}
	
	public virtual void  Char2IsChosenByOtherNow ()
	{
		Char2IsChosenByOther = true;
	}

	public virtual void  Char2IsNOTChosenByOtherNow ()
	{
		Char2IsChosenByOther = false;
	}
	
	public virtual void  Char3IsChosenByOtherNow ()
	{
		Char3IsChosenByOther = true;
	}

	public virtual void  Char3IsNOTChosenByOtherNow ()
	{
		Char3IsChosenByOther = false;
	}
	
	public virtual void  Char4IsChosenByOtherNow ()
	{
		Char4IsChosenByOther = true;
	}

	public virtual void  Char4IsNOTChosenByOtherNow ()
	{
		Char4IsChosenByOther = false;
	}
	
	public virtual void  Char5IsChosenByOtherNow ()
	{
		Char5IsChosenByOther = true;
	}

	public virtual void  Char5IsNOTChosenByOtherNow ()
	{
		Char5IsChosenByOther = false;
	}
	
	public virtual void  Char6IsChosenByOtherNow ()
	{
		Char6IsChosenByOther = true;
	}

	public virtual void  Char6IsNOTChosenByOtherNow ()
	{
		Char6IsChosenByOther = false;
	}
	
	/// <summary>
	/// Sets PlayerNum, which only decides where OnGUI draws player 1's icon in the row of four
	/// slots.
	/// </summary>
	[RPC]
	public virtual void Player1()
	{
		PlayerNum = 1;
	}

	[RPC]
	public virtual void Player2()
	{
		PlayerNum = 2;
	}
	
	[RPC]
	public virtual void Player3()
	{
		PlayerNum = 3;
	}
	
	[RPC]
	public virtual void Player4()
	{
		PlayerNum = 4;
	}
}
