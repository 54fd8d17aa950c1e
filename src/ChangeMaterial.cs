/*
 * Swaps the renderer's material between OldMat and two alternatives when ChangeMat, ChangeMat2 or
 * ChangeMatback is called.
 */
using UnityEngine;

[System.Serializable]
public class ChangeMaterial : MonoBehaviour
{

	public Material OldMat;


	public Material NewMat;


	public Material NewMat2;

	public virtual void  ChangeMat (){
		renderer.material = NewMat;
	}

	public virtual void  ChangeMat2 (){
		renderer.material = NewMat2;
	}

	public virtual void  ChangeMatback (){
		renderer.material = OldMat;
	}

	public virtual void  Main (){
	}

}
