/*
 * Destroys its GameObject once the saved TutLevelsUnlocked value is exactly 4, read every frame.
 */
using UnityEngine;

public class TownDrake : MonoBehaviour {
	
	int TutLevelsUnlocked;
	
	
	public void Start () {
	
	}
	
	
	public void Update () {
	
		TutLevelsUnlocked = PlayerPrefs.GetInt("TutLevelsUnlocked");
		
		if(TutLevelsUnlocked == 4)
			Destroy(gameObject);
	
	}
}
