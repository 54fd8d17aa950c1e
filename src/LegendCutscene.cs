/*
 * Plays a timed cutscene that switches cameras, shows speech panels and then returns to the map.
 * Start is a coroutine that turns cameras on and off with Turnoncam and Turnoffcam, and sets one
 * TalkN flag at a time for a fixed number of seconds. It also sends animation messages to Master,
 * Matt and Ben, and at the end it stores LevelsUnlocked and loads the "Map" level. OnGUI reads the
 * Talk flags on every GUI pass and draws the matching bubble, pictures and text, so the coroutine
 * controls the screen only through those flags. Update copies MusicVolume into the AudioSource
 * each frame and lowers it once FadeOutMusic is set. ChangeTexture, fadeIn, fadeOut and
 * RevertTexture are sent to this GameObject itself, so another component on it has to handle them,
 * or Unity logs an error.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LegendCutscene : MonoBehaviour {

	/// <summary>
	/// These are camera objects driven by messages. At each hand-off the coroutine sends Turnoffcam
	/// to the current camera and then Turnoncam to the next one.
	/// </summary>
	public Transform FrontCam;
	public Transform LCam;
	public Transform RCam;
	public Transform BackCam;
	public Transform MattCam;
    public Transform BenCam;

	public AudioClip legendmusic;
	/// <summary>
	/// Update copies this value into audio.volume every frame, so this is the value to change.
	/// While FadeOutMusic is set it drops by 0.05 per second.
	/// </summary>
	public float MusicVolume = 1.0f;
	public bool FadeOutMusic;

	public Transform Master;
	public Transform Matt;
    public Transform Ben;

	/// <summary>
	/// Each TalkN flag selects one panel in OnGUI. The coroutine clears one flag before it sets the
	/// next, so at most one panel is drawn at a time.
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
	
	/// <summary>
	/// SpeechBubble, SpeechBubble3 and SpeechBubbleSpiky are drawn at the top from (500, -350).
	/// SpeechBubble2 is drawn lower, from (500, -70), for the narrated panels Talk2 to Talk12.
	/// </summary>
	public Texture SpeechBubble;
	public Texture SpeechBubble3;
	public Texture SpeechBubble2;
	public Texture SpeechBubbleSpiky;

	/// <summary>
	/// These pictures appear only under the Talk2 to Talk12 panels, in the combinations listed in
	/// OnGUI.
	/// </summary>
	public Texture Artifact;
	public Texture Sanctum;
	public Texture Peace;
	public Texture Evil;
	public Texture ArtifactPieces;
	public Texture FourHeroes;
	public Texture EvilMan;
    public Texture EvilManDefeated;
    public Texture FourHeroesOneLeft;
	
	/// <summary>
	/// A name ending in 01 or 02, such as Speech01, Speech201 or Speech1102, is the second or third
	/// line of the same panel. Each extra line is drawn 30 pixels below the one before it.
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
	public string Speech7;
	public string Speech701;
	public string Speech8;
	public string Speech801;
	public string Speech9;
	public string Speech901;
	public string Speech10;
	public string Speech1001;
	public string Speech11;
	public string Speech1101;
	public string Speech1102;
	public string Speech12;
	public string Speech13;
	public string Speech14;
	public string Speech1401;
	public string Speech15;
	public string Speech16;
	public string Speech17;
	public string Speech18;
	public string Speech1801;
	public string Speech19;
	public string Speech1901;

	// Use this for initialization
	IEnumerator Start () {

		// Read so that a higher stored count is kept; the scene leaves LevelsUnlocked at
		// least at 1.
		int LevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");

		// RCam is turned on here and stays on through all the panels from Talk to Talk12.
		RCam.SendMessage ("Turnoncam", 1);
		yield return new WaitForSeconds(3);
		Talk = true;
		gameObject.SendMessage("ChangeTexture", 1);
		yield return new WaitForSeconds(5);

		// audio is the AudioSource on this GameObject. The music starts 8 seconds in (3 + 5), at
		// the moment the first panel is cleared.
		audio.clip = legendmusic;
		audio.volume = MusicVolume;
		audio.Play();

		Talk = false;
		// Talk2 appears 3 seconds after fadeOut is sent.
		gameObject.SendMessage("fadeOut", 1);
		yield return new WaitForSeconds(3);
		Talk2 = true;
		yield return new WaitForSeconds(6);
		Talk2 = false;
		Talk3 = true;
		yield return new WaitForSeconds(6);
		Talk3 = false;
		Talk4 = true;
		yield return new WaitForSeconds(6);
		Talk4 = false;
		Talk5 = true;
		yield return new WaitForSeconds(6);
		Talk5 = false;
		Talk6 = true;
		yield return new WaitForSeconds(4);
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

		// Setting FadeOutMusic starts the volume ramp in Update. From 1.0 the volume reaches 0
		// after 20 seconds, which is about when the Talk15 panel is cleared.
		FadeOutMusic = true;
		RCam.SendMessage ("Turnoffcam", 1);
		BackCam.SendMessage ("Turnoncam", 1);
		gameObject.SendMessage("fadeIn", 1);
		yield return new WaitForSeconds(5);
		Talk13 = true;
		yield return new WaitForSeconds(5);
		Talk13 = false;
		Talk14 = true;
		yield return new WaitForSeconds(5);
		Talk14 = false;

		// Matt receives Asleep before MattCam is turned on, so the Talk15 and Talk16 panels appear
		// in that camera's shot.
		Matt.SendMessage ("Asleep", 1);
		BackCam.SendMessage ("Turnoffcam", 1);
		MattCam.SendMessage ("Turnoncam", 1);

		Talk15 = true;
		yield return new WaitForSeconds(5);
		Talk15 = false;
		Talk16 = true;
		yield return new WaitForSeconds(5);
		Talk16 = false;
		// Surprised and Hit are sent in the same frame that Talk17 is set. Angry follows 7 seconds
		// later, together with the switch to LCam.
		Matt.SendMessage ("Surprised", 1);
		Master.SendMessage ("Hit", 1);
		Talk17 = true;
		yield return new WaitForSeconds(7);
		Master.SendMessage ("Angry", 1);
		MattCam.SendMessage ("Turnoffcam", 1);
		LCam.SendMessage ("Turnoncam", 1);
		Talk17 = false;
		Talk18 = true;
		yield return new WaitForSeconds(5);
		Talk18 = false;
		Talk19 = true;
		yield return new WaitForSeconds(5);
		Talk19 = false;
		LCam.SendMessage ("Turnoffcam", 1);
		BenCam.SendMessage ("Turnoncam", 1);
		// Ben receives Stalk as BenCam turns on. The 8-second wait that follows is the last shot
		// before the value is saved.
		Ben.SendMessage ("Stalk", 1);
		yield return new WaitForSeconds(8);
		// GetInt returns 0 for a missing key, which Max raises to 1. A stored 3 stays 3.
		LevelsUnlocked = Mathf.Max(LevelsUnlocked, 1);
		PlayerPrefs.SetInt ("LevelsUnlocked", LevelsUnlocked);
		// Save writes PlayerPrefs to storage now, before the level changes.
		PlayerPrefs.Save ();
		// RevertTexture is paired with the ChangeTexture sent at the start. fadeOut then has 2
		// seconds before LoadLevel replaces the scene, which destroys this object and ends the
		// coroutine.
		gameObject.SendMessage ("RevertTexture", 1);
		gameObject.SendMessage("fadeOut", 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("Map");
	}

	/// <summary>
	/// The volume is reassigned every frame, so a value written to audio.volume anywhere else is
	/// overwritten by MusicVolume.
	/// </summary>
	public void Update () {
		audio.volume = MusicVolume;
		if (FadeOutMusic)
			MusicVolume -= 0.05f * Time.deltaTime;
	}

	public void OnGUI (){

		// Unity draws GUI with a lower depth on top, so GUI from other scripts with depth 0 covers
		// these panels.
		GUI.depth = 1;
		// The style is built anew on every OnGUI call, and Unity can make several such calls per
		// frame. It copies the built-in label style with 30-point black text.
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		style.normal.textColor = Color.black;

		// Positions are fixed pixel offsets, while sizes scale with the screen. For example, on a
		// 1920x1080 screen the top bubble is 960x1080 and is drawn from (500, -350).
		if (Talk) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech, style);
			GUI.Label(new Rect(650, 80, Screen.width/1, Screen.height/1), Speech01, style);
		}
		if (Talk2) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(800, 500, Screen.width/6, Screen.height/3), Artifact);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech2, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech201, style);
		}
		// Within a panel, later draws sit on top of earlier ones. Here Sanctum is drawn first, and
		// the bubble and the artifact are drawn over it.
		if (Talk3) {
			GUI.DrawTexture(new Rect(200, 200, Screen.width/2, Screen.height/1), Sanctum);
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(800, 500, Screen.width/6, Screen.height/3), Artifact);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech3, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech301, style);
		}
		if (Talk4) {
			GUI.DrawTexture(new Rect(200, 200, Screen.width/2, Screen.height/1), Sanctum);
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech4, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech401, style);
		}
		if (Talk5) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Peace);
			GUI.DrawTexture(new Rect(850, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech5, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech501, style);
		}
		if (Talk6) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Peace);
			GUI.DrawTexture(new Rect(850, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech6, style);
		}
		if (Talk7) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Peace);
			GUI.DrawTexture(new Rect(850, 500, Screen.width/8, Screen.height/4), Artifact);
			// Evil is drawn into the same rectangle as Peace and after it, so it covers Peace
			// wherever Evil's pixels are opaque.
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Evil);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech7, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech701, style);
		}
		if (Talk8) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Peace);
			GUI.DrawTexture(new Rect(850, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Evil);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech8, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech801, style);
		}
		if (Talk9) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Peace);
			GUI.DrawTexture(new Rect(850, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.DrawTexture(new Rect(450, 100, Screen.width/2, Screen.height/1), Evil);
			GUI.DrawTexture(new Rect(770, 400, Screen.width/6, Screen.height/2), ArtifactPieces);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech9, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech901, style);
		}
		if (Talk10) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			// Between Talk10 and Talk11 the pictures move. The artifact goes from x 1500 to 900
			// and FourHeroes from x 500 to 700.
			GUI.DrawTexture(new Rect(1500, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.DrawTexture(new Rect(500, 400, Screen.width/5, Screen.height/2), FourHeroes);
			GUI.DrawTexture(new Rect(1100, 400, Screen.width/5, Screen.height/2), EvilMan);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech10, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech1001, style);
		}
		if (Talk11) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(900, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.DrawTexture(new Rect(700, 400, Screen.width/5, Screen.height/2), FourHeroes);
			GUI.DrawTexture(new Rect(1300, 400, Screen.width/5, Screen.height/2), EvilManDefeated);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech11, style);
			GUI.Label(new Rect(670, 180, Screen.width/1, Screen.height/1), Speech1101, style);
			GUI.Label(new Rect(670, 210, Screen.width/1, Screen.height/1), Speech1102, style);
		}
		if (Talk12) {
			GUI.DrawTexture(new Rect(500, -70, Screen.width/2, Screen.height/1.5f), SpeechBubble2);
			GUI.DrawTexture(new Rect(900, 500, Screen.width/8, Screen.height/4), Artifact);
			GUI.DrawTexture(new Rect(700, 400, Screen.width/5, Screen.height/2), FourHeroesOneLeft);
			GUI.Label(new Rect(670, 150, Screen.width/1, Screen.height/1), Speech12, style);
		}
		// From Talk13 on, each panel uses the top layout, with text at y 50 and 80 and no
		// pictures; only the bubble texture changes.
		if (Talk13) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech13, style);
		}
		if (Talk14) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech14, style);
			GUI.Label(new Rect(650, 80, Screen.width/1, Screen.height/1), Speech1401, style);
		}
		if (Talk15) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble3);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech15, style);
		}
		if (Talk16) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble3);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech16, style);
		}
		if (Talk17) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubbleSpiky);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech17, style);
		}
		if (Talk18) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech18, style);
			GUI.Label(new Rect(650, 80, Screen.width/1, Screen.height/1), Speech1801, style);
		}
		if (Talk19) {
			GUI.DrawTexture(new Rect(500, -350, Screen.width/2, Screen.height/1), SpeechBubble);
			GUI.Label(new Rect(650, 50, Screen.width/1, Screen.height/1), Speech19, style);
			GUI.Label(new Rect(650, 80, Screen.width/1, Screen.height/1), Speech1901, style);
		}
	}

}
