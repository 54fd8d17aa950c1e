/*
 * Makes a character switch between idle and talk animations and show a speech bubble with one of
 * up to six three-line speeches while a Player-tagged collider is inside its trigger.
 * OnTriggerEnter picks TalkNum at random and sets Talk. Update cross-fades the animation every
 * frame according to Talk, and OnGUI draws the bubble and the lines for the current TalkNum.
 * OnTriggerExit clears Talk, which returns the character to idle and hides the bubble.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TalkingCharacter : MonoBehaviour {
public void Start () {

}

public AnimationClip IdleAnim;
public float IdleAnimSpeed = 1.0f;
public AnimationClip TalkAnim;
public float TalkAnimSpeed = 1.0f;

	/// <summary>
	/// Enabled is cleared for 0.15 seconds after each pick, so OnTriggerEnter cannot pick a new
	/// speech again within that time.
	/// </summary>
	private bool Enabled = true;
	private bool Talk = false;
	/// <summary>
	/// At 0, the starting value, the bubble would be drawn with no text, because only values 1 to 6
	/// have lines.
	/// </summary>
	private int TalkNum = 0;

public void Update () {
if (Talk == true) {
	// Called every frame, not only on change. The lookup is by clip name, so the clip must also be
	// present in this object's Animation component.
	animation.CrossFade(TalkAnim.name, 0.4f);
	animation[TalkAnim.name].speed = TalkAnimSpeed;
}

if (Talk == false) {
	animation.CrossFade(IdleAnim.name, 0.4f);
	animation[IdleAnim.name].speed = IdleAnimSpeed;
}

}

/// <summary>
/// Upper bound of the random pick. For example, MaxTalkNum 3 gives Random.Range(1, 4), which yields
/// 1, 2 or 3. Only numbers 1 to 6 have text fields.
/// </summary>
public int MaxTalkNum = 1;
public Texture SpeechBubble;
public string Speech;
public string Speechline;
public string Speechline_;

public string Speech2;
public string Speechline2;
public string Speechline_2;

public string Speech3;
public string Speechline3;
public string Speechline_3;

public string Speech4;
public string Speechline4;
public string Speechline_4;

public string Speech5;
public string Speechline5;
public string Speechline_5;

public string Speech6;
public string Speechline6;
public string Speechline_6;

public void OnGUI () {
GUIStyle Visual = new GUIStyle("label");
	Visual.fontSize = 30;
	Visual.normal.textColor = Color.black;
	
	if (Talk == true) {
		// The bubble sits at x 500 and starts 250 pixels above the top of the screen. It is half
		// the screen wide and the full screen tall.
		GUI.DrawTexture (new Rect(500, -250, Screen.width/2, Screen.height/1), SpeechBubble);
	
	if (TalkNum == 1) {
	// Each speech's three lines sit 30 pixels apart, at y 150, 180 and 210.
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_, Visual);
	}
	
	if (TalkNum == 2) {
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech2, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline2, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_2, Visual);
	}
	
	if (TalkNum == 3) {
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech3, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline3, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_3, Visual);
	}
	
	if (TalkNum == 4) {
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech4, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline4, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_4, Visual);
	}
	
	if (TalkNum == 5) {
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech5, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline5, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_5, Visual);
	}
	
	if (TalkNum == 6) {
	GUI.Label (new Rect(620, 150, Screen.width/1, Screen.height/1), Speech6, Visual);
	GUI.Label (new Rect(620, 180, Screen.width/1, Screen.height/1), Speechline6, Visual);
	GUI.Label (new Rect(620, 210, Screen.width/1, Screen.height/1), Speechline_6, Visual);
	}
	
}
}

public void OnTriggerExit(Collider other) {
	if (other.tag == "Player") Talk = false;
}

public IEnumerator OnTriggerEnter(Collider other) {
	if (other.tag == "Player" && Enabled == true) {
	// The integer overload of Random.Range excludes its upper bound, hence the +1.
	TalkNum = Random.Range(1, MaxTalkNum + 1);
	Talk = true;
	Enabled = false;
	// Unity runs this message as a coroutine because it returns IEnumerator.
	yield return new WaitForSeconds(0.15f);
	Enabled = true;
	}
}
public void OnTriggerStay(Collider other) {
	if (other.tag == "Player") {}
}
}
