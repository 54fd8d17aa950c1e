/*
 * Tints a level-select map button each frame from PlayerPrefs progress: normal buttons compare the
 * stored unlocked-level count with their own number, while secret buttons exist only once their
 * discovery key is saved.
 */
using UnityEngine;

[System.Serializable]
public class MapButton : MonoBehaviour
{
	public Material MapButtonGray;
	public Material MapButtonRed;
	public Material MapButtonYellow;
	public Material MapButtonGreen;

	public bool SecretLevel = false;

	public int ButtonNumber = 0;
	public string SecretLevelName;
	public string SecretLevelNameUnlocked;
		
	int LevelsUnlocked;

	public void Start()
	{
		if (SecretLevel == true && !PlayerPrefs.HasKey(SecretLevelName))
		{
			Destroy(this.gameObject);
		}

	}

	public void Update () 
	{
		// A missing key reads as 0, so only button 0 shows red.
		LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");

		if(SecretLevel == false)
		{
			if(LevelsUnlocked < ButtonNumber)
			{
				Gray();
			}
			// With LevelsUnlocked 3, button 3 is red, button 2 green and button 4 gray.
			if(LevelsUnlocked == ButtonNumber)
			{
				Red();
			}
			if(LevelsUnlocked > ButtonNumber)
			{
				Green();
			}
		}

		else
		{
			if (PlayerPrefs.HasKey(SecretLevelName) && !PlayerPrefs.HasKey(SecretLevelNameUnlocked))
			{
				Red();
			}
			// This runs after the red check, so once the unlocked key exists the button ends
			// green.
			if (PlayerPrefs.HasKey(SecretLevelNameUnlocked))
			{
				Green();
			}
		}

	}
				
	public void Gray()
	{
		this.renderer.material = MapButtonGray;
	}

	public void Red()
	{
		this.renderer.material = MapButtonRed;
	}

	public void Yellow()
	{
		this.renderer.material = MapButtonYellow;
	}

	public void Green()
	{
		this.renderer.material = MapButtonGreen;
	}

}
