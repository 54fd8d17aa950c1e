/*
 * Moves this object toward Pos1 or Pos2 and, half a second later, parents it to that transform so
 * it follows it. Move1 and Move2 each apply only one Lerp step of deltaTime*5, not a full move,
 * and clear the other Stick flag. Update also pins the yaw at 90 degrees every frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CamTarget : MonoBehaviour
{

	public Transform Pos1;

	public Transform Pos2;

	public bool StickToPos1 = false;

	public bool StickToPos2 = false;

	public virtual IEnumerator  Move1 (){
		StickToPos2 = false;
		transform.position = Vector3.Lerp(transform.position, Pos1.position, Time.deltaTime * 5);
		yield return new WaitForSeconds(0.5f);
		StickToPos1 = true;
	}

	public virtual IEnumerator  Move2 (){
		StickToPos1 = false;
		transform.position = Vector3.Lerp(transform.position, Pos2.position, Time.deltaTime * 5);
		yield return new WaitForSeconds(0.5f);
		StickToPos2 = true;
	}

	public virtual void  Update (){
		float origo = 90;
		Vector3 angles = transform.eulerAngles;
		angles.y = origo;
		transform.eulerAngles = angles;


		if (StickToPos1)
			transform.parent = Pos1;
		if (StickToPos2)
			transform.parent = Pos2;
	}

	public virtual void  Main (){
	}

}
