/*
 * Switches this camera on or off, nudges it through a short shake, and sets its viewport rectangle
 * for one, two or four split-screen views. Shake takes one Lerp step of deltaTime*20 toward
 * Posdown, then toward Posup, then toward Originpos, with 0.1 and 0.2 second pauses between them,
 * so each step moves only part of the way.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Camcontrol : MonoBehaviour
{

	public Transform Posdown;

	public Transform Originpos;

	public Transform Posup;

	public virtual void  Turnoncam (){
		gameObject.camera.enabled = true;
	}

	public virtual void  Turnoffcam (){
		gameObject.camera.enabled = false;
	}

	public virtual IEnumerator  Shake (){
		transform.position = Vector3.Lerp(transform.position, Posdown.position, Time.deltaTime * 20);
		yield return new WaitForSeconds(0.1f);
		transform.position = Vector3.Lerp(transform.position, Posup.position, Time.deltaTime * 20);
		yield return new WaitForSeconds(0.2f);
		transform.position = Vector3.Lerp(transform.position, Originpos.position, Time.deltaTime * 20);
	}

	public virtual void  Update (){
	}

	public virtual void  NormalView (){
		gameObject.camera.rect = new Rect(0f,0f,1f,1f);
	}

	public virtual void  HalfView (){
		// Rect takes x, y, width and height in viewport fractions. Here the view starts at
		// mid-height, and its height of 1 reaches past the top edge, so only the upper half of the
		// screen is covered.
		gameObject.camera.rect = new Rect(0f,0.5f,1f,1f);
	}

	public virtual void  HalfView2 (){
		gameObject.camera.rect = new Rect(0f,0f,1f,0.5f);
	}

	public virtual void  FourthView (){
		gameObject.camera.rect = new Rect(0f,0.5f,0.5f,1f);
	}

	public virtual void  FourthView2 (){
		gameObject.camera.rect = new Rect(0.5f,0.5f,1f,1f);
	}

	public virtual void  FourthView3 (){
		gameObject.camera.rect = new Rect(0f,0f,0.5f,0.5f);
	}

	public virtual void  FourthView4 (){
		gameObject.camera.rect = new Rect(0.5f,0f,1f,0.5f);
	}

	public virtual void  HalfView3 (){
		gameObject.camera.rect = new Rect(0f,0.5f,1f,1f);
	}

	public virtual void  FourthView33 (){
		gameObject.camera.rect = new Rect(0f,0f,0.5f,0.5f);
	}

	public virtual void  FourthView44 (){
		gameObject.camera.rect = new Rect(0.5f,0f,1f,0.5f);
	}

	public virtual void  Main (){
	}

}
