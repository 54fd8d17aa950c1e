/*
 * Asks how many local players will play and tells the player slots that will go unused. While the
 * flag is set, OnGUI draws a box with four buttons. Choosing N players sends a message naming that
 * count to each player slot above N, then clears the flag, and nothing sets it again.
 */
using UnityEngine;

[System.Serializable]
public class Numberofplayers : MonoBehaviour
{

	public Transform PauseMenu = null;
	public Transform Player1 = null;
	public Transform Player2 = null;
	public Transform Player3 = null;
	public Transform Player4 = null;
	bool showlocalplayernumber = true;

	public virtual void OnGUI()
	{
		if (showlocalplayernumber == true)
		{
			// On an 800x600 screen the box spans x 300 to 550 and y 200 to 400, and the buttons
			// stack 50 pixels apart from y 250.
			GUI.Box(new Rect(Screen.width/2 -100,Screen.height/2 -100,250,200), "How many players?");
			if (GUI.Button(new Rect(Screen.width/2 -100,Screen.height/2 -50,250,50), "1 Player"))
			{
				// DontRequireReceiver means a slot with no matching handler ignores the message
				// instead of logging an error. The 1 is passed to the handler.
				Player2.SendMessage("Therecanonlybeone",1, SendMessageOptions.DontRequireReceiver);
				Player3.SendMessage("Therecanonlybeone",1, SendMessageOptions.DontRequireReceiver);
				Player4.SendMessage("Therecanonlybeone",1, SendMessageOptions.DontRequireReceiver);
				showlocalplayernumber = false;
			}
			
			if (GUI.Button(new Rect(Screen.width/2 -100,Screen.height/2 -0,250,50), "2 Players"))
			{
				Player3.SendMessage("Therecanonlybetwo",1, SendMessageOptions.DontRequireReceiver);
				Player4.SendMessage("Therecanonlybetwo",1, SendMessageOptions.DontRequireReceiver);
				showlocalplayernumber = false;
			}
			
			if (GUI.Button(new Rect(Screen.width/2 -100,Screen.height/2 +50,250,50), "3 Players"))
			{
				Player4.SendMessage("Therecanonlybethree",1, SendMessageOptions.DontRequireReceiver);
				showlocalplayernumber = false;
			}
			
			if (GUI.Button(new Rect(Screen.width/2 -100,Screen.height/2 +100,250,50), "4 Players"))
			{
				showlocalplayernumber = false;
			}

		}
	}

	public virtual void Update()
	{
	}
}
