/*
 * While a "Player"-tagged collider is inside the trigger, a full-screen texture is drawn and the
 * player takes 1 damage per second. Update starts only one Draindatshit at a time, with
 * function_lock as the guard.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LifeDrain : MonoBehaviour
{
public Transform Player;
public bool Draining;
public bool function_lock;
public Texture2D DrainTexture;
	
	public virtual void Start()
	{
	}
		
	public virtual IEnumerator Draindatshit()
	{
		// A drain already waiting still deals its damage after the player leaves the trigger.
		yield return new WaitForSeconds(1);
		Player.SendMessage("ApplyDamage",1);
		function_lock=false;
	}
	
	public virtual void OnGUI()
	{
		if(Draining == true)
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), DrainTexture);
	}
	
	public virtual void Update()
	{
		if(Draining == true && function_lock==false)
		{
			function_lock = true;
			StartCoroutine(Draindatshit());
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		Draining = true;
	}
	
	public virtual void OnTriggerExit(Collider other)
	{
		if(other.tag=="Player")
		Draining = false;
	}
}
