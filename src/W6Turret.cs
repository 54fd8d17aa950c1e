/*
 * Drives a turret that idles until told to target players, then turns its head toward a nearby
 * player and fires. TargetPlayers and DoNotTargetPlayers only flip AlarmOn. Each physics step,
 * FixedUpdate refreshes the player list, picks a target, turns the head and starts Fire. Fire's
 * FireLock lets one effect and projectile pair through per FireCoolDown seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class W6Turret : MonoBehaviour
{
	private bool AlarmOn;

	public GameObject Target;

	public GameObject[] targets;

	public Transform Head;

	private bool FireLock;

	public float FireCoolDown;

	public Transform SpawnPos;

	public GameObject ShotEffect;

	public GameObject Shot;

	public AnimationClip Idle;

	public float Idlespeed;

	public AnimationClip Att;

	public float Attspeed;

	public float damping;

	public int maxdistance;

	public W6Turret()
	{
		FireCoolDown = 2;
		Idlespeed = 1;
		Attspeed = 1;
		damping = 3;
		maxdistance = 20;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds((float)1);
		targets = GameObject.FindGameObjectsWithTag("Player");
	}

	public virtual void TargetPlayers()
	{
		AlarmOn = true;
	}

	public virtual void DoNotTargetPlayers()
	{
		AlarmOn = false;
	}

	public virtual IEnumerator Fire()
	{
		if (!FireLock)
		{
			FireLock = true;
			GameObject Eff = (GameObject)UnityEngine.Object.Instantiate(ShotEffect, SpawnPos.transform.position, Quaternion.identity);
			Eff.transform.rotation = SpawnPos.rotation;
			GameObject Proj = (GameObject)UnityEngine.Object.Instantiate(Shot, SpawnPos.transform.position, Quaternion.identity);
			Proj.transform.rotation = SpawnPos.rotation;
			yield return new WaitForSeconds(FireCoolDown);
			FireLock = false;
		}
	}

	public virtual void FixedUpdate()
	{
		targets = GameObject.FindGameObjectsWithTag("Player");
		if (!AlarmOn)
		{
			animation.CrossFade(Idle.name, 0.6f);
			animation[Idle.name].speed = Idlespeed;
			// Sent to this object and its children on every step, not only when the state changes.
			gameObject.BroadcastMessage("ChangeMatback");
		}
		else
		{
			animation.CrossFade(Att.name, 0.2f);
			animation[Att.name].speed = Attspeed;
			gameObject.BroadcastMessage("ChangeMat");
			int i = 0;
			GameObject[] array = targets;
			// The last player in the array closer than maxdistance wins; if none is in range,
			// Target keeps its previous value.
			for (int length = array.Length; i < length; i++)
			{
				float distance = Vector3.Distance(array[i].transform.position, transform.position);
				if (!(distance >= maxdistance))
				{
					Target = array[i];
				}
			}
		}
		// Aims and fires only while the alarm is on and the target still exists and is tagged
		// Player.
		if (!(!AlarmOn || Target == null || Target.tag != "Player"))
		{
			Quaternion rotation = Quaternion.LookRotation(Target.transform.position - Head.position);
			// Turns a damping-scaled share of the remaining angle each step; with a 0.02 s step
			// and damping 3, that is 6%.
			Head.rotation = Quaternion.Slerp(Head.rotation, rotation, Time.deltaTime * damping);
			StartCoroutine_Auto(Fire());
		}
	}

	public virtual void Main()
	{
	}
}
