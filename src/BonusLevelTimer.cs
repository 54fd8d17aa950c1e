/*
 * Counts a bonus level down, then banks its cube count into a stored total, sends Win to every
 * tagged player and loads the map scene ten seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BonusLevelTimer : MonoBehaviour {

    private int Cubecounter;
	public float  timer;
	
	public Texture  TimerFrame;

	public GameObject[] Players;

	public bool Locked;

	public virtual void  Start (){
	}
public virtual IEnumerator  TimerOver(){
// FixedUpdate starts this again on each tick while the timer is zero, so Locked lets only the
// first run bank the score.
if (Locked){yield break;}
			Locked = true;
			PlayerPrefs.SetInt("TotalScoreCubeCount",PlayerPrefs.GetInt("TotalScoreCubeCount")+Cubecounter);
			for(int i = 0; i < Players.Length; i++) Players[i].SendMessage("Win",1,SendMessageOptions.DontRequireReceiver);
			PlayerPrefs.Save();
			yield return new WaitForSeconds (10);
			Application.LoadLevel("Map");
		}
	public virtual void  FixedUpdate (){
		Players = GameObject.FindGameObjectsWithTag("Player");
		Cubecounter = PlayerPrefs.GetInt("ScoreCubeCount");
		if (timer > -1){
			timer -= 1 * Time.deltaTime;
		}
		// Clamping to exactly zero lets the equality check below match, e.g. 0.01 minus 0.02
		// becomes 0.
		if (timer < 0){
		timer = 0;
	}
		if (timer == 0){
		StartCoroutine_Auto(TimerOver());
    }
}

public virtual void  OnGUI (){
        
		GUIStyle style1 = new GUIStyle("label"); 
		
		style1.fontSize = 30;
		
		if (timer < 31 && timer > 21){
		style1.normal.textColor = Color.black;
		}
		
		if (timer < 21 && timer > 10){
		style1.normal.textColor = Color.yellow;
		}
		
		if (timer < 11){
		style1.normal.textColor = Color.red;
		}
				
		GUI.DrawTexture(new Rect(700 , 10 , Screen.width/4 , Screen.height/5 ), TimerFrame);
		GUI.Label(new Rect(740 , 50 , Screen.width/6 , Screen.height/10 ), "Time left: "+timer,style1);
}
}
