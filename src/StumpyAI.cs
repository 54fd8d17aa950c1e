/*
 * Drives a walking enemy that paces along its forward axis and stops now and then to put out
 * spikes. Start begins the walk and raises Spikeout after spikedelay seconds. Update then plays
 * the stab, swaps which child gets "Activate" and which gets "Disable", and starts Spikestop.
 * Spikestop clears Spikeout after spikeduration and chains Spikestart, which raises it again after
 * another spikedelay. With the defaults the spikes come out at 3 s, go back at 5 s and return at 8
 * s. Disabled turns off every branch in Update and in Spikeanim.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StumpyAI : MonoBehaviour
{
	public float turnSpeeddirection;
	public float turnSpeed;
	public float speed;
	public float spikedelay;
	public float spikeduration;
	public bool Moving;
	public bool Dying;
	public bool Turning;
	public bool Spikeout;
	/// <summary>
	/// Makes Update queue only one Spikestop timer while Spikeout stays true; Spikestop clears it
	/// again.
	/// </summary>
	private bool spikestopStarted;
	public Transform Newdamagearea;
	public Transform Enemytrigger;
	public AnimationClip IdleAnimation;
	public AnimationClip StabAnimation;
	public float stabanimspeed;
	public AnimationClip WalkAnimation;
	public float walkanimspeed;
	public AnimationClip WalkAnimationsmoothing;
	public float walksmoothinganimspeed;
	public bool movingforwards;
	public bool movingbackwards;
	public bool Disabled;
	public StumpyAI()
	{
		this.turnSpeeddirection = 1;
		this.turnSpeed = 1;
		this.speed = 1;
		this.spikedelay = 3;
		this.spikeduration = 2;
		this.stabanimspeed = 3;
		this.walkanimspeed = 1;
		this.walksmoothinganimspeed = 1;
	}
	
	/// <summary>
	/// Sets movingforwards but leaves movingbackwards as it is; if both end up true, neither
	/// straight-movement branch in Update matches.
	/// </summary>
	public virtual void Enablefunction()
	{
		this.Disabled = false;
		this.movingforwards = true;
		return;
	}
	
	public virtual void Disablefunction()
	{
		this.Disabled = true;
		return;
	}
	
	public virtual IEnumerator Start()
	{
		this.animation.CrossFade(this.WalkAnimation.name, 0F);
		this.animation[this.WalkAnimation.name].speed = this.walkanimspeed;
		this.movingforwards = true;
		 yield return new WaitForSeconds(this.spikedelay);
		this.Spikeout = true;
	}
	
	public virtual IEnumerator Spikestart()
	{
		 yield return new WaitForSeconds(this.spikedelay);
		// Both direction flags are cleared, so no movement branch in Update matches while they
		// stay false.
		this.movingforwards = false;
		this.movingbackwards = false;
		this.Spikeout = true;
		this.StartCoroutine(this.Spikeanim());
		yield break;
	}
	
	public virtual IEnumerator Spikestop()
	{
		 yield return new WaitForSeconds(this.spikeduration);
		this.spikestopStarted = false;
		this.Spikeout = false;
		this.StartCoroutine(this.Spikeanim2());
		this.StartCoroutine(this.Spikestart());
		yield break;
	}
	
	public virtual IEnumerator Spikeanim()
	{
		if (this.Spikeout && !this.Disabled)
		{
			this.animation.CrossFade(this.StabAnimation.name, 0.8F);
			this.animation[this.StabAnimation.name].speed = this.stabanimspeed;
			 // The clip is stopped 0.9 s after its fade begins; Update starts this coroutine again
			 // on every frame that Spikeout is true.
			 yield return new WaitForSeconds(0.9F);
			this.animation.Stop();
		}
	}
	
	public virtual IEnumerator Spikeanim2()
	{
		this.animation.CrossFade(this.WalkAnimationsmoothing.name, 0.5F);
		this.animation[this.WalkAnimationsmoothing.name].speed = this.walksmoothinganimspeed;
		 // Holds the smoothing clip for half a second, then fades back into the walk loop at
		 // walkanimspeed.
		 yield return new WaitForSeconds(0.5F);
		this.animation.CrossFade(this.WalkAnimation.name, 0.3F);
		this.animation[this.WalkAnimation.name].speed = this.walkanimspeed;
	}
	
	public virtual IEnumerator Turn( float angle )
	{
		// Turns along the shorter way round until the yaw reaches the target, then snaps into
		// place.
		float yaw = this.transform.eulerAngles.y;
		while (Mathf.DeltaAngle(yaw, angle) != 0f)
		{
			// Steps at most turnSpeed degrees per second; with turnSpeed 1, a 90-degree turn takes
			// about 90 seconds.
			yaw = Mathf.MoveTowardsAngle(yaw, angle, this.turnSpeed * Time.deltaTime);
			Vector3 angles = this.transform.eulerAngles;
			angles.y = yaw;
			this.transform.eulerAngles = angles;
			 yield return null;
		}
		Vector3 finalAngles = this.transform.eulerAngles;
		finalAngles.y = angle;
		this.transform.eulerAngles = finalAngles;
	}
	
	public virtual IEnumerator Move()
	{
		 // Update starts one of these timers on every frame spent moving forward; each one flips
		 // the pair to backwards once turnSpeeddirection seconds have passed since it started.
		 yield return new WaitForSeconds(this.turnSpeeddirection);
		this.movingforwards = false;
		this.movingbackwards = true;
		this.animation.CrossFade(this.WalkAnimation.name, 0.3F);
		this.animation[this.WalkAnimation.name].speed = this.walkanimspeed;
	}
	
	public virtual IEnumerator Move2()
	{
		 yield return new WaitForSeconds(this.turnSpeeddirection);
		this.movingforwards = true;
		this.movingbackwards = false;
		this.animation.CrossFade(this.WalkAnimation.name, 0.3F);
		this.animation[this.WalkAnimation.name].speed = this.walkanimspeed;
	}
	
	public virtual void Update ()
	{
		if (this.Spikeout && !this.Disabled)
		{
			this.StartCoroutine(this.Spikeanim());
			// Only one Spikestop timer runs per stab; it clears Spikeout and restarts the walk blend
			// and the next Spikestart.
			if (!this.spikestopStarted)
			{
				this.spikestopStarted = true;
				this.StartCoroutine(this.Spikestop());
			}
			// SendMessage with only a value logs an error if no component on the target has a
			// method of this name.
			this.Newdamagearea.SendMessage("Activate", 1);
			this.Enemytrigger.SendMessage("Disable", 1);
		}
		if (!this.Spikeout && !this.Disabled)
		{
			this.Newdamagearea.SendMessage("Disable", 1);
			this.Enemytrigger.SendMessage("Activate", 1);
		}
		if (this.movingforwards && !this.movingbackwards && !this.Turning && !this.Spikeout && !this.Disabled)
		{
			this.transform.Translate(Vector3.forward * (this.speed * Time.deltaTime));
			this.StartCoroutine(this.Move());
		}
		if (!this.movingforwards && this.movingbackwards && !this.Turning && !this.Spikeout && !this.Disabled)
		{
			this.transform.Translate(Vector3.back * (this.speed * Time.deltaTime));
			this.StartCoroutine(this.Move2());
		}
		if (this.movingforwards && !this.movingbackwards && this.Turning && !this.Spikeout && !this.Disabled)
		{
			this.transform.Translate(Vector3.forward * (this.speed * Time.deltaTime));
			this.StartCoroutine(this.Turn(0 - 90));
			this.StartCoroutine(this.Move());
		}
		if (!this.movingforwards && this.movingbackwards && this.Turning && !this.Spikeout && !this.Disabled)
		{
			this.transform.Translate(Vector3.forward * (this.speed * Time.deltaTime));
			this.StartCoroutine(this.Turn(90));
			this.StartCoroutine(this.Move2());
		}
	}
}
