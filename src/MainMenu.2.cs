/*
 * Main menu controller: plays the menu music, stores a default volume on first launch, and each
 * frame glides this object toward the Transform for the active menu page. Flags such as
 * AtNormalPos, AtExtrasPos and showControls choose the target; position eases in with Lerp and
 * rotation turns at speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {

public bool Demo;

public GUISkin mySkin;

public Texture Logo;

public bool AtNormalPos = true;
public bool AtExtrasPos;
public bool AtOptionsPos;

public Transform NormalPos;
public Transform ExtrasPos;
public Transform ExtrasGalleryPos;
public Transform ExtrasSoundPos;
public Transform OptionsPos;
public Transform OptionsControlsPos;

public float speed;

private bool showGraphicsDropDown;
private bool ShowDW;
private bool showControls;
private bool showGallery; 
private bool showsound;  

public Vector2 scrollPosition;
private float hSliderValue = 1.0f;

public string Version;
public int FirstRun;
public int LevelsUnlocked;

public AudioClip Menu;
public AudioClip Map;
public AudioClip Legend;
public AudioClip Wizard;
public AudioClip Town;
public AudioClip Dojo;
public AudioClip Tutorial;
public AudioClip Bonus;
public AudioClip Winter;
public AudioClip Winter2;
public AudioClip Beach;
public AudioClip Cave;
public AudioClip Haunting;
public AudioClip Desert;
public AudioClip Antics;
public AudioClip UpInAir;
public AudioClip MiniBoss;
public AudioClip Boss;
public AudioClip Ben;
public AudioClip Shade;
public AudioClip WizardB;
public AudioClip FinalB;
public AudioClip FinalB2;
public AudioClip FinalB3;

private int LevelsUnlocked2;

private string JumpButton;
private Input Jump;

private string RunButton;

private string SkillButton;

public virtual void Start()
{
	audio.clip = Menu;
	audio.Play();
		
	// GetInt returns 0 when the key is missing, so the first launch stores FirstRun = 1 and a
	// volume of 0.5, which the next lines read back.
	FirstRun = PlayerPrefs.GetInt("FirstRun");	
	
		if(FirstRun == 0)
		{
		PlayerPrefs.SetInt("FirstRun",1);
		PlayerPrefs.SetFloat("CurrentVolume",0.5f);
		PlayerPrefs.Save ();
		}
		
	hSliderValue = PlayerPrefs.GetFloat("CurrentVolume");
	// AudioListener.volume scales all game audio, from 0 (silent) to 1 (full).
	AudioListener.volume =  1*hSliderValue;
}

public virtual void Update()
{
	// This is the number of degrees allowed this frame: with speed 90 at 60 fps, step is 1.5.
	float step = speed * Time.deltaTime;
	
	LevelsUnlocked2 = PlayerPrefs.GetInt("LevelsUnlocked");
	
	if( AtNormalPos  == true)
	{
  	// Lerp by deltaTime * 3 covers a fixed share of the remaining gap each frame, about 5% at 60
  	// fps, so the motion slows as it nears the target.
  	transform.position = Vector3.Lerp(transform.position, NormalPos.position, Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation, NormalPos.rotation, step);
	}
	if( AtExtrasPos  == true)
	{
  	transform.position = Vector3.Lerp(transform.position,ExtrasPos.position, Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation,ExtrasPos.rotation, step);
	}
	
	// If several flags are true, every matching block runs this frame in the order written, each
	// starting from where the previous one left the object.
	if( showsound  == true)
	{
  	transform.position = Vector3.Lerp(transform.position,ExtrasSoundPos.position, Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation,ExtrasSoundPos.rotation, step);
	}
	
	if( showGallery  == true)
	{
  	transform.position = Vector3.Lerp(transform.position , ExtrasGalleryPos.position , Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation , ExtrasGalleryPos.rotation , step);
	}
	
	if( AtOptionsPos  == true)
	{
  	transform.position = Vector3.Lerp(transform.position, OptionsPos.position, Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation,  OptionsPos.rotation, step);
	}
	
	if( showControls  == true)
	{
  	transform.position = Vector3.Lerp(transform.position, OptionsControlsPos.position, Time.deltaTime * 3);
	transform.rotation = Quaternion.RotateTowards (transform.rotation,  OptionsControlsPos.rotation, step);
	}	
}
}
