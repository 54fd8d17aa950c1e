/*
 * Moves the object each physics step toward UpPos while Up is true and toward DownPos otherwise;
 * GetUp and GetDown only set that flag.
 */
using UnityEngine;

[System.Serializable]
public class RaisablePlatform : MonoBehaviour {

	public bool Up;
	public bool Forward;
	public Transform UpPos;
	public Transform DownPos;
	public float speed = 2;
	public bool Movesteady;
	
	public virtual void GetUp(){
	
		Up = true;
	
	}

	public virtual void GetDown(){
	
		Up = false;
	
	}
	
	public virtual void FixedUpdate(){
		if(!Movesteady){
			if(Up == true){
				// Lerp covers a deltaTime*speed fraction of the remaining gap, so it slows near
				// the target; MoveTowards below moves a fixed distance per step.
				transform.position = Vector3.Lerp (transform.position, UpPos.position, (Time.deltaTime)*speed);
			}
		
			if(Up == false){
				transform.position = Vector3.Lerp (transform.position, DownPos.position, (Time.deltaTime)*speed);
			}
		}
		if(Movesteady){

			if(Up == true){
				transform.position = Vector3.MoveTowards (transform.position, UpPos.position, (Time.deltaTime)*speed);
			}
		
			if(Up == false){
				transform.position = Vector3.MoveTowards (transform.position, DownPos.position, (Time.deltaTime)*speed);
			}
		}
	}
}
