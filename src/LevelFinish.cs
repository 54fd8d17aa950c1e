/*
 * Entering the trigger writes PlayerPrefs "Level(n+1)" = 1 when the loaded scene is named "Level
 * n".
 */
using UnityEngine;

[System.Serializable]
public class LevelFinish : MonoBehaviour
{
	public int numberOfLevels;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider collision)
	{
		NextLevel ();
	}
	
	public virtual void NextLevel()
	{
		UnlockLevel ();
	}
	
	public virtual void UnlockLevel()
	{
		// For example, with numberOfLevels 3, finishing "Level2" sets "Level3", and finishing
		// "Level3" sets nothing.
		for(int i=1; i<numberOfLevels;i++)
		{
			if(Application.loadedLevelName == "Level"+i)
			PlayerPrefs.SetInt ("Level"+(i+1),1);
		}
	}
}
