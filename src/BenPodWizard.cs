/*
 * Moves the object toward Pos1 for seven seconds, then plays an attack, idle and teleport
 * animation in turn and destroys the object. MoveToPos1 is the entry coroutine: it raises the
 * MovetoPos1 flag that Update reads each frame, clears it after the wait, then starts DestroyRoof.
 * The fixed waits in DestroyRoof add up to four seconds before Deleteyerself runs.
 */
using System.Collections;

[System.Serializable]
public class BenPodWizard : UnityEngine.MonoBehaviour
{

	public UnityEngine.AnimationClip Idle;
	public int Idlespeed = 1;

	public UnityEngine.AnimationClip Attack;
	public int Attackspeed = 1;

	public UnityEngine.AnimationClip Teleport;
	public int Teleportspeed = 1;


	public UnityEngine.Transform Pos1;
	public float speed = 1;


	public bool MovetoPos1 = false;

	public virtual IEnumerator  MoveToPos1 (){

		MovetoPos1 = true;
		yield return new UnityEngine.WaitForSeconds(7);
		MovetoPos1 = false;

		StartCoroutine(DestroyRoof());

	}

	public virtual void  Deleteyerself (){
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual IEnumerator  DestroyRoof (){

		animation.CrossFade(Attack.name,0.5f);
		animation[Attack.name].speed = Attackspeed;
		yield return new UnityEngine.WaitForSeconds(1);

		animation.CrossFade(Idle.name,0.5f);
		animation[Idle.name].speed = Idlespeed;
		yield return new UnityEngine.WaitForSeconds(2);

		animation.CrossFade(Teleport.name,0.5f);
		animation[Teleport.name].speed = Teleportspeed;
		yield return new UnityEngine.WaitForSeconds(1);
		Deleteyerself();

	}

	public virtual void  Update (){
		// The step is speed units per second because it is scaled by deltaTime, and MoveTowards
		// stops exactly at Pos1 rather than passing it.
		if (MovetoPos1 == true)
			transform.position = UnityEngine.Vector3.MoveTowards(transform.position, Pos1.position, speed * UnityEngine.Time.deltaTime);
	}

	public virtual void  Main (){
	}

}
