/*
 * Plays either a stab or a wide stab animation when Stab or StabWide is called, blending in over
 * 0.1 seconds at the speed set for that clip.
 */
using UnityEngine;

[System.Serializable]
public class TrunkensteinRoots : MonoBehaviour
{

	public AnimationClip StabAnimation;
	public float stabanimspeed = 1;
	public AnimationClip WideStabAnimation;
	public float widestabanimspeed = 1;

	public virtual void  Stab (){
		animation.CrossFade(StabAnimation.name,0.1f);
		animation[StabAnimation.name].speed = stabanimspeed;
	}

	public virtual void  StabWide (){
		animation.CrossFade(WideStabAnimation.name,0.1f);
		animation[WideStabAnimation.name].speed = widestabanimspeed;
	}

	public virtual void  Update (){
	}

	public virtual void  Main (){
	}

}
