/*
 * Tracks progress through numbered checkpoints in a level, sharing one PlayerPrefs value,
 * HasReachedCheckPoint, across all checkpoints. Start loads that value and shows the entered
 * effect on checkpoints already passed. Touching the trigger as a player spawns effects on the
 * first pass and saves this checkpoint's number. Update turns the cached value into the
 * CheckPointIsReached flag.
 */
using UnityEngine;

using System;
using Boo.Lang;

[System.Serializable]
public class CheckPoint : MonoBehaviour
{
		public int MPMode = 0;
		public int CheckPointReached  = 0;
		public bool CheckPointIsReached = false;
		public GameObject EnterEffect ;
		public GameObject EnteredEffect ;
		public int CheckPointNum;
	
		 public virtual void Start()
		{
				MPMode = PlayerPrefs.GetInt("MultiplayerMode");
				CheckPointReached = PlayerPrefs.GetInt("HasReachedCheckPoint");
				if (CheckPointReached >= CheckPointNum) {
						GameObject.Instantiate(EnteredEffect, gameObject.transform.position, Quaternion.identity);
				}
		}
		
		 public virtual void Update()
		{
		if (CheckPointReached == 0) {
				CheckPointIsReached = false;
		}
		if (CheckPointReached >= CheckPointNum) {
				CheckPointIsReached = true;
		}
		}
		
		 public virtual void OnTriggerEnter(Collider other)
		{
		if (other.tag == "Player" || other.tag == "InvisiblePlayer") {
		if (CheckPointReached < CheckPointNum) {
				GameObject.Instantiate(EnterEffect, gameObject.transform.position, Quaternion.identity);
				GameObject.Instantiate(EnteredEffect, gameObject.transform.position, Quaternion.identity);
		}
		// Only numbers 1 to 3 are stored, and the number is written even if lower, so touching
		// checkpoint 1 after reaching 3 saves 1.
		if (CheckPointNum == 1) {
				CheckPointReached = 1;
		} else if (CheckPointNum == 2) {
				CheckPointReached = 2;
		} else if (CheckPointNum == 3) {
				CheckPointReached = 3;
		}
				PlayerPrefs.SetInt("HasReachedCheckPoint", CheckPointReached);
		}
	}
	
		public virtual void Main()
		{
		}
}
