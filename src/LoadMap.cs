/*
 * Loads LevelName when a player is in the trigger, either at once or after E is pressed while the
 * prompt is shown. Load sends the optional cutscene messages, waits Delay seconds, saves
 * PlayerPrefs and switches scene. LoadLock makes only the first call do this.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class LoadMap : MonoBehaviour {

public bool 		InstaLoad = true;
public bool 		ShowText;
public bool 		LoadLock;
public string		LevelName;
public string		Text;
public bool 		HasCutscene;
public string 		Cutscenefunction;
public Transform 	Cutscene;
public string 		Cutscenefunction2;
public Transform 	Cutscene2;
public float		Delay;
private GameObject 	Playerspawn;

public virtual IEnumerator Load()
{
if(LoadLock==false)
	{
	// This is set before the yield, so repeated starts from OnTriggerStay and Update during the
	// wait end at once.
	LoadLock=true;
	ShowText=false;
	
	if(HasCutscene==true)
	{
		Playerspawn.SendMessage("Turnoffallcams");
		Cutscene.SendMessage(Cutscenefunction);
		
		Cutscene2.SendMessage(Cutscenefunction2);
	}
	
	yield return new WaitForSeconds(Delay);
	PlayerPrefs.Save ();
	Application.LoadLevel(LevelName);
	}
}

public virtual void Start()
{
Playerspawn = GameObject.Find("Playerspawn");
}
public virtual void Update()
{

// GetKey is true on every frame E is held; Load clears ShowText, so later frames stop starting it.
if(ShowText==true && Input.GetKey("e"))
StartCoroutine(Load());

}

public virtual void OnTriggerStay(Collider other)
{
if(other.tag=="Player" || other.tag=="InvisiblePlayer") 
	{
	if(InstaLoad==true)
	StartCoroutine(Load() );
	else
	if(InstaLoad==false && LoadLock==false)
	ShowText=true;
	}
}
		
public virtual void OnTriggerExit(Collider other)
{
if(other.tag=="Player" || other.tag=="InvisiblePlayer") 
ShowText=false;
}

public virtual void OnGUI()
{
GUIStyle style = new GUIStyle("label");
style.fontSize = 30;
style.normal.textColor = Color.white;

if( ShowText == true   )  
GUI.Label(new Rect( 700 ,700 , Screen.width/1 , Screen.height/1 ),Text, style);
}
}
