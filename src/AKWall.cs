/*
 * Tells an object named "AK" that enters this trigger to turn: a Left wall sends it "Right", a
 * Right wall sends it "Left", and no receiver is required.
 */
using UnityEngine;

[System.Serializable]
public class AKWall : MonoBehaviour {
	
	public bool Left = false;
	public bool Right = false;
	
	public virtual void OnTriggerEnter ( Collider other  ){
		if ( other.name  ==  "AK" && Left ){
			other.gameObject.SendMessage( "Right", 1, SendMessageOptions.DontRequireReceiver );
		}
		if ( other.name  ==  "AK" && Right ){
			other.gameObject.SendMessage( "Left", 1, SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public virtual void Update (  ){
	}
	
	public virtual void Main (  ){
	}
	
}
