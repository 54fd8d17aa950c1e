/*
 * Runs a level's finish line: players who reach the trigger are frozen, put into slots in arrival
 * order and slid to target points, and a countdown, or the arrival of every player, starts the win
 * sequence in GoToMap. GoToMap plays fireworks, saves unlocks and cube totals, then sets
 * FinishAble. After that, FixedUpdate counts the displayed scores up toward each player's counter,
 * and OnGUI draws them with a crown for a sole leader. A key press during the tally jumps to the
 * final values, and a later press, at least a second on, calls LoadMap to leave. Score reads, the
 * tally and key handling wait for Start to set Enabled after two seconds.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Finishline : MonoBehaviour
{
	/// <summary>
	/// Score cubes from this run, re-read from PlayerPrefs each physics step and added to the saved
	/// total when the win sequence finishes.
	/// </summary>
	private int Cubecounter = 0;
	public int LevelNumber = 0;
	public int TotalPlayerscore = 0;
	public int Totalscore = 0;
	/// <summary>
	/// Set to the slot number of the latest arrival and compared with NumberofPlayers to end the
	/// countdown early.
	/// </summary>
	public float Playersentered = 0;
	public float NumberofPlayers = 0;
	public GameObject PlayerSpawn;
	public GameObject[] Scores;
	public GameObject[] Players;
	/// <summary>
	/// Arrival slots in the order players reach the line, which can differ from the spawn order of
	/// P1 to P4 whose counters supply the scores.
	/// </summary>
	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player3;
	public GameObject Player4;
	public Transform P1;
	public Transform P2;
	public Transform P3;
	public Transform P4;
	public float P1Score = 0f;
	/// <summary>
	/// Displayed score, counted up toward P1Score during the results tally; Score2 to Score4 work
	/// the same way.
	/// </summary>
	private float Score1 = 0;
	public float P2Score = 0f;
	private float Score2 = 0;
	public float P3Score = 0f;
	private float Score3 = 0;
	public float P4Score = 0f;
	private float Score4 = 0;
	public Transform Player1Pos;
	public Transform Player2Pos;
	public Transform Player3Pos;
	public Transform Player4Pos;
	public bool Enabled = false;
	/// <summary>
	/// FinishAble opens the results screen and FinishAble2 marks the tally as done; continuing
	/// needs both.
	/// </summary>
	public bool FinishAble = false;
	public bool FinishAble2 = false;
	public GameObject FireworksLoop;
	public GameObject Fireworks;
	public AudioClip fireworkssound;
	public AudioClip fireworkssoundbackground;
	public AudioClip resulttheme;
	public Transform Fwloop;
	public Transform Fw1;
	public Transform Fw2;
	public Transform Fw3;
	public Transform WinCam;
	public bool Locked = false;
	public bool LoadLock = false;
	public int LoadNum = 0;
	public bool TriggerCutscene = false;
	public float CutsceneDuration = 10f;
	public Transform Cutscene;
	/// <summary>
	/// Set by the first arrival; from then LoadTimer runs down from 10 and starts GoToMap once
	/// below 1, about nine seconds later.
	/// </summary>
	private bool Countdown = false;
	private float LoadTimer = 10.0f;
	public bool SecretFinish = false;
	public string SecretLevelName = "";
	/// <summary>
	/// Held true for one second after the tally ends, so the key press that ends it cannot also
	/// leave the level.
	/// </summary>
	private bool PressLock = false;
	public Font TheFont;
	public Texture CrownTex;

	IEnumerator Start ()
	{
		// The player transforms are read now and again after two seconds, so later assignments by
		// the spawner are picked up.
		PlayerSpawn = GameObject.Find ("Playerspawn");
		P1 = PlayerSpawn.GetComponent<SpawnPlayer>().Player1;
		P2 = PlayerSpawn.GetComponent<SpawnPlayer>().Player2;
		P3 = PlayerSpawn.GetComponent<SpawnPlayer>().Player3;
		P4 = PlayerSpawn.GetComponent<SpawnPlayer>().Player4;
		yield return new WaitForSeconds (2);
		P1 = PlayerSpawn.GetComponent<SpawnPlayer>().Player1;
		P2 = PlayerSpawn.GetComponent<SpawnPlayer>().Player2;
		P3 = PlayerSpawn.GetComponent<SpawnPlayer>().Player3;
		P4 = PlayerSpawn.GetComponent<SpawnPlayer>().Player4;
		// Locked starts true, so GoToMap does nothing until an arrival clears it.
		Locked = true;
		Enabled = true;
	}

	IEnumerator PressLockCheck()
	{
		PressLock = true;
		yield return new WaitForSeconds(1);
		PressLock = false;
	}

	void FixedUpdate ()
	{
		Cubecounter = PlayerPrefs.GetInt("ScoreCubeCount");
		NumberofPlayers = PlayerSpawn.GetComponent<SpawnPlayer>().PlayerCount;
		if(Enabled){P1Score = P1.GetComponent<RunandCrouch>().Counter;}
		if(NumberofPlayers > 1 && Enabled){P2Score = P2.GetComponent<RunandCrouch>().Counter;}
		if(NumberofPlayers > 2 && Enabled){P3Score = P3.GetComponent<RunandCrouch>().Counter;}
		if(NumberofPlayers > 3 && Enabled){P4Score = P4.GetComponent<RunandCrouch>().Counter;}
		// Until the results open, each filled slot moves toward its target point at 9 units per
		// second.
		if(!FinishAble && !FinishAble2){
			if(Player1 != null) Player1.transform.position = Vector3.MoveTowards(Player1.transform.position, Player1Pos.position, Time.deltaTime * 9);
			if(Player2 != null && NumberofPlayers > 1) Player2.transform.position = Vector3.MoveTowards(Player2.transform.position, Player2Pos.position, Time.deltaTime * 9);
			if(Player3 != null && NumberofPlayers > 2) Player3.transform.position = Vector3.MoveTowards(Player3.transform.position, Player3Pos.position, Time.deltaTime * 9);
			if(Player4 != null && NumberofPlayers > 3) Player4.transform.position = Vector3.MoveTowards(Player4.transform.position, Player4Pos.position, Time.deltaTime * 9);
		}
		Totalscore = PlayerPrefs.GetInt("TotalScore");
		Scores = GameObject.FindGameObjectsWithTag("Score");
		Players = GameObject.FindGameObjectsWithTag("Player");
		// Once everyone has arrived, the countdown is cut to zero so GoToMap starts in this same
		// step.
		if( Playersentered == NumberofPlayers && Enabled && Countdown){ LoadTimer = 0;}
		// A key press during the tally skips it by copying in the final scores; otherwise the
		// tally ends by itself once every displayed score matches its target. Either way PressLock
		// blocks continuing for a second.
		if( !PressLock && Enabled && FinishAble && !FinishAble2 && Input.anyKey)
		{
			FinishAble2 = true;
			Score1 = P1Score;
			Score2 = P2Score;
			Score3 = P3Score;
			Score4 = P4Score;
			StartCoroutine(PressLockCheck());
		}else if( !PressLock && Enabled && FinishAble && !FinishAble2 && Score1 == P1Score && Score2 == P2Score && Score3 == P3Score && Score4 == P4Score ){
			FinishAble2 = true;
			StartCoroutine(PressLockCheck());
		}
		// Each displayed score rises by 1000 per second and is clamped to its target, so a score
		// of 2500 takes 2.5 seconds, with all players counting at once.
		if( Enabled && FinishAble && !FinishAble2){Score1 += 1000 * Time.deltaTime; Score2 += 1000 * Time.deltaTime; Score3 += 1000 * Time.deltaTime; Score4 += 1000 * Time.deltaTime;}
		if( Score1 > P1Score){Score1 = P1Score; }
		if( Score2 > P2Score){Score2 = P2Score; }
		if( Score3 > P3Score){Score3 = P3Score; }
		if( Score4 > P4Score){Score4 = P4Score; }
		// Held keys start LoadMap on every step, and LoadLock there keeps the level from loading
		// twice.
		if(!PressLock && Enabled && FinishAble2 && Input.anyKey)StartCoroutine(LoadMap());
		if(Countdown) LoadTimer -= 1 * Time.deltaTime;
			// Once the timer is below 1, GoToMap is started on every step. Only the first call
			// gets past the Locked check, and the later calls repeat just the music stop and the
			// PlayerPrefs reads.
			if(LoadTimer < 1){ StartCoroutine(GoToMap());}
	}
	
	/// <summary>
	/// With a cutscene, it sends StartCutscene, waits CutsceneDuration seconds and loads Map.
	/// Otherwise it draws from 0 to 100 inclusive: 0 to 89 (90 of 101 values) loads Map, and 90 to
	/// 100 (11 values) loads Bonus Level.
	/// </summary>
	IEnumerator LoadMap()
	{
		if(!LoadLock){
			LoadLock = true;
			if(TriggerCutscene){
				Cutscene.SendMessage("StartCutscene",1);
				yield return new WaitForSeconds(CutsceneDuration);
				Application.LoadLevel("Map");
			}else{
				LoadNum = UnityEngine.Random.Range(0, 101);
				if(LoadNum < 90) Application.LoadLevel("Map");
				if(LoadNum >= 90) Application.LoadLevel("Bonus Level");
			}
		}
	}
	
	/// <summary>
	/// Whatever runs before the Locked check happens on every call. The Win messages, fireworks,
	/// unlocking, saving and the results screen run only once, because Start sets Locked to true
	/// and only a new arrival sets it back to false.
	/// </summary>
	IEnumerator GoToMap()
	{
		if(SecretFinish) PlayerPrefs.SetString(SecretLevelName, PlayerPrefs.GetString(SecretLevelName));
		PlayerSpawn.SendMessage("Turnoffallcams");
		PlayerSpawn.SendMessage("StopMusic");
		// Unlock progress is read before the twelve seconds of fireworks below.
		int Levelsunlocked = 0;
		Levelsunlocked = PlayerPrefs.GetInt("LevelsUnlocked");
		if(!Locked){
			for(int i = 0; i < Players.Length; i++){Players[i].SendMessage("Win", 1, SendMessageOptions.DontRequireReceiver);}
			// Players only holds "Player"-tagged objects, so invisible players win here.
			foreach(GameObject invisible in GameObject.FindGameObjectsWithTag("InvisiblePlayer")){invisible.SendMessage("Win", 1, SendMessageOptions.DontRequireReceiver);}
			Locked = true;
			PlayerSpawn.SendMessage("StopTimer");
			// Fireworks go off at 0, 2, 5 and 9 seconds, and saving follows 3 seconds after the
			// last.
			GameObject Fireworkslooping = (GameObject)Instantiate(FireworksLoop, Fwloop.transform.position, Quaternion.identity);
			WinCam.SendMessage("Turnoncam",1);
			audio.PlayOneShot(fireworkssoundbackground, 1);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (2);
			GameObject Fireworks1 = (GameObject)Instantiate(Fireworks, Fw1.transform.position, Quaternion.identity);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (3);
			GameObject Fireworks2 = (GameObject)Instantiate(Fireworks, Fw2.transform.position, Quaternion.identity);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (4);
			GameObject Fireworks3 = (GameObject)Instantiate(Fireworks, Fw3.transform.position, Quaternion.identity);
			yield return new WaitForSeconds (3);
			// The next level unlocks only if this level is the furthest one unlocked: with
			// LevelNumber 3 and LevelsUnlocked 3 it becomes 4, while a replay with LevelsUnlocked
			// 5 leaves it unchanged.
			if(!SecretFinish){if(Levelsunlocked == LevelNumber)PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked") + 1);}
			PlayerPrefs.SetInt("TotalScoreCubeCount", PlayerPrefs.GetInt("TotalScoreCubeCount") + Cubecounter);
			PlayerPrefs.SetInt("HasReachedCheckPoint", 0);
			PlayerPrefs.Save();
			for(int i = 0; i < Players.Length; i++){Players[i].SendMessage("EndResults", 1, SendMessageOptions.DontRequireReceiver);}
			// Opening the results here starts the score tally in FixedUpdate.
			FinishAble = true;
			yield return new WaitForSeconds(1);
			audio.clip = resulttheme;
			audio.Play();
			WinCam.SendMessage("Turnoffcam",1);
		}
	}
	
	public void OnTriggerEnter( Collider other)
	{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			// An object already in a slot is ignored, so touching the line again does not count
			// twice. A new arrival is frozen, starts the countdown and clears Locked so that the
			// next GoToMap call runs the win sequence.
			if(other.gameObject != Player1 && other.gameObject != Player2 && other.gameObject != Player3 && other.gameObject != Player4){ other.SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);Countdown = true;Locked = false;
				// The first empty slot within the player count is taken, and Playersentered
				// becomes its number; an arrival that finds no open slot is still frozen but gets
				// no slot.
				if(Player1 == null)
				{
					Player1 = other.gameObject;Player2 = null;Playersentered = 1;
				}else if(Player2 == null && NumberofPlayers > 1)
				{
					Player2 = other.gameObject;Player3 = null;Playersentered = 2;
				}else if(Player3 == null && NumberofPlayers > 2)
				{
					Player3 = other.gameObject;Player4 = null;Playersentered = 3;
				}else if(Player4 == null && NumberofPlayers > 3)
				{
					Player4 = other.gameObject;Playersentered = 4;
				}
			}
		}
	}

	void OnGUI(){
		// A depth of -1000 draws these labels over other OnGUI content.
		GUI.depth = -1000;
		GUIStyle gsNormal = new GUIStyle ("label");
		gsNormal.fontSize = 50;
		gsNormal.font = TheFont;
		gsNormal.normal.textColor = Color.black;
		if(FinishAble){
			// Labels sit at fixed pixel x positions with sizes scaled to the screen, and the
			// format rounds each score to a whole number.
			if(NumberofPlayers == 1)
				GUI.Label (new Rect (900, 600, Screen.width / 6, Screen.height /10), "Score: "+Score1.ToString("0"), gsNormal);
			if(NumberofPlayers == 2) {
				GUI.Label (new Rect (400, 600, Screen.width / 6, Screen.height /10), "Score: "+Score1.ToString("0"), gsNormal);
				GUI.Label (new Rect (1300, 600, Screen.width / 6, Screen.height /10), "Score: "+Score2.ToString("0"), gsNormal);
			}
			if(NumberofPlayers == 3) {
				GUI.Label (new Rect (200, 600, Screen.width / 6, Screen.height /10), "Score: "+Score1.ToString("0"), gsNormal);
				GUI.Label (new Rect (900, 600, Screen.width / 6, Screen.height /10), "Score: "+Score2.ToString("0"), gsNormal);
				GUI.Label (new Rect (1500, 600, Screen.width / 6, Screen.height /10), "Score: "+Score3.ToString("0"), gsNormal);
			}
			if(NumberofPlayers == 4){
				 GUI.Label (new Rect (100, 600, Screen.width / 6, Screen.height /10), "Score: "+Score1.ToString("0"), gsNormal);
				 GUI.Label (new Rect (550, 600, Screen.width / 6, Screen.height /10), "Score: "+Score2.ToString("0"), gsNormal);
				 GUI.Label (new Rect (1050, 600, Screen.width / 6, Screen.height /10), "Score: "+Score3.ToString("0"), gsNormal);
				 GUI.Label (new Rect (1550, 600, Screen.width / 6, Screen.height /10), "Score: "+Score4.ToString("0"), gsNormal);
			}
		}
		if(FinishAble && FinishAble2){
			GUI.Label (new Rect (650, 800, 1000, 100), "Press any Button to continue", gsNormal);
			// A crown goes only to a score strictly above every other, so a tie for the top draws
			// none, and a single player never gets one.
			if(NumberofPlayers == 2){ 
				if( Score1 > Score2 && Score1 > Score3 && Score1 > Score4 ){GUI.DrawTexture(new Rect(350, 50, 150, 150), CrownTex);}else
				if( Score2 > Score1 && Score2 > Score3 && Score2 > Score4 ){GUI.DrawTexture(new Rect(950, 50, 150, 150), CrownTex);}
			}

			if(NumberofPlayers == 3){ 
				if( Score1 > Score2 && Score1 > Score3 && Score1 > Score4 ){GUI.DrawTexture(new Rect(200, 50, 150, 150), CrownTex);}else
				if( Score2 > Score1 && Score2 > Score3 && Score2 > Score4 ){GUI.DrawTexture(new Rect(600, 50, 150, 150), CrownTex);}else
				if( Score3 > Score1 && Score3 > Score2 && Score3 > Score4 ){GUI.DrawTexture(new Rect(1200, 50, 150, 150), CrownTex);}
			}

			if(NumberofPlayers == 4){
				if( Score1 > Score2 && Score1 > Score3 && Score1 > Score4 ){GUI.DrawTexture(new Rect(150, 50, 150, 150), CrownTex);}else
				if( Score2 > Score1 && Score2 > Score3 && Score2 > Score4 ){GUI.DrawTexture(new Rect(650, 50, 150, 150), CrownTex);}else
				if( Score3 > Score1 && Score3 > Score2 && Score3 > Score4 ){GUI.DrawTexture(new Rect(1150, 50, 150, 150), CrownTex);}else
				if( Score4 > Score1 && Score4 > Score2 && Score4 > Score3 ){GUI.DrawTexture(new Rect(1450, 50, 150, 150), CrownTex);}
			}
		}
	}

	public void Main() {}}
