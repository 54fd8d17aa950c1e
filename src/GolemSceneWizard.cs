/*
 * Plays two clips in sequence: Stalk cross-fades to the first, then after 3 seconds cross-fades to
 * the second, each at its own playback speed; Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class GolemSceneWizard : MonoBehaviour
{
	public AnimationClip Stalkanim;
	public float Stalkanimspeed = 1;
	public AnimationClip Stalkanim2;
	public float Stalkanimspeed2 = 1;
	public virtual IEnumerator Stalk()
	{
		animation.CrossFade(Stalkanim.name, 0.2f);
		animation[Stalkanim.name].speed = Stalkanimspeed;
		yield return new WaitForSeconds(3);
		animation.CrossFade(Stalkanim2.name, 0.2f);
		animation[Stalkanim2.name].speed = Stalkanimspeed2;
	}
	// Update is called once per frame
	public virtual void Update()
	{
	
	}
}
