/*
 * Runs the opening cutscene once per save. Update reads the stored FirstTime flag; if it is 0, it
 * freezes every Player-tagged object and starts Intro, and if it is 1, it destroys this
 * controller. The sequence passes between objects by SendMessage: Intro starts the wizard moving,
 * the wizard calls back SanctumCamEnable, the necklace calls back WizardCamEnable, and that
 * coroutine switches cameras, stages the characters and ends in IntroOver. IntroOver stores
 * FirstTime as 1 and loads the Intro level, so later loads skip the cutscene.
 */
using UnityEngine;
using System.Collections;

public class SANCTUMINTROSCENE : MonoBehaviour
{
	public bool IntroLock = false;
	/// <summary>
	/// Read from PlayerPrefs in Start; GetInt returns 0 when the key is absent, so a fresh install
	/// plays the intro.
	/// </summary>
	int FirstTime;
	public Transform Citizens;
	public Transform Wizard;
	public Transform Necklace;
	public Transform DojoMaster;
	public Transform Matt;
	public Transform Chip;
	public Transform Aria;
	public Transform Huey;
	public Transform Door;
	public Transform DMPos;
	public Transform IntroCam;
	public Transform IntroCam2;
	public Transform IntroCam3;
	public Transform IntroCam4;
	public Transform IntroCam5;
	public Transform IntroCam6;
	public GameObject[] Players;
	public Transform Spawn;
	public AudioClip music;
	public float MusicVolume = 1.0f;
	public Texture SpeechBubble;
	/// <summary>
	/// Set to 1 partway through WizardCamEnable to make OnGUI show the speech bubble; it is never
	/// reset in this class.
	/// </summary>
	int Talk;
	// Use this for initialization
	public virtual void Start()
	{
		FirstTime = PlayerPrefs.GetInt("FirstTime");
	}
	
	public virtual IEnumerator SanctumCamEnable()
	{
		IntroCam.SendMessage("Turnoffcam");
		IntroCam2.SendMessage("Turnoncam");
		yield return new WaitForSeconds(2);
		Necklace.SendMessage("MoveUp");
	}
	
	public virtual IEnumerator WizardCamEnable()
	{
		DojoMaster.SendMessage("Angry");
		Matt.SendMessage("ExitDojo");
		Chip.SendMessage("ExitDojo");
		Aria.SendMessage("ExitDojo");
		Huey.SendMessage("ExitDojo");
		Door.SendMessage("Play2");
		IntroCam2.SendMessage("Turnoffcam");
		IntroCam3.SendMessage("Turnoncam");
		yield return new WaitForSeconds(4);
		Wizard.SendMessage("MoveToPos2");
		Matt.SendMessage("Runnow");
		Chip.SendMessage("Runnow");
		Aria.SendMessage("Runnow");
		Huey.SendMessage("Runnow");
		IntroCam3.SendMessage("Turnoffcam");
		IntroCam4.SendMessage("Turnoncam");
		yield return new WaitForSeconds(4);
		Wizard.SendMessage("Angry");
		IntroCam4.SendMessage("Turnoffcam");
		IntroCam5.SendMessage("Turnoncam");
		yield return new WaitForSeconds(2);
		IntroCam5.SendMessage("Turnoffcam");
		IntroCam4.SendMessage("Turnoncam");
		IntroCam4.SendMessage("Look");
		yield return new WaitForSeconds(3);
		IntroCam4.SendMessage("Turnoffcam");
		IntroCam6.SendMessage("Turnoncam");
		// The dojo master is teleported to DMPos and turned to face 90 degrees before being told
		// to get up.
		DojoMaster.position = DMPos.position;
		int a = 90;
		Vector3 euler = DojoMaster.eulerAngles;
		euler.y = a;
		DojoMaster.eulerAngles = euler;
		DojoMaster.SendMessage("Asleep");
		DojoMaster.SendMessage("GetUp");
		yield return new WaitForSeconds(5);
		Talk = 1;
		DojoMaster.SendMessage("Stalk");
		yield return new WaitForSeconds(4);
		StartCoroutine(IntroOver());
	}
	
	public virtual void StopPlayers()
	{
		Matt.SendMessage("Stop");
		Chip.SendMessage("Stop");
		Aria.SendMessage("Stop");
		Huey.SendMessage("Stop");
	}
	
	public virtual IEnumerator Intro()
	{
		Citizens.SendMessage("Destroy");
		Spawn.SendMessage("StopMusic");
		Spawn.SendMessage("DisableAllGUI");
		Spawn.SendMessage("Turnoffallcams");
		StartMusic();
		IntroCam.SendMessage("Turnoncam");
		yield return new WaitForSeconds(2);
		Wizard.SendMessage("MoveToPos1");
	}
	
	public virtual void StartMusic()
	{
		audio.clip = music;
		audio.volume = MusicVolume;
		audio.Play();
	}
	
	public virtual IEnumerator IntroOver()
	{
		IntroCam2.SendMessage("fadeOut");
		FirstTime = 1;
		PlayerPrefs.SetInt("FirstTime", FirstTime);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(4);
		Application.LoadLevel("Intro");
	}
	
	public virtual void Update()
	{
		// The tag search runs every frame, even after IntroLock is set.
		Players = GameObject.FindGameObjectsWithTag("Player");
		// IntroLock makes each branch fire once; a FirstTime value other than 0 or 1 matches
		// neither branch and leaves the controller idle.
		if (FirstTime == 0 && ! IntroLock)
		{
			IntroLock = true;
			for (int x = 0; x < Players.Length; x++)
			{
				Players[x].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
				Players[x].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
			}
			StartCoroutine(Intro());
		}
		if (FirstTime == 1 && ! IntroLock)
		{
			IntroLock = true;
			Destroy(gameObject);
		}
	}
	
	public virtual void OnGUI()
	{
		GUIStyle style = new GUIStyle("label");
		style.fontSize = 30;
		style.normal.textColor = Color.black;
		if (Talk == 1)
		{
			// Positions are fixed screen pixels that do not scale with resolution, and the bubble
			// is drawn starting 200 px above the top edge.
			GUI.DrawTexture(new Rect(1150, - 200, 800, 700), SpeechBubble);
			GUI.Label(new Rect(1350, 50, 500, 500), "Quick, inside.", style);
			GUI.Label(new Rect(1350, 100, 500, 500), "You'll catch up to him later.", style);
		}
	}
}
