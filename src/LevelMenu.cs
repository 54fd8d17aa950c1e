/*
 * At start, reads the unlock flags for levels 2 up to numberOfLevelsWorld01; for each one set to
 * 1, it enables that level's BoxCollider and deactivates its "ButtonLocked" object.
 */
using UnityEngine;

[System.Serializable]
public class LevelMenu : MonoBehaviour
{
	public int numberOfLevelsWorld01;
	
	// Use this for initialization
	public virtual void Start ()
	{
		for (int i=1;  i<	numberOfLevelsWorld01; i++)
		{
			if (PlayerPrefs.GetInt("Level"+(i+1))==1)
			{
				
				(GameObject.Find("Level"+(i+1)).GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
				GameObject.Find("ButtonLocked"+(i+1)).active = false;
			}
		}
	}
}
