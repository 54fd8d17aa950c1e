/*
 * Ends a tutorial level: each player who reaches the trigger is frozen, sent Win and has its
 * camera turned off, and the first arrival starts a fireworks sequence that unlocks the next
 * tutorial level and then sets FinishAble. After that, Update loads the Dojo scene once every
 * player has entered, with the player count derived from the Player-tagged objects; this loading
 * waits on Enabled.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class FinishlineTutorial : MonoBehaviour
{
	public int TutLevelNumber = 0;
	public int TotalPlayerscore = 0;
	public int Totalscore = 0;
	public int Playersentered = 0;
	public float NumberofPlayers = 0;
	public GameObject[] Scores;
	public GameObject[] Players;
	public bool Enabled = false;
	public bool FinishAble = false;
	public GameObject FireworksLoop;
	public GameObject Fireworks;
	public AudioClip fireworkssound;
	public AudioClip fireworkssoundbackground;
	public Transform Fwloop;
	public Transform Fw1;
	public Transform Fw2;
	public Transform Fw3;
	public Transform WinCam;
	public bool Locked = false;
	public bool LoadLock = false;
	public int LoadNum = 0;
	/// <summary>
	/// Distinct entrants, keyed by the collider's rigidbody object when it has one, so a body with
	/// several colliders counts once.
	/// </summary>
	private HashSet<GameObject> EnteredPlayers = new HashSet<GameObject>();
	
	public void Start ()
	{
	}
	
	IEnumerator GoToDojo()
	{
		int TutLevelsunlocked = 0;
		TutLevelsunlocked = PlayerPrefs.GetInt("TutLevelsUnlocked");
		// Locked is set only here, so the starts from later entries skip the whole sequence.
		if(!Locked){
			Locked = true;
			WinCam.SendMessage("Turnoncam",1);
			GameObject Fireworkslooping = (GameObject)Instantiate(FireworksLoop, Fwloop.transform.position, Quaternion.identity);
			audio.PlayOneShot(fireworkssoundbackground, 1);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (2);
			audio.PlayOneShot(fireworkssoundbackground, 1);
			GameObject Fireworks1 = (GameObject)Instantiate(Fireworks, Fw1.transform.position, Quaternion.identity);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (3);
			audio.PlayOneShot(fireworkssoundbackground, 1);
			GameObject Fireworks2 = (GameObject)Instantiate(Fireworks, Fw2.transform.position, Quaternion.identity);
			audio.PlayOneShot(fireworkssound, 1);
			yield return new WaitForSeconds (4);
			audio.PlayOneShot(fireworkssoundbackground, 1);
			GameObject Fireworks3 = (GameObject)Instantiate(Fireworks, Fw3.transform.position, Quaternion.identity);
			yield return new WaitForSeconds (5);
			// After about 14 seconds of fireworks, the next tutorial level unlocks only if this
			// one is the furthest unlocked.
			if(TutLevelsunlocked == TutLevelNumber) PlayerPrefs.SetInt("TutLevelsUnlocked", PlayerPrefs.GetInt("TutLevelsUnlocked") + 1);
			PlayerPrefs.Save();
			FinishAble = true;
		}
	}
	
	public void OnTriggerEnter( Collider other)
	{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			// Each player adds one to the count only on its first entry.
			GameObject entrant = other.attachedRigidbody != null ? other.attachedRigidbody.gameObject : other.gameObject;
			if (EnteredPlayers.Add(entrant)) Playersentered = Playersentered + 1;
			other.SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("Win", 1, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
			StartCoroutine(GoToDojo());
		}
	}
	
	public void LoadMap()
	{
		// Either result of the draw loads Dojo, and LoadLock makes the repeated calls from Update
		// do nothing.
		if(!LoadLock){
			LoadLock = true;
			LoadNum = UnityEngine.Random.Range(0, 101);
			if(LoadNum < 90) Application.LoadLevel("Dojo");
			if(LoadNum >= 90) Application.LoadLevel("Dojo");
		}
	}
	
	public void Update () {
		Totalscore = PlayerPrefs.GetInt("TotalScore");
		Scores = GameObject.FindGameObjectsWithTag("Score");
		Players = GameObject.FindGameObjectsWithTag("Player");
		// NumberofPlayers is derived after this check, so a change in the Player-tagged objects
		// takes effect one frame later.
		if( Playersentered == NumberofPlayers && Enabled && FinishAble){ this.LoadMap();}
		// Counts two Player-tagged objects per player: 2 gives 1 player and 8 gives 4, and any
		// other count leaves the value unchanged.
		if( Players.Length == 2 && Enabled ){NumberofPlayers = 1;}
		if( Players.Length == 4 && Enabled ){NumberofPlayers = 2;}
		if( Players.Length == 6 && Enabled ){NumberofPlayers = 3;}
		if( Players.Length == 8 && Enabled ){NumberofPlayers = 4;}
	}

	public void Main() {}}
