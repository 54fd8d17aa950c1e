/*
 * Drives a level-select map: each frame Update reads progress from PlayerPrefs and turns arrow
 * keys into a selected level, or a selected world when the world map is shown. It clamps that
 * selection to the unlocked range, glides this object toward the matching marker and loads the
 * chosen scene on Return. Currentlevel and WorldMap are shared state that Update derives from each
 * other, and the Lockmovement coroutine spaces steps through Movelock. OnGUI draws the name, the
 * score and a frame, and asks components on this GameObject to draw each sphere whose PlayerPrefs
 * key exists. A networked LoadLevel RPC and a one-shot music starter complete it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add a NetworkView alongside this script, which Awake and the RPC
/// methods rely on.
/// </summary>
[System.Serializable, RequireComponent(typeof(NetworkView))]
public class MapController : MonoBehaviour
{
	/// <summary>
	/// TheCam and TheCam2 are sent Turnoncam or Turnoffcam by Update every frame: TheCam is on
	/// while the level view is shown, TheCam2 while the world map is shown.
	/// </summary>
	public Transform TheCam;
	public Transform TheCam2;
	public AudioClip W1Music;
	/// <summary>
	/// Start and StartMusicW1 both reset this to 0.4 before it reaches the AudioSource, so any
	/// Inspector value is overwritten.
	/// </summary>
	public float MusicVolume = 1f;
	/// <summary>
	/// Set once the map music has been started; while true StartMusicW1 does nothing, and
	/// RestartMusicLock clears it for 0.1 seconds.
	/// </summary>
	public bool MusicLock;
	/// <summary>
	/// Name of the current stop, set by Update when a marker block matches and drawn large by
	/// OnGUI; on frames where no block matches it keeps its last value.
	/// </summary>
	public string LEVELNAME;
	/// <summary>
	/// Copied from the TotalScore PlayerPrefs key every frame and used only by the OnGUI label.
	/// </summary>
	public int TotalScore;
	/// <summary>
	/// Selected level: 0 is Town and 1 to 69 are scenes loaded by build index. Update keeps it
	/// within 0 to 69 and no higher than the LevelsUnlocked count, stepping it back one per frame
	/// when it overshoots.
	/// </summary>
	public int Currentlevel;
	/// <summary>
	/// Stays false until Start has read the saved level, so Update does not overwrite the
	/// CurrentLevel key with the startup value during the first 0.1 seconds.
	/// </summary>
	public bool Countingcurrentlevel;
	/// <summary>
	/// Side branch position on levels 2 and 5: 0 is the main stop, 1 and 2 are side stops. Update
	/// keeps it within 0 to 2 and resets it to 0 on other levels.
	/// </summary>
	public int CurrentSideLevel;
	/// <summary>
	/// Lerp rate per second: each frame covers deltaTime*Movespeed of the remaining distance, for
	/// example 1.5/60 = 2.5% at 60 fps, so the marker eases in and slows as it nears the target.
	/// </summary>
	public float Movespeed = 1.5f;
	/// <summary>
	/// True for 0.7 seconds after each step; arrow keys are ignored while it is set.
	/// </summary>
	public bool Movelock;
	/// <summary>
	/// Frame drawn behind the spheres for ordinary levels; SphereFrameSingle is for Town and levels
	/// 6, 13, 20, 28, 35, 42, 49 and 56, SphereFrameARTIFACT for level 69.
	/// </summary>
	public Texture SphereFrame;
	public Texture SphereFrameSingle;
	public Texture SphereFrameARTIFACT;
	public Texture Spheres;
	/// <summary>
	/// Holds the prefix passed to the most recent LoadLevel RPC.
	/// </summary>
	private int lastLevelPrefix;
	/// <summary>
	/// Read from the MultiplayerMode key each frame: 0 gives full single-player control, and 1 lets
	/// only the server move the selection.
	/// </summary>
	private int MPMode;
	/// <summary>
	/// Refilled every frame with all objects currently tagged MapButton.
	/// </summary>
	public GameObject[] Buttons;
	/// <summary>
	/// World markers: while the world map is on, WorldMap n glides this object toward PositionWn.
	/// </summary>
	public Transform PositionW1;
	public Transform PositionW2;
	public Transform PositionW3;
	public Transform PositionW4;
	public Transform PositionW5;
	public Transform PositionW6;
	public Transform PositionW7;
	public Transform PositionW8;
	public Transform PositionW9;
	/// <summary>
	/// Level markers: PositionLvlN is the target for level N; 2a, 5a and 5b are the side stops
	/// reached with CurrentSideLevel 1 or 2.
	/// </summary>
	public Transform PositionLvl0;
	public Transform PositionLvl1;
	public Transform PositionLvl2;
	public Transform PositionLvl2a;
	public Transform PositionLvl3;
	public Transform PositionLvl4;
	public Transform PositionLvl5;
	public Transform PositionLvl5a;
	public Transform PositionLvl5b;
	public Transform PositionLvl6;
	public Transform PositionLvl7;
	public Transform PositionLvl8;
	public Transform PositionLvl9;
	public Transform PositionLvl10;
	public Transform PositionLvl11;
	public Transform PositionLvl12;
	public Transform PositionLvl13;
	public Transform PositionLvl14;
	public Transform PositionLvl15;
	public Transform PositionLvl16;
	public Transform PositionLvl17;
	public Transform PositionLvl18;
	public Transform PositionLvl19;
	public Transform PositionLvl20;
	public Transform PositionLvl21;
	public Transform PositionLvl22;
	public Transform PositionLvl23;
	public Transform PositionLvl24;
	public Transform PositionLvl25;
	public Transform PositionLvl26;
	public Transform PositionLvl27;
	public Transform PositionLvl28;
	public Transform PositionLvl29;
	public Transform PositionLvl30;
	public Transform PositionLvl31;
	public Transform PositionLvl32;
	public Transform PositionLvl33;
	public Transform PositionLvl34;
	public Transform PositionLvl35;
	public Transform PositionLvl36;
	public Transform PositionLvl37;
	public Transform PositionLvl38;
	public Transform PositionLvl39;
	public Transform PositionLvl40;
	public Transform PositionLvl41;
	public Transform PositionLvl42;
	public Transform PositionLvl43;
	public Transform PositionLvl44;
	public Transform PositionLvl45;
	public Transform PositionLvl46;
	public Transform PositionLvl47;
	public Transform PositionLvl48;
	public Transform PositionLvl49;
	public Transform PositionLvl50;
	public Transform PositionLvl51;
	public Transform PositionLvl52;
	public Transform PositionLvl53;
	public Transform PositionLvl54;
	public Transform PositionLvl55;
	public Transform PositionLvl56;
	public Transform PositionLvl57;
	public Transform PositionLvl58;
	public Transform PositionLvl59;
	public Transform PositionLvl60;
	public Transform PositionLvl61;
	public Transform PositionLvl62;
	public Transform PositionLvl63;
	public Transform PositionLvl64;
	public Transform PositionLvl65;
	public Transform PositionLvl66;
	public Transform PositionLvl67;
	public Transform PositionLvl68;
	public Transform PositionLvl69;
	/// <summary>
	/// Changed only through WorldMapOnNow and WorldMapOffNow; it selects the live camera and
	/// whether arrow keys move WorldMap or Currentlevel.
	/// </summary>
	private bool WorldMapOn;
	/// <summary>
	/// Selected world, 1 to 9. It starts at 0, which the first Update turns into 1, so every
	/// session begins with a 0.7 second input lock.
	/// </summary>
	private int WorldMap;
	/// <summary>
	/// Font used by both OnGUI labels.
	/// </summary>
	public Font TheFont;

	/// <summary>
	/// Each call runs its own timer, and overlapping calls do not extend the lock: calls at 0 s and
	/// 0.5 s both set Movelock, but the first clears it at 0.7 s, not 1.2 s. A held arrow key
	/// therefore steps about once every 0.7 seconds.
	/// </summary>
	public IEnumerator Lockmovement()
	{
		Movelock = true;
		yield return new WaitForSeconds(0.7f);
		Movelock = false;
	}

	/// <summary>
	/// Runs as a coroutine. The music starts at once; the saved level is read only after 0.1
	/// seconds, and only then is Countingcurrentlevel turned on so that Update starts writing the
	/// selection back.
	/// </summary>
	public IEnumerator Start()
	{
		MusicVolume = 0.4f;
		StartCoroutine_Auto(StartMusicW1());
		yield return new WaitForSeconds(0.1f);
		// GetInt returns 0 for a missing key, so a first run starts on Town.
		Currentlevel = PlayerPrefs.GetInt("CurrentLevel");
		Countingcurrentlevel = true;
	}

	/// <summary>
	/// Level-prefix load for Unity networking: outgoing group 0 traffic and incoming message
	/// processing stop before the scene changes, and the new prefix gives network view IDs of the
	/// new level a different prefix, so late messages addressed to the old level are dropped.
	/// </summary>
	[RPC]
	public IEnumerator LoadLevel(string level, int levelPrefix)
	{
		lastLevelPrefix = levelPrefix;
		// This object's own NetworkView is moved to group 1 in Awake, so turning off group 0 does
		// not silence it.
		Network.SetSendingEnabled(0, false);
		// With the queue held, incoming RPCs wait instead of reaching objects of the scene being
		// unloaded.
		Network.isMessageQueueRunning = false;
		Network.SetLevelPrefix(levelPrefix);
		// Application.LoadLevel completes at the end of the frame, so the two yields below wait
		// until the new scene's objects exist before messages flow again.
		Application.LoadLevel(level);
		yield return null;
		yield return null;
		Network.isMessageQueueRunning = true;
		Network.SetSendingEnabled(0, true);
		int i = 0;
		// Every GameObject in the new scene receives OnNetworkLoadedLevel; DontRequireReceiver
		// lets objects without that method ignore it without an error being logged.
		GameObject[] array = (GameObject[])FindObjectsOfType(typeof(GameObject));
		int length = array.Length;
		while (i < length)
		{
			array[i].SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
			i++;
		}
	}

	/// <summary>
	/// Order matters here: progress is read, WorldMap and Currentlevel are clamped and derived from
	/// each other, input adjusts them, and only then are the marker moved and Return checked. A
	/// step taken this frame is therefore clamped at the start of the next one.
	/// </summary>
	[RPC]
	public virtual void Update()
	{
		MPMode = PlayerPrefs.GetInt("MultiplayerMode");
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		// @int is the number of unlocked levels; every gate below compares against it, so level N
		// needs a value of at least N.
		int @int = PlayerPrefs.GetInt("LevelsUnlocked");
		PlayerPrefs.SetInt("HasReachedCheckPoint", 0);
		if (Countingcurrentlevel)
		{
			// Written every frame so the selection is kept across scene changes; the
			// PlayerPrefs.Save before each load flushes it to disk.
			PlayerPrefs.SetInt("CurrentLevel", Currentlevel);
		}
		Buttons = GameObject.FindGameObjectsWithTag("MapButton");
		// Holding K raises LevelsUnlocked to 100 and saves it; since the highest level gate is
		// @int > 68 and the highest world gate 57, every level and world opens.
		if (Input.GetKey("k"))
		{
			@int = 100;
			PlayerPrefs.SetInt("LevelsUnlocked", @int);
			PlayerPrefs.Save();
		}
		// Both cameras are messaged every frame rather than only on a change, so the live camera
		// follows WorldMapOn within one frame of a switch.
		if (WorldMapOn)
		{
			TheCam.SendMessage("Turnoffcam");
			TheCam2.SendMessage("Turnoncam");
		}
		else
		{
			TheCam.SendMessage("Turnoncam");
			TheCam2.SendMessage("Turnoffcam");
		}
		// WorldMap is clamped to 1 to 9 here; the 0 case also covers the field's starting value.
		if (WorldMap == 0)
		{
			WorldMap = 1;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 10)
		{
			WorldMap = 9;
			StartCoroutine_Auto(Lockmovement());
		}
		// A world is selectable only once its first level is unlocked; otherwise the selection
		// falls back one world. The thresholds match the first-level table below.
		if (WorldMap == 2 && @int < 7)
		{
			WorldMap = 1;
			StartCoroutine_Auto(Lockmovement());
		}
		// Example: with 10 levels unlocked, pressing up from world 2 gives 3 on one frame, and
		// here it drops back to 2 because 10 is below 14.
		if (WorldMap == 3 && @int < 14)
		{
			WorldMap = 2;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 4 && @int < 21)
		{
			WorldMap = 3;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 5 && @int < 29)
		{
			WorldMap = 4;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 6 && @int < 36)
		{
			WorldMap = 5;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 7 && @int < 43)
		{
			WorldMap = 6;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 8 && @int < 50)
		{
			WorldMap = 7;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 9 && @int < 57)
		{
			WorldMap = 8;
			StartCoroutine_Auto(Lockmovement());
		}
		if (WorldMap == 10 && @int < 70)
		{
			WorldMap = 9;
			StartCoroutine_Auto(Lockmovement());
		}
		// With the world map on, the selected world pins Currentlevel to its first level, so the
		// range checks below map it back to the same world and leaving the map resumes there.
		// Example: WorldMap 4 sets Currentlevel 21.
		if (WorldMapOn && WorldMap == 1)
		{
			// Each frame closes deltaTime*Movespeed of the remaining gap to the world marker.
			transform.position = Vector3.Lerp(transform.position, PositionW1.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Mountains";
			Currentlevel = 1;
		}
		if (WorldMapOn && WorldMap == 2)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW2.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Coast";
			Currentlevel = 7;
		}
		if (WorldMapOn && WorldMap == 3)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW3.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Cave";
			Currentlevel = 14;
		}
		if (WorldMapOn && WorldMap == 4)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW4.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Darklands";
			Currentlevel = 21;
		}
		if (WorldMapOn && WorldMap == 5)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW5.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Jungle";
			Currentlevel = 29;
		}
		if (WorldMapOn && WorldMap == 6)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW6.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Deserted Factory";
			Currentlevel = 36;
		}
		if (WorldMapOn && WorldMap == 7)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW7.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Floating Temples";
			Currentlevel = 43;
		}
		if (WorldMapOn && WorldMap == 8)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW8.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Fire Valley";
			Currentlevel = 50;
		}
		if (WorldMapOn && WorldMap == 9)
		{
			transform.position = Vector3.Lerp(transform.position, PositionW9.position, Time.deltaTime * Movespeed);
			LEVELNAME = "Land of darkness";
			Currentlevel = 57;
		}
		// Level-to-world mapping that keeps WorldMap in step with level navigation: 0-6 world 1,
		// 7-13 world 2, 14-20 world 3, 21-28 world 4, 29-35 world 5, 36-42 world 6, 43-49 world 7,
		// 50-56 world 8, 57-69 world 9. Example: Currentlevel 30 gives WorldMap 5. Values outside
		// 0 to 69 leave WorldMap unchanged.
		if (Currentlevel >= 0 && Currentlevel < 7)
		{
			WorldMap = 1;
		}
		if (Currentlevel > 6 && Currentlevel < 14)
		{
			WorldMap = 2;
		}
		if (Currentlevel > 13 && Currentlevel < 21)
		{
			WorldMap = 3;
		}
		if (Currentlevel > 20 && Currentlevel < 29)
		{
			WorldMap = 4;
		}
		if (Currentlevel > 28 && Currentlevel < 36)
		{
			WorldMap = 5;
		}
		if (Currentlevel > 35 && Currentlevel < 43)
		{
			WorldMap = 6;
		}
		if (Currentlevel > 42 && Currentlevel < 50)
		{
			WorldMap = 7;
		}
		if (Currentlevel > 49 && Currentlevel < 57)
		{
			WorldMap = 8;
		}
		if (Currentlevel > 56 && Currentlevel < 70)
		{
			WorldMap = 9;
		}
		// Upper bound: 69 is the last level.
		if (Currentlevel == 70)
		{
			Currentlevel = 69;
			StartCoroutine_Auto(Lockmovement());
		}
		// Keeps the selection at or below the unlocked count, one step per frame. Example: with
		// LevelsUnlocked 5, pressing up on level 5 gives 6 for one frame; the next frame brings it
		// back to 5 and locks input.
		if (Currentlevel > @int)
		{
			Currentlevel--;
			StartCoroutine_Auto(Lockmovement());
		}
		// Lower bound: 0 is Town.
		if (Currentlevel == -1)
		{
			Currentlevel = 0;
			StartCoroutine_Auto(Lockmovement());
		}
		// Bounds CurrentSideLevel to 0 to 2, with the same input lock as the level bounds.
		if (CurrentSideLevel == 3)
		{
			CurrentSideLevel = 2;
			StartCoroutine_Auto(Lockmovement());
		}
		if (CurrentSideLevel == -1)
		{
			CurrentSideLevel = 0;
			StartCoroutine_Auto(Lockmovement());
		}
		// Single-player input: up and down step the level, or the world when the world map is on,
		// and each step locks input for 0.7 seconds. Up raises the index.
		if (MPMode == 0)
		{
			// Testing !Movelock makes a held key act once per lock period rather than on every
			// frame.
			if (Input.GetKey("up") && !Movelock)
			{
				if (!WorldMapOn)
				{
					Currentlevel++;
				}
				else
				{
					// WorldMap may reach 0 or 10 here; the clamps at the start of the next frame
					// bring it back to 1 or 9.
					WorldMap++;
				}
				StartCoroutine_Auto(Lockmovement());
			}
			if (Input.GetKey("down") && !Movelock)
			{
				if (!WorldMapOn)
				{
					// Currentlevel may reach -1 here; the lower bound on the next frame returns it
					// to 0.
					Currentlevel--;
				}
				else
				{
					WorldMap--;
				}
				StartCoroutine_Auto(Lockmovement());
			}
			// Left and right move along the side branch only on levels 2 and 5; elsewhere
			// CurrentSideLevel goes back to 0 so the main stop is selected.
			if (!WorldMapOn && Currentlevel == 2 || Currentlevel == 5)
			{
				if (Input.GetKey("right") && !Movelock)
				{
					CurrentSideLevel++;
					StartCoroutine_Auto(Lockmovement());
				}
				if (Input.GetKey("left") && !Movelock)
				{
					CurrentSideLevel--;
					StartCoroutine_Auto(Lockmovement());
				}
			}
			else
			{
				CurrentSideLevel = 0;
			}
		}
		// In mode 1 input is read only on the server and only steps levels; WorldMap is not
		// changed here. The marker and Return handling below run only in mode 0.
		if (MPMode == 1 && Network.isServer)
		{
			if (Input.GetKey("up") && !Movelock)
			{
				Currentlevel++;
				StartCoroutine_Auto(Lockmovement());
			}
			if (Input.GetKey("down") && !Movelock)
			{
				Currentlevel--;
				StartCoroutine_Auto(Lockmovement());
			}
			if (Currentlevel == 2 || Currentlevel == 5)
			{
				if (Input.GetKey("right") && !Movelock)
				{
					CurrentSideLevel++;
					StartCoroutine_Auto(Lockmovement());
				}
				if (Input.GetKey("left") && !Movelock)
				{
					CurrentSideLevel--;
					StartCoroutine_Auto(Lockmovement());
				}
			}
			else
			{
				CurrentSideLevel = 0;
			}
		}
		// Level view in single-player mode: the block whose level, side stop and unlock gate all
		// match moves the marker and names the stop, and Return saves PlayerPrefs and loads that
		// scene. If no block matches, such as a side stop whose key is missing, the marker stays
		// where it is and LEVELNAME keeps its old text.
		if (MPMode == 0 && !WorldMapOn)
		{
			// Town has no unlock gate and is loaded by scene name.
			if (Currentlevel == 0)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl0.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Town";
				if (Input.GetKey("return"))
				{
					// Saving before the load flushes the CurrentLevel value written this frame,
					// along with any other PlayerPrefs changes, before the scene changes.
					PlayerPrefs.Save();
					Application.LoadLevel("Town");
				}
			}
			// From here on, level N is loaded by build index N and needs @int > N - 1, that is at
			// least N unlocked levels.
			if (Currentlevel == 1 && @int > 0)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl1.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Rolling Hills";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					// The integer overload loads the scene at build index 1 in the build settings.
					Application.LoadLevel(1);
				}
			}
			// Main stop of level 2, used only while CurrentSideLevel is 0.
			if (Currentlevel == 2 && @int > 1 && CurrentSideLevel == 0)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl2.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Winter Wonderland";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(2);
				}
			}
			// Side stop 2a opens once level 2 is unlocked and a PlayerPrefs key named after the
			// stage exists; it is loaded by scene name rather than by index.
			if (Currentlevel == 2 && CurrentSideLevel == 1 && @int > 1 && PlayerPrefs.HasKey("Green Hills"))
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl2a.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Green Hills";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel("Green Hills");
				}
			}
			if (Currentlevel == 3 && @int > 2)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl3.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Cold Storm";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(3);
				}
			}
			if (Currentlevel == 4 && @int > 3)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl4.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Prehistoric Meltdown";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(4);
				}
			}
			// Main stop of level 5, used only while CurrentSideLevel is 0.
			if (Currentlevel == 5 && @int > 4 && CurrentSideLevel == 0)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl5.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Icecold Climb";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(5);
				}
			}
			// Both side stops of level 5 use the same @int > 1 gate as 2a plus a key of their own:
			// Ice Trail is side stop 1 and Chilling Bones side stop 2.
			if (Currentlevel == 5 && CurrentSideLevel == 1 && @int > 1 && PlayerPrefs.HasKey("Ice Trail"))
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl5a.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Ice Trail";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel("Ice Trail");
				}
			}
			if (Currentlevel == 5 && CurrentSideLevel == 2 && @int > 1 && PlayerPrefs.HasKey("Chilling Bones"))
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl5b.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Chilling Bones";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel("Chilling Bones");
				}
			}
			// Level 6 closes world 1 and gets the single-sphere frame in OnGUI.
			if (Currentlevel == 6 && @int > 5)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl6.position, Time.deltaTime * Movespeed);
				LEVELNAME = "The Ice Golem";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(6);
				}
			}
			// Level 7 opens world 2; its gate of 7 unlocked levels matches WorldMap 2's gate.
			if (Currentlevel == 7 && @int > 6)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl7.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Crab Coast";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(7);
				}
			}
			if (Currentlevel == 8 && @int > 7)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl8.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Mine Bay";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(8);
				}
			}
			if (Currentlevel == 9 && @int > 8)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl9.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Seaside Cavern";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(9);
				}
			}
			if (Currentlevel == 10 && @int > 9)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl10.position, Time.deltaTime * Movespeed);
				LEVELNAME = "The Sand Castle";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(10);
				}
			}
			if (Currentlevel == 11 && @int > 10)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl11.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Deep Reef";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(11);
				}
			}
			if (Currentlevel == 12 && @int > 11)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl12.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Corall Trench";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(12);
				}
			}
			if (Currentlevel == 13 && @int > 12)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl13.position, Time.deltaTime * Movespeed);
				LEVELNAME = "The Great White Anglerfish";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(13);
				}
			}
			// Level 14 opens world 3, matching WorldMap 3's gate of 14.
			if (Currentlevel == 14 && @int > 13)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl14.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Rolling Entrance";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(14);
				}
			}
			if (Currentlevel == 15 && @int > 14)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl15.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Rusty Mine";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(15);
				}
			}
			if (Currentlevel == 16 && @int > 15)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl16.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Crystal Complex";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(16);
				}
			}
			if (Currentlevel == 17 && @int > 16)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl17.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Hanging High";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(17);
				}
			}
			if (Currentlevel == 18 && @int > 17)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl18.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Labyrinth Rails";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(18);
				}
			}
			if (Currentlevel == 19 && @int > 18)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl19.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Mine Chase";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(19);
				}
			}
			if (Currentlevel == 20 && @int > 19)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl20.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Lamivern";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(20);
				}
			}
			// Level 21 opens world 4, matching WorldMap 4's gate of 21.
			if (Currentlevel == 21 && @int > 20)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl21.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Gloomy Hills";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(21);
				}
			}
			if (Currentlevel == 22 && @int > 21)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl22.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Murky Swamp";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(22);
				}
			}
			if (Currentlevel == 23 && @int > 22)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl23.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Deep Lake";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(23);
				}
			}
			if (Currentlevel == 24 && @int > 23)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl24.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Undead Woods";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(24);
				}
			}
			if (Currentlevel == 25 && @int > 24)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl25.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Pumpkin Rush";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(25);
				}
			}
			if (Currentlevel == 26 && @int > 25)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl26.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Manor Entrance";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(26);
				}
			}
			if (Currentlevel == 27 && @int > 26)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl27.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Mystery Manor";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(27);
				}
			}
			if (Currentlevel == 28 && @int > 27)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl28.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Zippergheist";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(28);
				}
			}
			if (Currentlevel == 29 && @int > 28)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl29.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Fountain Hijinx";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(29);
				}
			}
			if (Currentlevel == 30 && @int > 29)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl30.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Tippy Totems";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(30);
				}
			}
			if (Currentlevel == 31 && @int > 30)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl31.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Foggy Falls";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(31);
				}
			}
			// Web Island has no level number of its own: level 31 stays Foggy Falls.
			else if (Currentlevel == 31 && @int > 30)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl31.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Web Island";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(31);
				}
			}
			if (Currentlevel == 32 && @int > 31)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl32.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Riverside Ride";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(32);
				}
			}
			if (Currentlevel == 33 && @int > 32)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl33.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Overgrown Ruins";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(33);
				}
			}
			if (Currentlevel == 34 && @int > 33)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl34.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Trembling Temple";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(34);
				}
			}
			if (Currentlevel == 35 && @int > 34)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl35.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Trisanthemum";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(35);
				}
			}
			if (Currentlevel == 36 && @int > 35)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl36.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Crumble Canyon";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(36);
				}
			}
			if (Currentlevel == 37 && @int > 36)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl37.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Drill Thrill";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(37);
				}
			}
			if (Currentlevel == 38 && @int > 37)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl38.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Black Valley";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(38);
				}
			}
			if (Currentlevel == 39 && @int > 38)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl39.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Breaking Mad";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(39);
				}
			}
			if (Currentlevel == 40 && @int > 39)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl40.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Steam Dream";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(40);
				}
			}
			if (Currentlevel == 41 && @int > 40)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl41.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Security Peril";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(41);
				}
			}
			if (Currentlevel == 42 && @int > 41)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl42.position, Time.deltaTime * Movespeed);
				LEVELNAME = "T4nk-02";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(42);
				}
			}
			if (Currentlevel == 43 && @int > 42)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl43.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Raising Ruins";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(43);
				}
			}
			if (Currentlevel == 44 && @int > 43)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl44.position, Time.deltaTime * Movespeed);
				LEVELNAME = "High Clouds";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(44);
				}
			}
			if (Currentlevel == 45 && @int > 44)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl45.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Skyward Fjord";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(45);
				}
			}
			if (Currentlevel == 46 && @int > 45)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl46.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Twilight Sprint";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(46);
				}
			}
			if (Currentlevel == 47 && @int > 46)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl47.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Gusty Highway";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(47);
				}
			}
			if (Currentlevel == 48 && @int > 47)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl48.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Frigid Heights";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(48);
				}
			}
			if (Currentlevel == 49 && @int > 48)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl49.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Blastmosphere";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(49);
				}
			}
			if (Currentlevel == 50 && @int > 49)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl50.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Warm Fields";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(50);
				}
			}
			if (Currentlevel == 51 && @int > 50)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl51.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Scorching Desert";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(51);
				}
			}
			if (Currentlevel == 52 && @int > 51)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl52.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Heating Canyon";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(52);
				}
			}
			if (Currentlevel == 53 && @int > 52)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl53.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Melting Mountain";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(53);
				}
			}
			if (Currentlevel == 54 && @int > 53)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl54.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Lava Coast";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(54);
				}
			}
			if (Currentlevel == 55 && @int > 54)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl55.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Magma Sea";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(55);
				}
			}
			if (Currentlevel == 56 && @int > 55)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl56.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Skullzilla";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(56);
				}
			}
			// Level 57 opens world 9, the last world, which runs up to level 69.
			if (Currentlevel == 57 && @int > 56)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl57.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Dark Field";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(57);
				}
			}
			if (Currentlevel == 58 && @int > 57)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl58.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Cold Night";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(58);
				}
			}
			if (Currentlevel == 59 && @int > 58)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl59.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Spooky Highlands";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(59);
				}
			}
			if (Currentlevel == 60 && @int > 59)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl60.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Black Cave";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(60);
				}
			}
			if (Currentlevel == 61 && @int > 60)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl61.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Dead Jungle";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(61);
				}
			}
			if (Currentlevel == 62 && @int > 61)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl62.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Lake Styx";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(62);
				}
			}
			if (Currentlevel == 63 && @int > 62)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl63.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Lost Land";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(63);
				}
			}
			if (Currentlevel == 64 && @int > 63)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl64.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Abandoned Hills";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(64);
				}
			}
			if (Currentlevel == 65 && @int > 64)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl65.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Death Track";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(65);
				}
			}
			if (Currentlevel == 66 && @int > 65)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl66.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Forgotten Battlefield";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(66);
				}
			}
			if (Currentlevel == 67 && @int > 66)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl67.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Tower of Evil";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(67);
				}
			}
			if (Currentlevel == 68 && @int > 67)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl68.position, Time.deltaTime * Movespeed);
				LEVELNAME = "The Final Showdown";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(68);
				}
			}
			// Last selectable level; Currentlevel 70 is pulled back to 69 by the upper bound
			// above.
			if (Currentlevel == 69 && @int > 68)
			{
				transform.position = Vector3.Lerp(transform.position, PositionLvl69.position, Time.deltaTime * Movespeed);
				LEVELNAME = "Ultimate Evil";
				if (Input.GetKey("return"))
				{
					PlayerPrefs.Save();
					Application.LoadLevel(69);
				}
			}
		}
	}

	/// <summary>
	/// After this call Update swaps the cameras and routes up and down to WorldMap from the next
	/// frame on.
	/// </summary>
	public virtual void WorldMapOnNow()
	{
		WorldMapOn = true;
	}

	/// <summary>
	/// Back in the level view, Currentlevel still holds the first level of the world last selected
	/// on the map.
	/// </summary>
	public virtual void WorldMapOffNow()
	{
		WorldMapOn = false;
	}

	/// <summary>
	/// Immediate-mode UI that runs for several GUI events per frame, so the SendMessage calls below
	/// repeat on each event. The labels appear in both views; frames and spheres only in the level
	/// view. A depth of -10 draws this in front of OnGUI from scripts with a higher depth.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = -10;
		GUIStyle gUIStyle = new GUIStyle("label");
		gUIStyle.fontSize = 50;
		gUIStyle.font = TheFont;
		// The name's position scales with the screen: at 1920x1080 it sits at about x 835, y 225,
		// in a 500 by 500 box.
		GUI.Label(new Rect((float)Screen.width / 2.3f, (float)Screen.height / 4.8f, 500f, 500f), LEVELNAME, gUIStyle);
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		style.font = TheFont;
		// Dividing by 1 keeps the full screen size as the box; the score sits at the top left.
		GUI.Label(new Rect(30f, 10f, (float)(Screen.width / 1), (float)(Screen.height / 1)), "Total Score: " + TotalScore, style);
		if (WorldMapOn)
		{
			return;
		}
		// Ordinary levels get the three-sphere frame; Town, the closing level of worlds 1 to 8 and
		// level 69 are left out here.
		if (Currentlevel != 0 && Currentlevel != 6 && Currentlevel != 13 && Currentlevel != 20 && Currentlevel != 28 && Currentlevel != 35 && Currentlevel != 42 && Currentlevel != 49 && Currentlevel != 56 && Currentlevel != 69)
		{
			GUI.DrawTexture(new Rect((float)Screen.width / 2.3f, (float)Screen.height / 3.8f, 250f, 150f), SphereFrame);
		}
		// Town and the closing levels of worlds 1 to 8 get the single-sphere frame instead.
		if (Currentlevel == 0 || Currentlevel == 6 || Currentlevel == 13 || Currentlevel == 20 || Currentlevel == 28 || Currentlevel == 35 || Currentlevel == 42 || Currentlevel == 49 || Currentlevel == 56)
		{
			GUI.DrawTexture(new Rect((float)Screen.width / 2.3f, (float)Screen.height / 3.8f, 250f, 150f), SphereFrameSingle);
		}
		// For each level, a key W<world>_<stage>_0<n> that exists makes this GameObject handle
		// DrawSphere<n>Now. These calls use SendMessage's default option, which requires a
		// receiver on this GameObject.
		if (Currentlevel == 1)
		{
			if (PlayerPrefs.HasKey("W1_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 2)
		{
			if (PlayerPrefs.HasKey("W1_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 3)
		{
			if (PlayerPrefs.HasKey("W1_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 4)
		{
			if (PlayerPrefs.HasKey("W1_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		// Level 5's main stop and its two side stops each have their own key set, W1_5, W1_5a and
		// W1_5b; a side set is shown only when that side stop's own key exists.
		if (Currentlevel == 5 && CurrentSideLevel == 0)
		{
			if (PlayerPrefs.HasKey("W1_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 5 && CurrentSideLevel == 1 && PlayerPrefs.HasKey("Ice Trail"))
		{
			if (PlayerPrefs.HasKey("W1_5a_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5a_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5a_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 5 && CurrentSideLevel == 2 && PlayerPrefs.HasKey("Chilling Bones"))
		{
			if (PlayerPrefs.HasKey("W1_5b_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5b_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W1_5b_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		// Closing levels have a single sphere, keyed by a name of its own and drawn through the
		// second slot.
		if (Currentlevel == 6 && PlayerPrefs.HasKey("GOLEMSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		// Stage numbers restart in each world: level 7 reads W2_1 and level 12 reads W2_6.
		if (Currentlevel == 7)
		{
			if (PlayerPrefs.HasKey("W2_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 8)
		{
			if (PlayerPrefs.HasKey("W2_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 9)
		{
			if (PlayerPrefs.HasKey("W2_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 10)
		{
			if (PlayerPrefs.HasKey("W2_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 11)
		{
			if (PlayerPrefs.HasKey("W2_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 12)
		{
			if (PlayerPrefs.HasKey("W2_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W2_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 13 && PlayerPrefs.HasKey("ANGLERSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 14)
		{
			if (PlayerPrefs.HasKey("W3_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 15)
		{
			if (PlayerPrefs.HasKey("W3_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 16)
		{
			if (PlayerPrefs.HasKey("W3_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 17)
		{
			if (PlayerPrefs.HasKey("W3_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 18)
		{
			if (PlayerPrefs.HasKey("W3_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 19)
		{
			if (PlayerPrefs.HasKey("W3_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W3_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 20 && PlayerPrefs.HasKey("LAMIVERNSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 21)
		{
			if (PlayerPrefs.HasKey("W4_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 22)
		{
			if (PlayerPrefs.HasKey("W4_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 23)
		{
			if (PlayerPrefs.HasKey("W4_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 24)
		{
			if (PlayerPrefs.HasKey("W4_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 25)
		{
			if (PlayerPrefs.HasKey("W4_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 26)
		{
			if (PlayerPrefs.HasKey("W4_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 27)
		{
			if (PlayerPrefs.HasKey("W4_7_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_7_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W4_7_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 28 && PlayerPrefs.HasKey("ZIPPERSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 29)
		{
			if (PlayerPrefs.HasKey("W5_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 30)
		{
			if (PlayerPrefs.HasKey("W5_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 31)
		{
			if (PlayerPrefs.HasKey("W5_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		else if (Currentlevel == 31)
		{
			if (PlayerPrefs.HasKey("W5_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		// Levels 32 to 34 read the W5_5 to W5_7 keys.
		if (Currentlevel == 32)
		{
			if (PlayerPrefs.HasKey("W5_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 33)
		{
			if (PlayerPrefs.HasKey("W5_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 34)
		{
			if (PlayerPrefs.HasKey("W5_7_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_7_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W5_7_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 35 && PlayerPrefs.HasKey("PLYDRASPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 36)
		{
			if (PlayerPrefs.HasKey("W6_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 37)
		{
			if (PlayerPrefs.HasKey("W6_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 38)
		{
			if (PlayerPrefs.HasKey("W6_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 39)
		{
			if (PlayerPrefs.HasKey("W6_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 40)
		{
			if (PlayerPrefs.HasKey("W6_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 41)
		{
			if (PlayerPrefs.HasKey("W6_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W6_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 42 && PlayerPrefs.HasKey("BENSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 43)
		{
			if (PlayerPrefs.HasKey("W7_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 44)
		{
			if (PlayerPrefs.HasKey("W7_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 45)
		{
			if (PlayerPrefs.HasKey("W7_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 46)
		{
			if (PlayerPrefs.HasKey("W7_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 47)
		{
			if (PlayerPrefs.HasKey("W7_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 48)
		{
			if (PlayerPrefs.HasKey("W7_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W7_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 49 && PlayerPrefs.HasKey("BLASTMOSPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		if (Currentlevel == 50)
		{
			if (PlayerPrefs.HasKey("W8_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 51)
		{
			if (PlayerPrefs.HasKey("W8_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 52)
		{
			if (PlayerPrefs.HasKey("W8_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 53)
		{
			if (PlayerPrefs.HasKey("W8_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 54)
		{
			if (PlayerPrefs.HasKey("W8_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 55)
		{
			if (PlayerPrefs.HasKey("W8_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W8_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 56 && PlayerPrefs.HasKey("SKULLZILLASPHERE"))
		{
			gameObject.SendMessage("DrawSphere2Now", 1);
		}
		// World 9 has twelve stages: levels 57 to 68 read W9_1 to W9_12.
		if (Currentlevel == 57)
		{
			if (PlayerPrefs.HasKey("W9_1_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_1_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_1_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 58)
		{
			if (PlayerPrefs.HasKey("W9_2_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_2_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_2_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 59)
		{
			if (PlayerPrefs.HasKey("W9_3_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_3_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_3_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 60)
		{
			if (PlayerPrefs.HasKey("W9_4_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_4_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_4_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 61)
		{
			if (PlayerPrefs.HasKey("W9_5_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_5_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_5_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 62)
		{
			if (PlayerPrefs.HasKey("W9_6_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_6_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_6_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 63)
		{
			if (PlayerPrefs.HasKey("W9_7_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_7_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_7_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 64)
		{
			if (PlayerPrefs.HasKey("W9_8_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_8_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_8_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 65)
		{
			if (PlayerPrefs.HasKey("W9_9_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_9_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_9_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 66)
		{
			if (PlayerPrefs.HasKey("W9_10_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_10_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_10_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 67)
		{
			if (PlayerPrefs.HasKey("W9_11_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_11_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_11_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		if (Currentlevel == 68)
		{
			if (PlayerPrefs.HasKey("W9_12_01"))
			{
				gameObject.SendMessage("DrawSphere1Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_12_02"))
			{
				gameObject.SendMessage("DrawSphere2Now", 1);
			}
			if (PlayerPrefs.HasKey("W9_12_03"))
			{
				gameObject.SendMessage("DrawSphere3Now", 1);
			}
		}
		// Level 69 is left out of both frames above and draws SphereFrameARTIFACT instead, using
		// DrawSphere2NowARTIFACT when the ARTIFACT key exists.
		if (Currentlevel == 69)
		{
			GUI.DrawTexture(new Rect((float)Screen.width / 2.3f, (float)Screen.height / 3.8f, 250f, 150f), SphereFrameARTIFACT);
			if (PlayerPrefs.HasKey("ARTIFACT"))
			{
				gameObject.SendMessage("DrawSphere2NowARTIFACT", 1);
			}
		}
	}

	/// <summary>
	/// Unity calls this after a scene load; it requests the map music again, which StartMusicW1
	/// ignores while MusicLock is set.
	/// </summary>
	public virtual void OnLevelWasLoaded()
	{
		StartCoroutine_Auto(StartMusicW1());
	}

	/// <summary>
	/// Clears the lock for 0.1 seconds, so a StartMusicW1 call that begins in that window plays the
	/// music again; it does nothing if the lock is already off.
	/// </summary>
	public IEnumerator RestartMusicLock()
	{
		if (MusicLock)
		{
			MusicLock = false;
			yield return new WaitForSeconds(0.1f);
			MusicLock = true;
		}
	}

	/// <summary>
	/// The lock is tested before the first wait, so a second call that begins within 0.1 seconds
	/// also passes the test. Playback starts 1.1 seconds after the call, at volume 0.4, with
	/// W1Music on this object's AudioSource.
	/// </summary>
	public IEnumerator StartMusicW1()
	{
		if (!MusicLock)
		{
			yield return new WaitForSeconds(0.1f);
			MusicLock = true;
			MusicVolume -= 0.1f * Time.deltaTime;
			yield return new WaitForSeconds(1f);
			MusicVolume = 0.4f;
			audio.volume = MusicVolume;
			audio.clip = W1Music;
			audio.Play();
		}
	}

	/// <summary>
	/// Puts this object's NetworkView in group 1, outside group 0, whose sending LoadLevel switches
	/// off and on.
	/// </summary>
	public virtual void Awake()
	{
		networkView.group = 1;
	}

	public virtual void Main()
	{
	}
}
