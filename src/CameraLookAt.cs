/*
 * Turns this object to face Target every frame while Looking is set; Look and DontLook toggle the
 * flag.
 */
using UnityEngine;

[System.Serializable]
public class CameraLookAt : MonoBehaviour
{

	public bool Looking = false;

	public Transform Target;

	public virtual void  Look (){
		Looking = true;
	}

	public virtual void  DontLook (){
		Looking = false;
	}

	public virtual void  Update (){
		if (Looking == true)
			transform.LookAt(Target);
	}

	public virtual void  Main (){
	}

}
