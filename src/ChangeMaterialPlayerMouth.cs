/*
 * Shows a mouth state by replacing the renderer's material with the Hurt, Ziggy or Happy material.
 * ChangeMatBack restores NormalMouth, and each call overwrites whichever was set before.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterialPlayerMouth : MonoBehaviour
{

	public Material NormalMouth;


	public Material Hurt;


	public Material Ziggy;


	public Material Happy;

	public virtual void  ChangeMatHurt (){
		renderer.material = Hurt;

	}

	public virtual void  ChangeMatZiggy (){
		renderer.material = Ziggy;

	}

	public virtual void  ChangeMatHappy (){
		renderer.material = Happy;

	}


	public virtual void  ChangeMatBack (){
		renderer.material = NormalMouth;

	}

	public virtual void  Main (){
	}

}
