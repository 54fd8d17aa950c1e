/*
 * Switches particle emission and lights on and off, either on its own particleEmitter or, when
 * IsEmpty, by forwarding Emit and StopEmit to each child. Start can stop emission after a delay
 * and then optionally begin LoopEmit. LoopEmit keeps emission off for OffTime and on for OnTime,
 * repeating by starting a fresh coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EmitterControl : MonoBehaviour
{
	public bool StopAtStart;
	public float StopAtStartTimer = 0.00F;
	public bool IsEmpty;
	public bool OnAndOff;
	public float OnTime = 0.00F;
	public float OffTime = 0.00F;
	public bool HasLight;
	public GameObject[] Children;
	public GameObject[] Lights;
	
	public virtual IEnumerator Start () {
		if(StopAtStart){
			yield return new WaitForSeconds(StopAtStartTimer);
			StopEmit();
		}
		if(OnAndOff){
			StartCoroutine(LoopEmit());
		}
	}
	
	public virtual IEnumerator LoopEmit () {
		StopEmit();
		yield return new WaitForSeconds(OffTime);
		Emit();
		yield return new WaitForSeconds(OnTime);
		StartCoroutine(LoopEmit());
	}
	
	public virtual void Update () {}

	public virtual void Emit () {
		if (IsEmpty){
		for (int i = 0; i < Children.Length; i++)
		Children[i].SendMessage("Emit",1,SendMessageOptions.DontRequireReceiver);
		}
		
		if (!IsEmpty)
		particleEmitter.emit = true;
		
		if(HasLight){
		for (int I = 0; I < Lights.Length; I++)	
		Lights[I].SendMessage("On",1,SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void StopEmit () {
		if (IsEmpty){
		for (int i = 0; i < Children.Length; i++)
		Children[i].SendMessage("StopEmit",1,SendMessageOptions.DontRequireReceiver);
		}
		if (!IsEmpty)
		particleEmitter.emit = false;
		
		if(HasLight){
		for (int I = 0; I < Lights.Length; I++)	
		Lights[I].SendMessage("Off",1,SendMessageOptions.DontRequireReceiver);
		}
	}
}
