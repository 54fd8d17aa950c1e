/*
 * Plays a scripted ending. StartCutscene is a coroutine that switches cameras with Turnoncam and
 * Turnoffcam messages, sends messages to the Master, Shade and Artifact objects, spawns a portal,
 * and steps through nineteen Talk flags on timers before loading another scene. OnGUI draws a
 * speech bubble with the matching Speech strings for each set flag, so the waits in StartCutscene
 * alone decide which lines show and for how long. Update ties the audio volume to MusicVolume and
 * lowers it while FadeOutMusic is set.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class WizardDefeatedCutscene : MonoBehaviour 
{
	/// <summary>
	/// These cameras are driven only by messages from StartCutscene, and each needs a Turnoncam and
	/// a Turnoffcam receiver, because those sends require one.
	/// </summary>
	public Transform Cam1;
	public Transform Cam2;
	public Transform Cam3;
	public Transform Cam4;
	public Transform Cam5;
	
	public AudioClip sadmusic;
	public float MusicVolume = 1;
	/// <summary>
	/// Nothing in this class sets this flag, so it comes from the inspector or another script;
	/// while it is true, Update lowers MusicVolume.
	/// </summary>
	public bool FadeOutMusic;
	
	public Transform Master;
	public Transform Shade;
	public Transform PortalPos;
	
	public GameObject Artifact;
	
	public GameObject Portalprefab;
	
	
	/// <summary>
	/// StartCutscene sets and clears these flags in order, and each one makes OnGUI draw one bubble
	/// with its own Speech fields.
	/// </summary>
	bool Talk;
	bool Talk2;
	bool Talk3;
	bool Talk4;
	bool Talk5;
	bool Talk6;
	bool Talk7;
	bool Talk8;
	bool Talk9;
	bool Talk10;
	bool Talk11;
	bool Talk12;
	bool Talk13;
	bool Talk14;
	bool Talk15;
	bool Talk16;
	bool Talk17;
	bool Talk18;
	bool Talk19;
	
	public Texture SpeechBubble;
	public Texture SpeechBubbleSpiky;

	/// <summary>
	/// The strings pair with the flags by number: SpeechN is the first line for TalkN, SpeechN01
	/// the second and SpeechN02 a third, while Speech and Speech01 belong to Talk.
	/// </summary>
	public string Speech;
	public string Speech01;
	public string Speech2;
	public string Speech201;
	public string Speech3;
	public string Speech301;
	public string Speech4;
	public string Speech401;
	public string Speech5;
	public string Speech501;
	public string Speech6;
	public string Speech601;
	public string Speech7;
	public string Speech701;
	public string Speech702;
	public string Speech8;
	public string Speech801;
	public string Speech9;
	public string Speech901;
	public string Speech10;
	public string Speech1001;
	public string Speech1002;
	public string Speech11;
	public string Speech1101;
	public string Speech1102;
	public string Speech12;
	public string Speech1201;
	public string Speech13;
	public string Speech1301;
	public string Speech1302;
	public string Speech14;
	public string Speech1401;
	public string Speech1402;
	public string Speech15;
	public string Speech1501;
	public string Speech16;
	public string Speech17;
	public string Speech18;
	public string Speech1801;
	public string Speech19;
	public string Speech1901;
	
	/// <summary>
	/// Must run as a coroutine. Each flag is cleared before the next is set, so at most one bubble
	/// shows at a time, and Talk19 stays set until the scene changes.
	/// </summary>
	public virtual IEnumerator StartCutscene () {
		Cam1.SendMessage("Turnoncam", 1);
		
		Talk = true;
		yield return new WaitForSeconds(3);
		
		Cam1.SendMessage("Turnoffcam", 1);
		Cam2.SendMessage("Turnoncam", 1);
		
		// The 10 s wait below gives Master's Jump time to play while camera 2 is on.
		Master.SendMessage("Jump", 1);
		Talk = false;
		
		yield return new WaitForSeconds(10);
		
		Cam2.SendMessage("Turnoffcam", 1);
		
		Cam3.SendMessage("Turnoncam", 1);
		
		yield return new WaitForSeconds(2);
		Master.SendMessage("Talk", 1);
		Talk2 = true;
		yield return new WaitForSeconds(3);
		Talk2 = false;
		
		Cam3.SendMessage("Turnoffcam", 1);
		
		Cam4.SendMessage("Turnoncam", 1);
		Shade.SendMessage("Appear",1);
		
		Artifact.SendMessage("MoveToShade",1);
		
		// The 8 s wait gives Shade and Artifact time to react before the portal appears.
		yield return new WaitForSeconds(8);
		
		GameObject Portal = (GameObject)Instantiate(Portalprefab, PortalPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(2);
		
		Cam4.SendMessage("Turnoffcam", 1);
		Cam3.SendMessage("Turnoncam", 1);
		Talk3 = true;
		yield return new WaitForSeconds(6);
		
		// Needs an AudioSource on this object, because Update rewrites its volume every frame
		// anyway. Music starts 34 s in: 28 s of earlier waits plus the 6 s of Talk3.
		audio.clip = sadmusic;
		audio.volume = MusicVolume;
		audio.Play();
		Talk3 = false;
		Talk4 = true;
		yield return new WaitForSeconds(6);
		Talk4 = false;
		Talk5 = true;
		yield return new WaitForSeconds(6);
		Talk5 = false;
		Talk6 = true;
		yield return new WaitForSeconds(6);
		Talk6 = false;
		Talk7 = true;
		yield return new WaitForSeconds(6);
		Talk7 = false;
		Talk8 = true;
		yield return new WaitForSeconds(6);
		Talk8 = false;
		Talk9 = true;
		yield return new WaitForSeconds(6);
		Talk9 = false;
		Talk10 = true;
		yield return new WaitForSeconds(6);
		Talk10 = false;
		Talk11 = true;
		yield return new WaitForSeconds(6);
		Talk11 = false;
		Talk12 = true;
		yield return new WaitForSeconds(6);
		Talk12 = false;
		Talk13 = true;
		yield return new WaitForSeconds(6);
		Talk13 = false;
		Talk14 = true;
		
		
		// The cut to Cam5 happens while Talk14 is showing, before its 6 s wait.
		Cam5.SendMessage("Turnoncam", 1);
		Cam3.SendMessage("Turnoffcam", 1);
		
		yield return new WaitForSeconds(6);
		Talk14 = false;
		Talk15 = true;
		yield return new WaitForSeconds(6);
		Talk15 = false;
		Talk16 = true;
		
		Cam5.SendMessage("Turnoffcam", 1);
		Cam3.SendMessage("Turnoncam", 1);
		
		yield return new WaitForSeconds(6);
		Talk16 = false;
		Talk17 = true;
		// The only 7 s line, since every other dialogue step stays up 6 s.
		yield return new WaitForSeconds(7);
		Talk17 = false;
		Talk18 = true;
		yield return new WaitForSeconds(6);
		Talk18 = false;
		Talk19 = true;
		
		
		Cam5.SendMessage("Turnoncam", 1);
		Cam3.SendMessage("Turnoffcam", 1);
		
		yield return new WaitForSeconds(8);
		
		// Reached 133 s after the start: 28 s before Talk3, fourteen 6 s waits (84), one 7 s, one
		// more 6 s and the final 8 s.
		Application.LoadLevel("Ultimate Evil");
		
		
	yield break; }
	
	// Update is called once per frame
	public virtual void Update () {
		// The name lookup runs every frame and overwrites the inspector value, leaving the field
		// null if no object is named Artifact.
		Artifact = GameObject.Find("Artifact");
		// Rewritten every frame, so volume changes made elsewhere last only until the next Update.
		audio.volume = MusicVolume;
		if(FadeOutMusic){
			// At 0.05 per second, a fade from the default 1 reaches 0 after 20 s, and nothing
			// stops the value there.
			MusicVolume -= 0.05f * Time.deltaTime;
		}
	}
	public virtual void OnGUI () {
		
		// Unity draws GUI with lower depth values on top, so these bubbles sit under such GUI.
		GUI.depth = 1;
		// A single style with 30-pt black text serves every speech line below.
		GUIStyle BigFont = new GUIStyle("label");
		BigFont.fontSize = 30;
		BigFont.normal.textColor = Color.black;
		// Only the first bubble uses the spiky texture. It sits 50 px higher (y -350 against
		// -300), and its lines start at y 50 instead of 70.
		if(Talk){
			GUI.DrawTexture(new Rect(500,-350,Screen.width/2,Screen.height/1), SpeechBubbleSpiky);
			GUI.Label(new Rect(650, 50,Screen.width/1,Screen.height/1), Speech,BigFont);
			GUI.Label(new Rect(650, 80,Screen.width/1,Screen.height/1), Speech01,BigFont);
		}
		if(Talk2){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech2,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech201,BigFont);
		}
		if(Talk3){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech3,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech301,BigFont);
		}
		if(Talk4){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech4,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech401,BigFont);
		}
		if(Talk5){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech5,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech501,BigFont);
		}
		if(Talk6){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech6,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech601,BigFont);
		}
		if(Talk7){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech7,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech701,BigFont);
			// Talk7, Talk10, Talk11, Talk13 and Talk14 each add a third line at y 130.
			GUI.Label(new Rect(650, 130,Screen.width/1,Screen.height/1), Speech702,BigFont);
		}
		if(Talk8){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech8,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech801,BigFont);
		}
		if(Talk9){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech9,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech901,BigFont);
		}
		if(Talk10){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech10,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1001,BigFont);
			GUI.Label(new Rect(650, 130,Screen.width/1,Screen.height/1), Speech1002,BigFont);
		}
		if(Talk11){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech11,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1101,BigFont);
			GUI.Label(new Rect(650, 130,Screen.width/1,Screen.height/1), Speech1102,BigFont);
		}
		if(Talk12){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech12,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1201,BigFont);
		}
		if(Talk13){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech13,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1301,BigFont);
			GUI.Label(new Rect(650, 130,Screen.width/1,Screen.height/1), Speech1302,BigFont);
		}
		if(Talk14){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech14,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1401,BigFont);
			GUI.Label(new Rect(650, 130,Screen.width/1,Screen.height/1), Speech1402,BigFont);
		}
		if(Talk15){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech15,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1501,BigFont);
		}
		if(Talk16){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			// Talk16 and Talk17 show a single line.
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech16,BigFont);
		}
		if(Talk17){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech17,BigFont);
		}
		if(Talk18){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech18,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1801,BigFont);
		}
		if(Talk19){
			GUI.DrawTexture(new Rect(500,-300,Screen.width/2,Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 70,Screen.width/1,Screen.height/1), Speech19,BigFont);
			GUI.Label(new Rect(650, 100,Screen.width/1,Screen.height/1), Speech1901,BigFont);
		}

	}
	
	public virtual void Main () {
	}
}
