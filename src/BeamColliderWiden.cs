/*
 * Grows the box collider's z size by AddNum units per second until DestroyTimer seconds have
 * passed.
 */
using UnityEngine;
using System.Collections;

public class BeamColliderWiden : MonoBehaviour {

public float AddNum;
public float DestroyTimer;

public BeamColliderWiden (){
	AddNum = 3;
	DestroyTimer = 2;
}

IEnumerator Start () {
		yield return new WaitForSeconds (DestroyTimer);
		// Removes only this script, so the collider keeps its last size, about 6 units longer with
		// the defaults.
		Destroy(this);
}

public void Update () {
BoxCollider boxCollider = GetComponent(typeof(BoxCollider)) as BoxCollider;
float someNum = boxCollider.size.z + AddNum * Time.deltaTime;
boxCollider.size =  new Vector3(boxCollider.size.x, boxCollider.size.y, someNum);
}

}
