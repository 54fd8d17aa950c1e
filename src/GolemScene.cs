/*
 * Runs a timed cutscene. It finds the object named Camera, turns it off, turns on CutsceneCam and
 * then messages Ben, Wizard and EvilSpanner at fixed gaps of 3, 7, 5 and 2 seconds. It ends by
 * asking CutsceneCam to fade out about 17 seconds after the start.
 */
using System.Collections;

[System.Serializable]
public class GolemScene : UnityEngine.MonoBehaviour
{

	public UnityEngine.Transform FinishCam;

	public UnityEngine.GameObject FinishCamOBJ;

	public UnityEngine.Transform Wizard;

	public UnityEngine.Transform Ben;

	public UnityEngine.Transform EvilSpanner;

	public UnityEngine.Transform CutsceneCam;

	public virtual IEnumerator  StartCutscene (){

		FinishCamOBJ = UnityEngine.GameObject.Find("Camera");
		FinishCam = FinishCamOBJ.transform;

		FinishCam.SendMessage("Turnoffcam",1);
		CutsceneCam.SendMessage("Turnoncam",1);
		Ben.SendMessage("Stalk",1);

		yield return new UnityEngine.WaitForSeconds(3);

		Wizard.SendMessage("Stalk",1);

		yield return new UnityEngine.WaitForSeconds(7);

		EvilSpanner.SendMessage("Move",1);

		yield return new UnityEngine.WaitForSeconds(5);

		Ben.SendMessage("Smile",1);

		yield return new UnityEngine.WaitForSeconds(2);

		CutsceneCam.SendMessage("fadeOut",1);

	}

	public virtual void  Update (){
	}

	public virtual void  Main (){
	}

}
