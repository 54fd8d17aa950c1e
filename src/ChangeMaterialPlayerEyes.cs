/*
 * Shows a facial state by replacing the renderer's material with the Hurt, Confused or Happy eye
 * material, and ChangeMatBack restores NormalEyes. Each call simply overwrites whichever material
 * was set before.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterialPlayerEyes : MonoBehaviour
{

	public Material NormalEyes;


	public Material Hurt;


	public Material Confused;


	public Material Happy;



	public Transform Eyebrows;

	public virtual void  ChangeMatHurt (){
		renderer.material = Hurt;

	}

	public virtual void  ChangeMatConfused (){
		renderer.material = Confused;

	}

	public virtual void  ChangeMatHappy (){
		renderer.material = Happy;

	}


	public virtual void  ChangeMatBack (){
		renderer.material = NormalEyes;

	}

	public virtual void  Main (){
	}

}
