/*
 * Holds an object at a rope's last joint and releases it when cut. A non-main segment forwards Cut
 * to TheMainRope. The main rope spawns CutEffect at all three joints, unparents the attached
 * object and sends it Gravity and NotKinematic, then destroys itself. Still and Swing cross-fade
 * between two animation clips.
 */
using UnityEngine;

[System.Serializable]
public class Rope : MonoBehaviour {

	public bool MainRope;
	public Transform TheMainRope;
	public GameObject CutEffect;
	
	public Transform Joint1;
	public Transform Joint2;
	public Transform Joint3;
	
	public Transform AttachedObj;
	private GameObject AttachedObj2;
	

	public AnimationClip Stillanim;
	public float Stillanimspeed = 1;
	public AnimationClip Swinganim;
	public float Swinganimspeed = 1;

	
	public virtual void Start () {
		if(MainRope){
			if(AttachedObj != null){
				// Parenting to Joint3 makes the object follow the rope's end as it animates.
				AttachedObj.transform.parent = Joint3;
				
			}
		}
	}
	
	
	public virtual void Cut () {
		if(MainRope){
			Instantiate (CutEffect,Joint1.transform.position, Quaternion.identity);
			Instantiate (CutEffect,Joint2.transform.position, Quaternion.identity);
			Instantiate (CutEffect,Joint3.transform.position, Quaternion.identity);
			if(AttachedObj != null){
				// Unparenting first keeps the attached object from being destroyed along with the
				// rope.
				AttachedObj.transform.parent = null;
				AttachedObj.SendMessage("Gravity", SendMessageOptions.DontRequireReceiver);
				AttachedObj.SendMessage("NotKinematic", SendMessageOptions.DontRequireReceiver);
			}
			Destroy (gameObject);
		}
		
		else{
			TheMainRope.SendMessage("Cut");
		}
	
	}
	
	public virtual void SetAttachedObj (GameObject AttachedObj2) {
		AttachedObj = AttachedObj2.transform;
		AttachedObj.transform.parent = Joint3;
	}
	
	public virtual void Still(){
	
		animation.CrossFade(Stillanim.name, 1);
		animation[Stillanim.name].speed = Stillanimspeed;
	
	}
	
	public virtual void Swing(){
		animation.CrossFade(Swinganim.name, 1);
		animation[Swinganim.name].speed = Swinganimspeed;
		
	}
}
