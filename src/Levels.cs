/*
 * At start, sizes levels to numberOfLevels and checks the stored value for each key from "Level2"
 * to "Level" plus numberOfLevels before writing 0.
 */
using UnityEngine;

[System.Serializable]
public class Levels : MonoBehaviour {
    public int numberOfLevels;
    private int[] levels;
	// Use this for initialization
	public virtual void Start () {
	
	levels = new int[numberOfLevels];
	
	for(int i=1; i<levels.Length;i++)
		{
		if (PlayerPrefs.GetInt("Level"+(i+1)) == null)
		PlayerPrefs.SetInt("Level"+(i+1),0);
		}
	}
}
