/*
 * Drives a chasing enemy that idles, runs at and turns towards Target, jumps, and on being hit
 * plays a scripted death that spills spawned objects before destroying itself. Run and Jump are
 * coroutines that set Running (forward motion) and Running2 (facing Target, run animation) on
 * delays, and FixedUpdate acts on those flags each physics step. JumpLock keeps jumps from
 * overlapping and holds off the idle animation mid-jump. Enabled, cleared by Hit and
 * Disablefunction, stops movement, animation changes and further jumps or hits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Classafé : MonoBehaviour {

	public bool Golden;
	public string SphereName;

	public AnimationClip Idleanim;
	public float idleanimspeed = 1.0F;
	public AnimationClip Runanim;
	public float runanimspeed = 1.0F;
	public AnimationClip Jumpanim;
	public float jumpanimspeed = 1.0F;
	public AnimationClip Hitanim;
	public float hitanimspeed = 1.0F;
	
	public Transform Eye;
	
	public bool Running = false;
	public bool Running2 = false;
	public bool JumpLock;

	public float MoveSpeed = 4.0F;
	public float JumpPower = 800.0F;
	public float JumpPower2 = 500.0F;
	
	/// <summary>
	/// Half the collider's world-space height, refreshed every FixedUpdate; e.g. a 2-unit-tall
	/// collider gives 1, and IsGrounded's downward ray then reaches 1.1 from the center.
	/// </summary>
	public float distToGround;
	public float damping = 6.0F;
	public Transform Target;
	public bool Enabled = true;
	public Transform Joint1;
	public Transform SpawnPos;
	
	public GameObject MoneyFountain;
	public GameObject DestroyEffect;
	public GameObject SpawnPrefab;
	public GameObject SpawnPrefab2;
	public GameObject SpawnPrefab3;
	public GameObject SpawnPrefab4;




	
	//Is grounded?
	public virtual bool IsGrounded(){
		return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
	}
	
		// Use this for initialization
	public virtual void  Start (){
		distToGround = collider.bounds.extents.y;
	}
	
	
	//Run
	public virtual IEnumerator Run(){

		// Facing and run animation start at once, forward movement one second later.
		Running2 = true;
		yield return new WaitForSeconds(1);
		Running = true;
		
	}
	//Bounced by a sphere
	public virtual IEnumerator Hit()
	{
		if (Enabled)
		{
			Disablefunction();
			
			//Play Hit Animation
			animation.CrossFade(Hitanim.name, 0.1f);
			animation[Hitanim.name].speed = hitanimspeed;

			// Timeline after a hit: 2 s of hit animation, ten spawns 0.2 s apart (2 s), the last
			// object, then 4 s before the smoke and destruction, about 8 s in all.
			yield return new WaitForSeconds(2);
			//Spawn Money Effect!
			
			GameObject MoneyFountain1 = (GameObject) Instantiate(MoneyFountain, SpawnPos.transform.position, Quaternion.identity);

			Instantiate(SpawnPrefab, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab2, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab2, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			
			Instantiate(SpawnPrefab, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab3, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab2, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab2, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			Instantiate(SpawnPrefab3, SpawnPos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.2f);
			
			GameObject Lastthing = (GameObject) Instantiate(SpawnPrefab4, SpawnPos.transform.position, Quaternion.identity);
			if (Golden)
			{
				// Only the golden variant sends its SphereName to the final spawned object and all
				// its children.
				Lastthing.BroadcastMessage("SetSphereName", SphereName);
			}
			
			MoneyFountain1.SendMessage("StopEmit", 1);
			
			yield return new WaitForSeconds(4);
			
			//Spawn Smoke Effect!
			Instantiate(DestroyEffect, Joint1.transform.position, Quaternion.identity);
			
			//Destroy ME!
			Destroy(this.gameObject);
		}
		
	}
	
	
	//JUMP
	public virtual IEnumerator Jump()
	{
		if (!JumpLock && Enabled)
		{
			JumpLock = true;
			// Clearing Running2 while JumpLock is set keeps both the chase and the idle branch of
			// FixedUpdate from overriding the jump animation.
			Running2 = false;
			Running = false;
			//Play Jump Animation
			animation.CrossFade(Jumpanim.name, 0.1f);
			animation[Jumpanim.name].speed = jumpanimspeed;
			yield return new WaitForSeconds(0.4f);
			// The force is applied once, 0.4 s into the animation; forward motion resumes 0.3 s
			// later and chasing 1 s after that, when the lock is released.
			rigidbody.AddForce(0,JumpPower,0);
			yield return new WaitForSeconds(0.3f);
			Running = true;
			yield return new WaitForSeconds(1);
			Running2 = true;
			
			//Fix the jumpingback
			JumpLock = false;
		}
	}
	
	public virtual void  FixedUpdate ()
	{
		distToGround = collider.bounds.extents.y;
		
		// During Running
		if (Running && Enabled)
		{

			rigidbody.MovePosition(rigidbody.position + transform.forward * MoveSpeed * Time.deltaTime);
		}
		
		//During chasing
		if (Running2 && Enabled)
		{	
			Eye.SendMessage("ChangeMat", 1);
			
			
			if (IsGrounded())
			{
				//Play Run Animation
				animation.CrossFade(Runanim.name, 0.2f);
				//Play Animation with Normal speed
				animation[Runanim.name].speed = runanimspeed;
			}
			
			//Turn to the player
			Quaternion rotation = Quaternion.LookRotation(Target.position-transform.position);
			
			// With damping 6 and a 0.02 s physics step, each step closes 12% of the remaining
			// rotation towards Target.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*damping);
			
			
		}
		
		//Outside chase
		if (!Running2 && !JumpLock && Enabled && IsGrounded())
		{
			//Play Idle Animation
			animation.CrossFade(Idleanim.name, 0.5f);
			//Play Normal speed
			animation[Idleanim.name].speed = idleanimspeed;
		}
		
	}
	
	//Disable Function
	public virtual void Disablefunction()
	{
		Enabled = false;
		
	}
	//Enable function
	public virtual void Enablefunction()
	{
		Enabled = true;
	}
}
