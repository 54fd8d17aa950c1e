/*
 * Runs the start and end of a boss fight around a trigger volume. Each frame Update refreshes the
 * player lists and the Playerspawn object, and once one player entry has been counted and the
 * warm-up in Start is over, it freezes the players, locks the door, starts the boss intro and
 * moves every player to the start position. Viper later sends Introover to hand control back and
 * Battleover to restore cameras and music. All calls go through SendMessage, so receivers are
 * matched by method name only.
 */
using UnityEngine;
using System.Collections;

public class BossBattleTrigger : MonoBehaviour 
{
	public bool Enabled;
	
	/// <summary>
	/// True from Introover until Battleover, and only then does OnGUI draw the battle frame.
	/// </summary>
	bool Battlestarted;
	/// <summary>
	/// Acts as a 0.1 second lock in OnTriggerEnter and is also set by Update when the battle
	/// starts, which together with the disabled collider stops new entries from counting.
	/// </summary>
	public bool Triggerused;
	
	public Transform Boss;
	public Transform Bosscamintro;
	public Transform Bosscam;
	public Transform Door;
	
	/// <summary>
	/// The start check compares for exactly 1, so a count that has already moved past 1 never
	/// starts the battle.
	/// </summary>
	public int Playersentered;
	
	public GameObject[] Players;
	public GameObject[] Players2;
	public Transform PlayerStartPos;
	
	//Battle GUI
	public Texture Frame;
	public Texture FrameHurt;
	public GameObject Playerspawn;
	
	bool Hurt;
	
	/// <summary>
	/// Waits 0.2 seconds before the first tag lookup, then 2 more seconds, so a player entering in
	/// the first 2.2 seconds is counted but the start waits for Enabled.
	/// </summary>
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.2f);
		Players = GameObject.FindGameObjectsWithTag("Player");
		Players2 = GameObject.FindGameObjectsWithTag("InvisiblePlayer");
		yield return new WaitForSeconds(2);
		Enabled = true;
	}
	
	public virtual void Update ()
	{
		// Looked up every frame so the arrays that the helper methods loop over stay current when
		// players are spawned or replaced.
		Playerspawn = GameObject.Find("Playerspawn");
		
		Players = GameObject.FindGameObjectsWithTag("Player");
		Players2 = GameObject.FindGameObjectsWithTag("InvisiblePlayer");
		
		// The three nested ifs act as a single AND.
		if (Playersentered == 1)
		if (!Triggerused)
		if (Enabled)
		{
			Triggerused = true;
			// Turning off this trigger stops further OnTriggerEnter calls from adding to
			// Playersentered.
			collider.enabled = false;
			Boss.SendMessage("Intro", 1);
			Bosscamintro.SendMessage("Turnoncam", 1);
			PlayersDisableCams();
			PlayersDisableMovement();
			Door.SendMessage("Lock", 1);
			
			Playerspawn.SendMessage("StopMusic", 1);
			Playerspawn.SendMessage("DisableAllGUI");
			
			// Players are moved only after their movement is disabled, so they stay at the start
			// position through the intro.
			for (int i = 0; i < Players.Length; i++)
				Players[i].transform.position = PlayerStartPos.transform.position;
				
			for (int i = 0; i < Players2.Length; i++)
				Players2[i].transform.position = PlayerStartPos.transform.position;
		}
	}
	
	public virtual void PlayersDisableMovement ()
	{
		for (int i = 0; i < Players.Length; i++)
		Players[i].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
		
		for (int i = 0; i < Players2.Length; i++)
		Players2[i].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void PlayersEnableMovement ()
	{
		for (int i = 0; i < Players.Length; i++)
		Players[i].SendMessage("Enableallmovement", 1, SendMessageOptions.DontRequireReceiver);
		
		for (int i = 0; i < Players2.Length; i++)
		Players2[i].SendMessage("Enableallmovement", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void PlayersEnableCams ()
	{
		for (int i = 0; i < Players.Length; i++)
		Players[i].SendMessage("Turnoncam", 1, SendMessageOptions.DontRequireReceiver);

		for (int i = 0; i < Players2.Length; i++)
		Players2[i].SendMessage("Turnoncam", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void PlayersDisableCams ()
	{
		for (int i = 0; i < Players.Length; i++)
		Players[i].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);

		for (int i = 0; i < Players2.Length; i++)
		Players2[i].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void HealPlayers ()
	{
		for (int i = 0; i < Players.Length; i++)
		Players[i].SendMessage("RemoveDamage", 1, SendMessageOptions.DontRequireReceiver);
		
		for (int i = 0; i < Players2.Length; i++)
		Players2[i].SendMessage("RemoveDamage", 1, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Reverses the intro: swaps the intro camera for the battle camera, returns movement and
	/// brings the GUI back.
	/// </summary>
	public virtual void Introover ()
	{
		Bosscamintro.SendMessage("Turnoffcam", 1);
		Bosscam.SendMessage("Turnoncam", 1);
		PlayersEnableMovement();
		Battlestarted = true;
		Playerspawn.SendMessage("EnableAllGUI");
	}
	
	public virtual void Battleover ()
	{
		Bosscam.SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
		// BroadcastMessage also reaches every child of Playerspawn, not just the object itself.
		Playerspawn.BroadcastMessage("Turnoncam");
		PlayersEnableCams();
		Playerspawn.SendMessage("StartMusic", 1);
		Battlestarted = false;
		Playerspawn.SendMessage("EnableAllGUI");
	}
	
	/// <summary>
	/// When run as a coroutine, this swaps OnGUI to FrameHurt for one second.
	/// </summary>
	public virtual IEnumerator HurtNow ()
	{
		Hurt = true;
		yield return new WaitForSeconds(1);
		Hurt = false;
	}
	
	/// <summary>
	/// Entries that arrive while the 0.1 second lock is held are ignored, so overlapping trigger
	/// events count once.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (!Triggerused)
		if (other.tag == "Player" || other.tag == "InvisiblePlayer")
		{
			Triggerused = true;
			Playersentered += 1;
			other.gameObject.SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.1f);
			Triggerused = false;
			Playerspawn.BroadcastMessage("Turnoffcam");
		}
	}
	
	public virtual void OnGUI ()
	{
		// Higher depth values are drawn underneath GUI with lower depth.
		GUI.depth = 10;
		
		if (Battlestarted)
		if (!Hurt)
		GUI.DrawTexture(new Rect((750), 5, 430, 180), Frame);
		else
		GUI.DrawTexture(new Rect((750), 5, 430, 180), FrameHurt);
	}
}
