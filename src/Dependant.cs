/*
 * Destroys its own GameObject once theObject has become null, first broadcasting StopEmit if asked
 * and waiting DestroyDelay. Update restarts Bam every frame, and Lock lets only the first run act.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Dependant : MonoBehaviour
{
	public Transform theObject;
	public float DestroyDelay;
	public bool StopEmitters;
	private bool Lock = false;

	public virtual void Start () {}

	public virtual IEnumerator Bam () {
		if(!Lock){
		Lock = true;
		if (StopEmitters){
		gameObject.BroadcastMessage("StopEmit");
		}
		yield return new WaitForSeconds(DestroyDelay);
		Destroy (gameObject);
		}	
		yield break;
	}

	public virtual void Update () {
		if (theObject == null)
		StartCoroutine(Bam());

	}
}
