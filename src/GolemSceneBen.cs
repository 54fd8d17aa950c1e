/*
 * Drives one cutscene character: three face methods send material-change messages with argument 1
 * to the eye and mouth transforms, and a timed chain plays three animation clips in turn. Stalk
 * cross-fades its clip, waits 4 seconds and starts Surprised, which waits 7 more before Surprised2
 * plays the last clip, so the whole chain runs about 11 seconds.
 */
using UnityEngine;
using System.Collections;

public class GolemSceneBen : MonoBehaviour
{
	public Transform EyeL;
	public Transform EyeR;
	public Transform Mouth;
	public AnimationClip Stalkanim;
	public float Stalkanimspeed = 1;
	public AnimationClip Surpriseanim;
	public float Surpriseanimspeed = 1;
	public AnimationClip Surpriseanim2;
	public float Surpriseanimspeed2 = 1;
	public virtual void NormalFace()
	{
		EyeL.SendMessage("ChangeMatBack", 1);
		EyeR.SendMessage("ChangeMatBack", 1);
		Mouth.SendMessage("ChangeMatBack", 1);
	}
	
	public virtual void Smile()
	{
		Mouth.SendMessage("ChangeMatHappy", 1);
	}
	
	public virtual void ConfusedFace()
	{
		EyeL.SendMessage("ChangeMatConfused", 1);
		EyeR.SendMessage("ChangeMatConfused", 1);
		Mouth.SendMessage("ChangeMatZiggy", 1);
	}
	
	public virtual void HappyFace()
	{
		EyeL.SendMessage("ChangeMatHappy", 1);
		EyeR.SendMessage("ChangeMatHappy", 1);
		Mouth.SendMessage("ChangeMatHappy", 1);
	}
	
	public virtual IEnumerator Stalk()
	{
		// Speed is set on the clip's state after CrossFade; each clip must exist in this object's
		// Animation component, since it is looked up by name.
		animation.CrossFade(Stalkanim.name, 0.2f);
		animation[Stalkanim.name].speed = Stalkanimspeed;
		yield return new WaitForSeconds(4);
		StartCoroutine(Surprised());
	}
	
	public virtual IEnumerator Surprised()
	{
		animation.CrossFade(Surpriseanim.name, 0.2f);
		animation[Surpriseanim.name].speed = Surpriseanimspeed;
		yield return new WaitForSeconds(7);
		Surprised2();
	}
	
	public virtual void Surprised2()
	{
		animation.CrossFade(Surpriseanim2.name, 0.2f);
		animation[Surpriseanim2.name].speed = Surpriseanimspeed2;
	}
}
