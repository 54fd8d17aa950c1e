/*
 * Handles a breakable object. When Broken becomes true, it may spawn one randomly chosen prefab
 * and then destroys itself; Destroy and Melt set Broken, and Update performs the break.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Destroyable : MonoBehaviour
{
	public bool Broken = false;
	public bool UseOtherFunction = false;
	public string TheFunction;
	public Transform ObjectToSendTo;
	public GameObject PSDestroy;
	public bool EmitPS = true;
	
	public Transform SpawnPos;
	public bool SpawnObjectsOnDestroy;
	public GameObject[] SpawnObjects;
	private int SpawnNum;
	public GameObject SpawnOBJ;
	private int SpawnChance;
	public int SpawnChanceMax;
	public bool Spawning;
	
	public bool Ice;
	public GameObject PSMelt;
	private bool Melting;
	
	public virtual void Start () {
		if (SpawnPos == null)
			SpawnPos = gameObject.transform;
		if(SpawnObjectsOnDestroy){
			// The integer range excludes SpawnChanceMax, so a drop happens with a chance of one in
			// SpawnChanceMax: with 4, only a roll of 0 out of 0–3 spawns.
			SpawnChance = Random.Range(0,SpawnChanceMax);
			SpawnNum = Random.Range(0,SpawnObjects.Length);
			SpawnOBJ = SpawnObjects[SpawnNum];
			if (SpawnChance == 0)
				Spawning = true;
		}
	}
	
	
	
	public virtual void Break () {
		if (Spawning){
			GameObject Spawned = (GameObject)Instantiate(SpawnOBJ, SpawnPos.transform.position, Quaternion.identity);
			Spawned.transform.rotation = SpawnPos.rotation;
		}
			
		// The one-argument call resolves to Unity's Object.Destroy, not this class's parameterless
		// Destroy.
		Destroy (gameObject);
	}
	
	public virtual IEnumerator Melt () {
		if(Ice && !Melting){
			Melting = true;
			if (EmitPS){
				GameObject MeltPS = (GameObject)Instantiate(PSMelt, SpawnPos.transform.position, Quaternion.identity);
			}
			gameObject.BroadcastMessage("Play");
			yield return new WaitForSeconds(2);
			Broken = true;
		}
		
		yield break;
	}

	public virtual void Destroy () {
		// The else below pairs with the UseOtherFunction check, so nothing happens while melting,
		// and the other-function branch never sets Broken.
		if (!Melting)
		if(!UseOtherFunction){
		if (EmitPS){
		GameObject ps = (GameObject)Instantiate(PSDestroy, SpawnPos.transform.position, Quaternion.identity);
		}
		Broken=true;
		}
		else 
		{
		if (EmitPS){
		GameObject ps1 = (GameObject)Instantiate(PSDestroy,SpawnPos.transform.position,Quaternion.identity);
		}
		ObjectToSendTo.SendMessage(TheFunction,1);
		}
	}
	
	public virtual void Update () {
	if (Broken)
	Break();
	}
}
