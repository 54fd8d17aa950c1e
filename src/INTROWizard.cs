/*
 * Moves and animates the wizard through the intro in stages driven by three flags that Update
 * reads each frame. MoveToPos1 glides toward Pos1 for 15 seconds, then DestroyRoof plays the
 * attack, spawns dust and sparks at RoofPos in bursts and signals Intro to switch cameras.
 * MoveToPos2 snaps to Pos2 facing 90 degrees and a tenth of a second later starts the glide to
 * Pos3. Angry turns the wizard to -90 degrees, stops the players and casts a wall effect.
 */
using UnityEngine;
using System.Collections;

public class INTROWizard : MonoBehaviour
{
	public AnimationClip Idle;
	public int Idlespeed = 1;
	public AnimationClip Attack;
	public int Attackspeed = 1;
	public AnimationClip Look;
	public int Lookspeed = 1;
	public Transform Intro;
	public Transform Pos1;
	public Transform Pos2;
	public Transform Pos3;
	public Transform WallPos;
	public float speed = 1;
	public bool MovetoPos1 = false;
	public bool MovetoPos2 = false;
	public bool MovetoPos3 = false;
	public Transform RoofPos;
	public GameObject RoofDestroyEffect;
	public GameObject LightningEffect;
	public GameObject SparkEffect;
	public GameObject WallEffect;
	public virtual IEnumerator MoveToPos1()
	{
		MovetoPos1 = true;
		yield return new WaitForSeconds(15);
		MovetoPos1 = false;
		StartCoroutine(DestroyRoof());
	}
	
	/// <summary>
	/// Setting MovetoPos2 also blocks the Pos1 glide in Update, and for the 0.1 s before MovetoPos3
	/// is set, Update teleports the wizard to Pos2 every frame.
	/// </summary>
	public virtual IEnumerator MoveToPos2()
	{
		MovetoPos2 = true;
		int a = 90;
		Vector3 euler = transform.eulerAngles;
		euler.y = a;
		transform.eulerAngles = euler;
		yield return new WaitForSeconds(0.1f);
		MovetoPos3 = true;
	}
	
	public virtual IEnumerator Angry()
	{
		animation.CrossFade(Look.name, 0.5f);
		animation[Look.name].speed = Lookspeed;
		yield return new WaitForSeconds(1.5f);
		Intro.SendMessage("StopPlayers");
		yield return new WaitForSeconds(0.5f);
		int a = - 90;
		Vector3 euler = transform.eulerAngles;
		euler.y = a;
		transform.eulerAngles = euler;
		// Speed drops by 2 while the attack plays and is restored 2 seconds later, slowing the
		// Pos3 glide, for example from 5 to 3 units per second; with a speed of 2 the glide pauses
		// for those 2 seconds.
		speed -= 2;
		animation.CrossFade(Idle.name, 0.5f);
		animation[Idle.name].speed = Idlespeed;
		yield return new WaitForSeconds(1);
		animation.CrossFade(Attack.name, 0.5f);
		animation[Attack.name].speed = Attackspeed;
		// The wall instance is kept so StopEmit can be sent to it 8 seconds later.
		GameObject Wall = (GameObject)Instantiate(WallEffect, WallPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(2);
		speed += 2;
		yield return new WaitForSeconds(6);
		Wall.SendMessage("StopEmit");
	}
	
	public virtual void Deleteyerself()
	{
		Destroy(gameObject);
	}
	
	public virtual IEnumerator DestroyRoof()
	{
		animation.CrossFade(Attack.name, 0.5f);
		animation[Attack.name].speed = Attackspeed;
		yield return new WaitForSeconds(1);
		// Four dust-and-spark pairs spawn at RoofPos, 0.2, 0.1 and 0.2 seconds apart, and the idle
		// clip resumes between the second and third pairs.
		GameObject Dust = (GameObject)Instantiate(RoofDestroyEffect, RoofPos.transform.position, Quaternion.identity);
		GameObject Sparks = (GameObject)Instantiate(SparkEffect, RoofPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(0.2f);
		GameObject Dust2 = (GameObject)Instantiate(RoofDestroyEffect, RoofPos.transform.position, Quaternion.identity);
		GameObject Sparks2 = (GameObject)Instantiate(SparkEffect, RoofPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		animation.CrossFade(Idle.name, 0.5f);
		animation[Idle.name].speed = Idlespeed;
		GameObject Dust3 = (GameObject)Instantiate(RoofDestroyEffect, RoofPos.transform.position, Quaternion.identity);
		GameObject Sparks3 = (GameObject)Instantiate(SparkEffect, RoofPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(0.2f);
		GameObject Dust4 = (GameObject)Instantiate(RoofDestroyEffect, RoofPos.transform.position, Quaternion.identity);
		GameObject Sparks4 = (GameObject)Instantiate(SparkEffect, RoofPos.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(2);
		Intro.SendMessage("SanctumCamEnable");
	}
	
	/// <summary>
	/// Later stages take over: once MovetoPos3 is set, only the Pos3 glide runs, because each
	/// earlier branch checks the next flag.
	/// </summary>
	public virtual void Update()
	{
		if (MovetoPos1 && ! MovetoPos2)
		{
			transform.position = Vector3.MoveTowards(transform.position, Pos1.position, speed * Time.deltaTime);
		}
		if (MovetoPos2 && ! MovetoPos3)
		{
			transform.position = Pos2.position;
		}
		if (MovetoPos3)
		{
			transform.position = Vector3.MoveTowards(transform.position, Pos3.position, speed * Time.deltaTime);
		}
	}
}
