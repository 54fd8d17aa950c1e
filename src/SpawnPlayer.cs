/*
 * Spawns one to four local player characters at this object's position or at a saved checkpoint,
 * then each frame tracks music volume, the run timer, score cubes and lives to decide when all
 * players are dead or the game is over. Start reads settings from PlayerPrefs, moves this object
 * to the checkpoint matching HasReachedCheckPoint, and Checkspawn launches the Spawn coroutine
 * only when MultiplayerMode is 0. Spawn fills Player1 to Player4, sends camera layout messages,
 * starts the music, and later sets CheckingLives so Update may declare GameOver. Update, the
 * revive, life and GUI methods all read those Player fields together with PlayerCount, so they
 * rely on Spawn having assigned them. OnGUI draws the timer and score HUD and, once everyone is
 * dead, a menu that reloads the level or the map.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class SpawnPlayer : MonoBehaviour
{
	public GUISkin mySkin;
	public AudioClip LevelMusic;
	/// <summary>
	/// Upper bound for MusicVolume. Start copies the inspector value into it, and Update clamps
	/// MusicVolume back down to it.
	/// </summary>
	private float MusicVolumeOrigin = 1f;
	public float MusicVolume = 1f;
	/// <summary>
	/// Copy of the PlayerPrefs key ScoreCubeCount, re-read every Update and shown in the HUD.
	/// </summary>
	private int Cubecounter;
	/// <summary>
	/// Seconds accumulated while TimerOn is true. The HUD shows it with three decimals.
	/// </summary>
	private float timer;
	public Texture TimerFrame;
	/// <summary>
	/// While true, Update lowers MusicVolume by 0.4 per second. While false, it raises it toward
	/// MusicVolumeOrigin.
	/// </summary>
	private bool Fadeout;
	public GameObject Character1prefab;
	public GameObject Character2prefab;
	public GameObject Character3prefab;
	public GameObject Character4prefab;
	public GameObject Character5prefab;
	public GameObject Character6prefab;
	/// <summary>
	/// Read from MultiplayerMode in Start. Checkspawn spawns players only when this is 0.
	/// </summary>
	public int MPMode;
	public Transform CheckPoint;
	public Transform CheckPoint2;
	public Transform CheckPoint3;
	private GameObject CheckPointOBJ;
	private GameObject CheckPointOBJ2;
	private GameObject CheckPointOBJ3;
	/// <summary>
	/// 0 means no checkpoint. 1 to 3 select CheckPoint, CheckPoint2 or CheckPoint3 in Start. Any
	/// nonzero value offers the "Restart from checkpoint" button.
	/// </summary>
	public int CheckPointReached;
	public int PlayerCount;
	/// <summary>
	/// Every object in the scene tagged DeadPlayer, refreshed each frame. Its length is compared
	/// against PlayerCount.
	/// </summary>
	public GameObject[] DeadPlayers;
	private GameObject[] Players;
	/// <summary>
	/// First set to each spawned character's root transform, then replaced in Spawn by the czg
	/// transform of its Player component. Lives, revives and GUI messages all go to the replaced
	/// transform.
	/// </summary>
	public Transform Player1;
	public Transform Player2;
	public Transform Player3;
	public Transform Player4;
	public int P1Lives;
	public int P2Lives;
	public int P3Lives;
	public int P4Lives;
	/// <summary>
	/// Guards GameOver in Update. Spawn sets it only at its end, about 0.6 seconds after the
	/// characters are created.
	/// </summary>
	private bool CheckingLives;
	public bool GameOver;
	/// <summary>
	/// Set once the DeadPlayer count equals PlayerCount. Nothing here resets it, so it stays set
	/// until a scene load. It blocks revives and shows the death menu.
	/// </summary>
	private bool AllDead;
	private GameObject SharedCamera;
	private bool GUIDisabled;
	private bool TimerOn = true;
	/// <summary>
	/// Shared by ExtraLives and LessLives. Whichever starts first holds it for one second, and any
	/// call in that window does nothing.
	/// </summary>
	private bool LifeLock;
	/// <summary>
	/// Makes Mega and UnMega message the shared camera only when the state actually changes.
	/// </summary>
	private bool IsMega;
	public Font TheFont;

	public virtual void  Start()
	{
		Application.targetFrameRate = 300;
		// Captured before any ramping, so the inspector value becomes the ceiling for the fade-in.
		MusicVolumeOrigin = MusicVolume;
		this.SharedCamera = GameObject.Find("SharedCamera");
		Players = GameObject.FindGameObjectsWithTag("Player");
		Cubecounter = PlayerPrefs.GetInt("ScoreCubeCount");
		PlayerCount = PlayerPrefs.GetInt("LocalPlayerCount");
		MPMode = PlayerPrefs.GetInt("MultiplayerMode");
		CheckPointReached = PlayerPrefs.GetInt("HasReachedCheckPoint");
		CheckPointOBJ = GameObject.Find("CheckPoint");
		CheckPointOBJ2 = GameObject.Find("CheckPoint2");
		CheckPointOBJ3 = GameObject.Find("CheckPoint3");
		if (CheckPointOBJ != null)
		{
			this.CheckPoint = CheckPointOBJ.transform;
		}
		if (CheckPointOBJ2 != null)
		{
			CheckPoint2 = CheckPointOBJ2.transform;
		}
		if (CheckPointOBJ3 != null)
		{
			CheckPoint3 = CheckPointOBJ3.transform;
		}
		// Spawn instantiates every character at this object's position, so this step decides where
		// players appear. If the index is 0, or the matching checkpoint object is missing, the
		// object keeps its placed position.
		if (CheckPointReached == 1 && CheckPointOBJ != null)
		{
			gameObject.transform.position = this.CheckPoint.transform.position;
		}
		else
		{
			if (CheckPointReached == 2 && CheckPointOBJ2 != null)
			{
				gameObject.transform.position = CheckPoint2.transform.position;
			}
			else
			{
				if (CheckPointReached == 3 && CheckPointOBJ3 != null)
				{
					gameObject.transform.position = CheckPoint3.transform.position;
				}
			}
		}
		// Called last so the position is already moved when Spawn instantiates.
		Checkspawn();
	}

	public virtual void  Checkspawn()
	{
		if (MPMode == 0)
		{
			// Run as a coroutine because Spawn waits before starting the music and enabling the
			// lives check.
			StartCoroutine_Auto(Spawn());
		}
	}

	public virtual IEnumerator Spawn()
	{
		// Values 1 to 6 pick the matching prefab. Any other value instantiates nothing and leaves
		// Player1 as it was, and the later steps then use that value.
		int Characterchosen = PlayerPrefs.GetInt("Character");
		if (Characterchosen == 1)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character1prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		if (Characterchosen == 2)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character2prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		if (Characterchosen == 3)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character3prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		if (Characterchosen == 4)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character4prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		if (Characterchosen == 5)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character5prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		if (Characterchosen == 6)
		{
			GameObject Character = (GameObject)UnityEngine.Object.Instantiate(Character6prefab, gameObject.transform.position, Quaternion.identity);
			Player1 = Character.transform;
		}
		//PLAYER 2
		if (PlayerCount > 1)
		{
			int Characterchosen2 = PlayerPrefs.GetInt("Character2");
			if (Characterchosen2 == 1)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character1prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
			if (Characterchosen2 == 2)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character2prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
			if (Characterchosen2 == 3)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character3prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
			if (Characterchosen2 == 4)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character4prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
			if (Characterchosen2 == 5)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character5prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
			if (Characterchosen2 == 6)
			{
				GameObject Character2 = (GameObject)UnityEngine.Object.Instantiate(Character6prefab, gameObject.transform.position, Quaternion.identity);
				Character2.SendMessage("Player2");
				Player2 = Character2.transform;
			}
		}
		//PLAYER 3
		if (PlayerCount > 2)
		{
			int Characterchosen3 = PlayerPrefs.GetInt("Character3");
			if (Characterchosen3 == 1)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character1prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
			if (Characterchosen3 == 2)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character2prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
			if (Characterchosen3 == 3)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character3prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
			if (Characterchosen3 == 4)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character4prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
			if (Characterchosen3 == 5)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character5prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
			if (Characterchosen3 == 6)
			{
				GameObject Character3 = (GameObject)UnityEngine.Object.Instantiate(Character6prefab, gameObject.transform.position, Quaternion.identity);
				Character3.SendMessage("Player3");
				Player3 = Character3.transform;
			}
		}
		//PLAYER 4
		if (PlayerCount > 3)
		{
			int Characterchosen4 = PlayerPrefs.GetInt("Character4");
			if (Characterchosen4 == 1)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character1prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
			if (Characterchosen4 == 2)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character2prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
			if (Characterchosen4 == 3)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character3prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
			if (Characterchosen4 == 4)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character4prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
			if (Characterchosen4 == 5)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character5prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
			if (Characterchosen4 == 6)
			{
				GameObject Character4 = (GameObject)UnityEngine.Object.Instantiate(Character6prefab, gameObject.transform.position, Quaternion.identity);
				Character4.SendMessage("Player4");
				Player4 = Character4.transform;
			}
		}
		// Splits the screen by player count: one gets a full view with the shared camera turned
		// off, two get halves, three get one half and two quarters, and four get quarters. Each
		// PlayerN is then swapped for its Player component's czg transform.
		if (PlayerCount == 1)
		{
			Player1.BroadcastMessage("FullView", SendMessageOptions.DontRequireReceiver);
			this.SharedCamera.SendMessage("Turnoffcam");
			Player1 = ((Player)Player1.GetComponent(typeof(Player))).czg;
		}
		if (PlayerCount == 2)
		{
			Player1.BroadcastMessage("HalfView", SendMessageOptions.DontRequireReceiver);
			Player2.BroadcastMessage("HalfView2", SendMessageOptions.DontRequireReceiver);
			Player1 = ((Player)Player1.GetComponent(typeof(Player))).czg;
			Player2 = ((Player)Player2.GetComponent(typeof(Player))).czg;
		}
		if (PlayerCount == 3)
		{
			Player1.BroadcastMessage("HalfView3", SendMessageOptions.DontRequireReceiver);
			Player2.BroadcastMessage("FourthView33", SendMessageOptions.DontRequireReceiver);
			Player3.BroadcastMessage("FourthView44", SendMessageOptions.DontRequireReceiver);
			Player1 = ((Player)Player1.GetComponent(typeof(Player))).czg;
			Player2 = ((Player)Player2.GetComponent(typeof(Player))).czg;
			Player3 = ((Player)Player3.GetComponent(typeof(Player))).czg;
		}
		if (PlayerCount == 4)
		{
			Player1.BroadcastMessage("FourthView", SendMessageOptions.DontRequireReceiver);
			Player2.BroadcastMessage("FourthView2", SendMessageOptions.DontRequireReceiver);
			Player3.BroadcastMessage("FourthView3", SendMessageOptions.DontRequireReceiver);
			Player4.BroadcastMessage("FourthView4", SendMessageOptions.DontRequireReceiver);
			Player1 = ((Player)Player1.GetComponent(typeof(Player))).czg;
			Player2 = ((Player)Player2.GetComponent(typeof(Player))).czg;
			Player3 = ((Player)Player3.GetComponent(typeof(Player))).czg;
			Player4 = ((Player)Player4.GetComponent(typeof(Player))).czg;
		}
		// Music starts 0.1 seconds after spawning. The lives check starts 0.5 seconds after that.
		yield return new WaitForSeconds(0.1f);
		StartMusic();
		yield return new WaitForSeconds(0.5f);
		CheckingLives = true;
	}

	public virtual void  StartMusic()
	{
		// Assigns and plays the clip only when nothing is playing, so calling this again does not
		// restart the track. Clearing Fadeout lets Update ramp the volume back up.
		if (audio.isPlaying == false)
		{
			audio.clip = LevelMusic;
			audio.Play();
		}
		Fadeout = false;
	}

	public virtual void  StopMusic()
	{
		// Does not stop playback. Update fades MusicVolume at 0.4 per second, so from 1 it reaches
		// 0 after 2.5 seconds.
		Fadeout = true;
	}

	public virtual void  UnMute()
	{
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled = true;
		// Re-enabling the AudioSource alone does not resume playback, so StartMusic is called to
		// play the clip and cancel any fade.
		StartMusic();
	}

	public virtual void  Mute()
	{
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled = false;
	}

	public virtual void  StopTimer()
	{
		// Pauses the HUD timer without resetting it. StartTimer resumes counting from the same
		// value.
		TimerOn = false;
	}

	public virtual void  StartTimer()
	{
		TimerOn = true;
	}

	public virtual void  Update()
	{
		// Applies the volume computed in the previous frame, before this frame's clamp and ramp.
		audio.volume = MusicVolume;
		// Re-read every frame, so a checkpoint reached mid-level changes which death-menu buttons
		// OnGUI offers.
		CheckPointReached = PlayerPrefs.GetInt("HasReachedCheckPoint");
		CheckPointOBJ = GameObject.Find("CheckPoint");
		if (CheckPointOBJ != null)
		{
			this.CheckPoint = CheckPointOBJ.transform;
		}
		Cubecounter = PlayerPrefs.GetInt("ScoreCubeCount");
		// At 100 or more, the whole count is added to TotalScoreCubeCount, the counter is reset to
		// 0, and every player gets a life. Example: at 99, ScorecubeHUGE makes 106. The total
		// grows by 106 and the count restarts at 0, not at 6.
		if (Cubecounter >= 100)
		{
			PlayerPrefs.SetInt("TotalScoreCubeCount", PlayerPrefs.GetInt("TotalScoreCubeCount") + Cubecounter);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("ScoreCubeCount", 0);
			StartCoroutine_Auto(ExtraLives());
		}
		// Clamped before this frame's ramp, so the value applied next frame can sit one step (0.4
		// × deltaTime) past 0 or past MusicVolumeOrigin.
		if (!(MusicVolume <= MusicVolumeOrigin))
		{
			MusicVolume = MusicVolumeOrigin;
		}
		if (!(MusicVolume >= 0))
		{
			MusicVolume = 0f;
		}
		if (Fadeout)
		{
			MusicVolume -= 0.4f * Time.deltaTime;
		}
		else
		{
			MusicVolume += 0.4f * Time.deltaTime;
		}
		Players = GameObject.FindGameObjectsWithTag("Player");
		DeadPlayers = GameObject.FindGameObjectsWithTag("DeadPlayer");
		if (TimerOn == true)
		{
			timer += 1 * Time.deltaTime;
		}
		// The tag lookup is scene-wide, so any object tagged DeadPlayer counts toward matching
		// PlayerCount.
		if (PlayerCount == 1 && Extensions.get_length(DeadPlayers) == 1)
		{
			AllDead = true;
		}
		if (PlayerCount == 2 && Extensions.get_length(DeadPlayers) == 2)
		{
			AllDead = true;
		}
		if (PlayerCount == 3 && Extensions.get_length(DeadPlayers) == 3)
		{
			AllDead = true;
		}
		if (PlayerCount == 4 && Extensions.get_length(DeadPlayers) == 4)
		{
			AllDead = true;
		}
		// Spawn runs up to its first yield inside Start, so by the first Update these fields
		// already hold the czg transforms. GameOver needs every active player's Totallives from
		// RunandCrouch to be 0, and CheckingLives to be set.
		if (PlayerCount == 1)
		{
			// Re-sent every frame in single-player, keeping the shared camera off.
			this.SharedCamera.SendMessage("Turnoffcam");
			P1Lives = ((RunandCrouch)Player1.GetComponent(typeof(RunandCrouch))).Totallives;
			if (CheckingLives == true && P1Lives == 0)
			{
				GameOver = true;
			}
		}
		if (PlayerCount == 2)
		{
			P1Lives = ((RunandCrouch)Player1.GetComponent(typeof(RunandCrouch))).Totallives;
			P2Lives = ((RunandCrouch)Player2.GetComponent(typeof(RunandCrouch))).Totallives;
			if (CheckingLives == true && P1Lives == 0 && P2Lives == 0)
			{
				GameOver = true;
			}
		}
		if (PlayerCount == 3)
		{
			P1Lives = ((RunandCrouch)Player1.GetComponent(typeof(RunandCrouch))).Totallives;
			P2Lives = ((RunandCrouch)Player2.GetComponent(typeof(RunandCrouch))).Totallives;
			P3Lives = ((RunandCrouch)Player3.GetComponent(typeof(RunandCrouch))).Totallives;
			if (CheckingLives == true && P1Lives == 0 && P2Lives == 0 && P3Lives == 0)
			{
				GameOver = true;
			}
		}
		if (PlayerCount == 4)
		{
			P1Lives = ((RunandCrouch)Player1.GetComponent(typeof(RunandCrouch))).Totallives;
			P2Lives = ((RunandCrouch)Player2.GetComponent(typeof(RunandCrouch))).Totallives;
			P3Lives = ((RunandCrouch)Player3.GetComponent(typeof(RunandCrouch))).Totallives;
			P4Lives = ((RunandCrouch)Player4.GetComponent(typeof(RunandCrouch))).Totallives;
			if (CheckingLives == true && P1Lives == 0 && P2Lives == 0 && P3Lives == 0 && P4Lives == 0)
			{
				GameOver = true;
			}
		}
	}

	public virtual void  Turnoffallcams()
	{
		// The shared camera is always turned off. A player's own camera is turned off only in
		// single-player.
		this.SharedCamera.SendMessage("Turnoffcam");
		if (PlayerCount == 1)
		{
			Player1.BroadcastMessage("Turnoffcam", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void  Mega()
	{
		// Repeated Mega calls send one message to the shared camera. UnMega then sends one on the
		// way back.
		if (!IsMega)
		{
			IsMega = true;
			this.SharedCamera.SendMessage("Mega");
		}
	}

	public virtual void  UnMega()
	{
		if (IsMega)
		{
			IsMega = false;
			this.SharedCamera.SendMessage("UnMega");
		}
	}

	public virtual void  DisableAllGUI()
	{
		// Hides this script's HUD as well. The per-player DisableGUI broadcasts use default
		// options, unlike EnableAllGUI's DontRequireReceiver.
		GUIDisabled = true;
		if (PlayerCount == 1)
		{
			Player1.BroadcastMessage("DisableGUI");
		}
		if (PlayerCount == 2)
		{
			Player1.BroadcastMessage("DisableGUI");
			Player2.BroadcastMessage("DisableGUI");
		}
		if (PlayerCount == 3)
		{
			Player1.BroadcastMessage("DisableGUI");
			Player2.BroadcastMessage("DisableGUI");
			Player3.BroadcastMessage("DisableGUI");
		}
		if (PlayerCount == 4)
		{
			Player1.BroadcastMessage("DisableGUI");
			Player2.BroadcastMessage("DisableGUI");
			Player3.BroadcastMessage("DisableGUI");
			Player4.BroadcastMessage("DisableGUI");
		}
	}

	public virtual void  EnableAllGUI()
	{
		// Players are reached by count, so PlayerCount 3 enables Player1 to Player3 and leaves
		// Player4 alone.
		GUIDisabled = false;
		if (PlayerCount > 0)
		{
			Player1.BroadcastMessage("EnableGUI", SendMessageOptions.DontRequireReceiver);
		}
		if (PlayerCount > 1)
		{
			Player2.BroadcastMessage("EnableGUI", SendMessageOptions.DontRequireReceiver);
		}
		if (PlayerCount > 2)
		{
			Player3.BroadcastMessage("EnableGUI", SendMessageOptions.DontRequireReceiver);
		}
		if (PlayerCount > 3)
		{
			Player4.BroadcastMessage("EnableGUI", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void  RevivePlayer1()
	{
		// Looks for a living teammate in the order Player2, Player3, Player4 and broadcasts
		// Revived to Player1 with that teammate's transform. If none is found, nothing is sent.
		// Example: three players with Player2 dead and Player3 alive send Revived(Player3).
		if (!(AllDead == true))
		{
			if (Player2.tag == "DeadPlayer")
			{
				// PlayerCount < 3 short-circuits, so Player3 is not read in a two-player game.
				if (PlayerCount < 3 || Player3.tag == "DeadPlayer")
				{
					if (PlayerCount > 3 && Player4.tag != "DeadPlayer")
					{
						Player1.BroadcastMessage("Revived", Player4, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					Player1.BroadcastMessage("Revived", Player3, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				Player1.BroadcastMessage("Revived", Player2, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void  RevivePlayer2()
	{
		// Same search as RevivePlayer1, in the order Player1, Player3, Player4.
		if (!(AllDead == true))
		{
			if (Player1.tag == "DeadPlayer")
			{
				if (PlayerCount < 3 || Player3.tag == "DeadPlayer")
				{
					if (PlayerCount > 3 && Player4.tag != "DeadPlayer")
					{
						Player2.BroadcastMessage("Revived", Player4, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					Player2.BroadcastMessage("Revived", Player3, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				Player2.BroadcastMessage("Revived", Player1, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void  RevivePlayer3()
	{
		// Searches Player1, then Player2, then Player4. Player4 is read only when PlayerCount is
		// above 3.
		if (!(AllDead == true))
		{
			if (Player1.tag == "DeadPlayer")
			{
				if (Player2.tag == "DeadPlayer")
				{
					if (PlayerCount > 3 && Player4.tag != "DeadPlayer")
					{
						Player3.BroadcastMessage("Revived", Player4, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					Player3.BroadcastMessage("Revived", Player2, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				Player3.BroadcastMessage("Revived", Player1, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual void  RevivePlayer4()
	{
		// Searches Player1, Player2, Player3. All three exist whenever a fourth player does.
		if (!(AllDead == true))
		{
			if (Player1.tag == "DeadPlayer")
			{
				if (Player2.tag == "DeadPlayer")
				{
					if (Player3.tag != "DeadPlayer")
					{
						Player4.BroadcastMessage("Revived", Player3, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					Player4.BroadcastMessage("Revived", Player2, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				Player4.BroadcastMessage("Revived", Player1, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual IEnumerator ExtraLives()
	{
		// Sends one ExtraLife to each active player. The lock then holds for one second, so a
		// second 100-cube rollover inside that second grants nothing.
		if (!LifeLock)
		{
			LifeLock = true;
			if (PlayerCount > 0)
			{
				Player1.SendMessage("ExtraLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 1)
			{
				Player2.SendMessage("ExtraLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 2)
			{
				Player3.SendMessage("ExtraLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 3)
			{
				Player4.SendMessage("ExtraLife", SendMessageOptions.DontRequireReceiver);
			}
			yield return new WaitForSeconds((float)1);
			LifeLock = false;
		}
	}

	public virtual IEnumerator LessLives()
	{
		// Shares LifeLock with ExtraLives, so a life loss requested within a second of any life
		// change is dropped. The messages go out before the first yield, that is, before a scene
		// reload that follows the StartCoroutine call.
		if (!LifeLock)
		{
			LifeLock = true;
			if (PlayerCount > 0)
			{
				Player1.SendMessage("MinusLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 1)
			{
				Player2.SendMessage("MinusLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 2)
			{
				Player3.SendMessage("MinusLife", SendMessageOptions.DontRequireReceiver);
			}
			if (PlayerCount > 3)
			{
				Player4.SendMessage("MinusLife", SendMessageOptions.DontRequireReceiver);
			}
			yield return new WaitForSeconds((float)1);
			LifeLock = false;
		}
	}

	public virtual void  Scorecube()
	{
		// Only PlayerPrefs is changed. Update picks up the new count on the next frame and checks
		// it against 100.
		PlayerPrefs.SetInt("ScoreCubeCount", PlayerPrefs.GetInt("ScoreCubeCount") + 1);
	}

	public virtual void  ScorecubeBIG()
	{
		// Worth 3 cubes toward the 100-cube extra-life rollover.
		PlayerPrefs.SetInt("ScoreCubeCount", PlayerPrefs.GetInt("ScoreCubeCount") + 3);
	}

	public virtual void  ScorecubeHUGE()
	{
		// Worth 7 cubes toward the same rollover.
		PlayerPrefs.SetInt("ScoreCubeCount", PlayerPrefs.GetInt("ScoreCubeCount") + 7);
	}

	public virtual void  OnGUI()
	{
		GUI.skin = mySkin;
		GUI.depth = (int)(-50);
		// Built on every OnGUI call from the skin's label style, with a 30-point black font from
		// TheFont.
		GUIStyle label = new GUIStyle((GUIStyle)"label");
		label.fontSize = 30;
		label.font = TheFont;
		label.normal.textColor = Color.black;
		useGUILayout = false;
		if (!GUIDisabled)
		{
			// Sizes scale with the screen, while positions are fixed pixel offsets from the
			// top-left corner.
			GUI.DrawTexture(new Rect(10f, 10f, (float)(Screen.width / 5), (float)(Screen.height / 6)), TimerFrame);
			GUI.Label(new Rect(50f, 40f, (float)(Screen.width / 6), (float)(Screen.height / 10)), "Time: " + timer.ToString("0.000"), label);
			GUI.Label(new Rect(50f, 70f, (float)(Screen.width / 6), (float)(Screen.height / 10)), "Scorecubes: " + Cubecounter.ToString("0"), label);
			// The death menu uses fixed pixel rectangles, and the cursor is shown and unlocked so
			// its buttons can be clicked.
			if (AllDead)
			{
				Screen.showCursor = true;
				Screen.lockCursor = false;
				GUI.Box(new Rect(700f, 200f, (float)500, (float)400), "The heroes are dead...");
				// Offered only when a checkpoint was reached and the game is not over.
				// HasReachedCheckPoint is kept, so the reloaded level's Start moves the spawner
				// back to that checkpoint.
				if (CheckPointReached != 0 && CheckPointReached != 0 && !GameOver)
				{
					if (GUI.Button(new Rect((float)800, 450f, (float)300, (float)100), "Restart from checkpoint"))
					{
						StartCoroutine_Auto(LessLives());
						Application.LoadLevel(Application.loadedLevel);
					}
				}
				// Clears the checkpoint and saves before reloading, so the reloaded level's Start
				// leaves the spawner at its placed position.
				if (!GameOver && GUI.Button(new Rect((float)850, 250f, (float)200, (float)100), "Restart Level"))
				{
					StartCoroutine_Auto(LessLives());
					PlayerPrefs.SetInt("HasReachedCheckPoint", 0);
					PlayerPrefs.Save();
					Application.LoadLevel(Application.loadedLevel);
				}
				// Still offered after GameOver, which hides both restart buttons. It costs a life
				// and clears the checkpoint like Restart Level.
				if (GUI.Button(new Rect((float)850, 350f, (float)200, (float)100), "Back to Map"))
				{
					StartCoroutine_Auto(LessLives());
					PlayerPrefs.SetInt("HasReachedCheckPoint", 0);
					PlayerPrefs.Save();
					Application.LoadLevel("Map");
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
