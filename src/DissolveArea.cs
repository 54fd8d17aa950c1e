/*
 * A trigger volume that tells any entering collider tagged Dissolve to run Dissolveyerself.
 */
using UnityEngine;

[System.Serializable]
public class DissolveArea : MonoBehaviour
{
	public virtual void Start () {}

	public virtual void Update () {}
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "Dissolve")
		other.gameObject.SendMessage("Dissolveyerself",1);
	}
}
