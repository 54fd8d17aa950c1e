/*
 * Repeats a lightning strike forever: after a random wait it plays LightningSound and flickers the
 * attached Light twice, then starts the next Strike.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lightning : MonoBehaviour
{
public float MaxDelay = 30;
public float MinDelay = 10;

private float Delay;
public AudioClip LightningSound;
	
	// Use this for initialization
	public virtual void Start () 
	{
	StartCoroutine( Strike() );
	}
	
	public virtual IEnumerator Strike()
	{
	    // Float Random.Range, so with the defaults the wait falls between 10 and 30 seconds; each
	    // full cycle lasts Delay plus 0.4 seconds.
	    Delay = Random.Range(MinDelay,MaxDelay);
		yield return new WaitForSeconds(Delay);
		audio.clip = LightningSound;
		audio.Play();
		light.enabled = true;	
		yield return new WaitForSeconds(0.2f);
		light.enabled = false;	
		yield return new WaitForSeconds(0.1f);
		light.enabled = true;	
		yield return new WaitForSeconds(0.1f);
		light.enabled = false;
		StartCoroutine( Strike() );
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
	}
}
