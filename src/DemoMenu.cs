/*
 * Draws a row of five buttons in the given skin; pressing one loads the matching scene by its
 * name.
 */
using UnityEngine;

public class DemoMenu : MonoBehaviour
{
	public GUISkin skin;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnGUI()
	{
		
		GUI.skin = skin;
		
		if(GUI.Button(new Rect( 370, 600, 180, 70 ), "1-5 Icecold Climb"))
		{
			// The name has to match a scene added to the build settings, or the load fails.
			Application.LoadLevel("W1_05 Icecold Climb");
		}
		
		if(GUI.Button(new Rect( 600, 600, 180, 70 ), "2-4 The Sand Castle"))
		{
			Application.LoadLevel("W2_04 The Sand Castle");
		}
		
		if(GUI.Button(new Rect( 850, 600, 180, 70 ), "4-5 Pumpkin Rush"))
		{
			Application.LoadLevel("W4_05 Pumpkin Rush");
		}
		
		if(GUI.Button(new Rect( 1100, 600, 180, 70 ), "6-1 Crumble Canyon"))
		{
			Application.LoadLevel("W6_01 Crumble Canyon");
		}
		
		if(GUI.Button(new Rect( 1330, 600, 180, 70 ), "8-6 Magma Sea"))
		{
			Application.LoadLevel("W8_06 Magma Sea");
		}
	}
}
