/*
 * Runs a crab enemy's walk-and-stab loop using the legacy Animation component. Enablefunction or
 * Enablefunction2 waits two seconds and starts Spikestart, which walks for spikedelay seconds and
 * then sets Spikeout. Update plays the stab and starts Spikestop, which clears Spikeout after
 * spikeduration seconds, plays the retract and starts Spikestart again. Update also moves the crab
 * by its direction flags and swaps which of Newdamagearea and Enemytrigger is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CrabAI : MonoBehaviour
{
    /// <summary>
    /// Seconds Move and Move2 wait before swapping movingforwards and movingbackwards, so it sets
    /// how long the crab walks one way.
    /// </summary>
    public float turnSpeeddirection = 1;
    public float turnSpeed = 1;
    public float speed = 1;
    /// <summary>
    /// Seconds Spikestart walks before setting Spikeout; spikeduration is how many seconds
    /// Spikestop then leaves the spike out.
    /// </summary>
    public float spikedelay = 3;
    public float spikeduration = 2;

    public bool Moving;
    public bool Dying;
    public bool Turning;
    public bool Spikeout;
    /// <summary>
    /// Keeps Update from starting a new Spikestop every frame while Spikeout is true; Spikestop
    /// clears it when it finishes.
    /// </summary>
    private bool spikestopStarted;

    public Transform Newdamagearea;
    public Transform Enemytrigger;

	public AnimationClip IdleAnimation; // AnimClip to play when not attacking/walking (optional)

	public AnimationClip StabAnimation; //Stabbing AnimClip to play when adding this effect
    public float stabanimspeed = 3;
    /// <summary>
    /// Spikeanim2 plays the stab clip at this speed; a negative value such as the default -3 runs
    /// the clip backwards, pulling the spike in.
    /// </summary>
    public float stabanimspeed2 = -3;
 
	public AnimationClip DigAnimation;

    public float diganimspeed = 1;

	public AnimationClip WalkAnimation; //Walking AnimClip to play when adding this effect
    public float walkanimspeed = 1;

    public AnimationClip WalkAnimationsmoothing; //Walking for smoothing AnimClip to play when adding this effect
    public float walksmoothinganimspeed = 1;

    

    public bool movingforwards;
    public bool movingbackwards;
    public bool Disabled;
    public GameObject DigEffect;


    /// <summary>
    /// Clears Disabled first, so a Disablefunction call during the two-second wait keeps the spike
    /// loop from starting.
    /// </summary>
    public virtual IEnumerator Enablefunction()
    {
       Disabled = false;
       yield return new WaitForSeconds(2);
       if(!Disabled) StartCoroutine(Spikestart());
    }

    /// <summary>
    /// Same as Enablefunction, but first plays DigAnimation at once and spawns DigEffect at the
    /// crab's position.
    /// </summary>
    public virtual IEnumerator Enablefunction2()
    {
       Disabled = false;
       animation.CrossFade(DigAnimation.name, 0);
       animation[DigAnimation.name].speed = diganimspeed;

       GameObject DigPS = (GameObject)Instantiate(DigEffect,gameObject.transform.position,Quaternion.identity);
       yield return new WaitForSeconds(2);
       if(!Disabled) StartCoroutine(Spikestart());
    }

    public virtual void DeleteAI()
    {
        // Destroy on this removes only this component, not the GameObject.
        Destroy(this);
    }
    
    public virtual void Disablefunction()
    {
        Disabled = true;
    }

	
    public virtual void Start ()
    {


    }



    /// <summary>
    /// Sets movingforwards so Update walks the crab, then after spikedelay seconds stops both
    /// directions and raises Spikeout for Update to stab.
    /// </summary>
    public virtual IEnumerator Spikestart()
    {
        if(!Disabled)
        {
           movingforwards = true;

           animation.CrossFade(WalkAnimation.name, 0);
           animation[WalkAnimation.name].speed = walkanimspeed;
           yield return new WaitForSeconds(spikedelay);

           movingforwards = false;
           movingbackwards = false;
           Spikeout = true;
        }
    }

    /// <summary>
    /// After spikeduration seconds it clears the guard and Spikeout, starts the retract animation
    /// and begins the next walk, closing the loop.
    /// </summary>
    public virtual IEnumerator Spikestop()
    {
        if(!Disabled)
        {
            yield return new WaitForSeconds(spikeduration);
            spikestopStarted = false;
            Spikeout = false;
            StartCoroutine(Spikeanim2());
            StartCoroutine(Spikestart());
        }
    }

    public virtual IEnumerator Spikeanim2()
    {
        if(!Disabled)
        {
            Spikeout = false;

           animation.CrossFade(StabAnimation.name, 0.8f);
           animation[StabAnimation.name].speed = stabanimspeed2;
          
           yield return new WaitForSeconds(0.5f);
           
           animation.CrossFade(WalkAnimation.name, 0.3f);
           animation[WalkAnimation.name].speed = walkanimspeed;
        }
    }

    public virtual IEnumerator Turn(float angle)
    {
        if(!Disabled)
        {
            // Steps yaw by turnSpeed degrees per second along the shorter way round until it
            // reaches angle, then snaps to it.
            float yaw = transform.eulerAngles.y;
            while (Mathf.DeltaAngle(yaw, angle) != 0f)
            {
                yaw = Mathf.MoveTowardsAngle(yaw, angle, turnSpeed * Time.deltaTime);
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, yaw, transform.eulerAngles.z);
                yield return null;
            }
        // Correct our rotation in case it doesn't go where we want it to
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, angle, transform.eulerAngles.z);
	    }
	}
    
    /// <summary>
    /// Waits turnSpeeddirection seconds and then switches to walking backwards; Move2 is its mirror
    /// and switches back to forwards.
    /// </summary>
    public virtual IEnumerator Move()
    {
       if(!Disabled)
       {
        yield return new WaitForSeconds(turnSpeeddirection);
        movingforwards = false;
        movingbackwards = true;
       }
    }

    public virtual IEnumerator Move2()
    {
       if(!Disabled)
       {
        yield return new WaitForSeconds(turnSpeeddirection);
        movingforwards = true;
        movingbackwards = false;
       }
    }

    public virtual void Update ()
    {

        // While Spikeout stays true this block runs every frame, but only one Spikestop coroutine
        // is started per stab; it later clears Spikeout and starts another Spikestart.
        if(Spikeout && !Disabled)
        {

           animation.CrossFade(StabAnimation.name, 0.1f);
           animation[StabAnimation.name].speed = stabanimspeed;
          

            if(!spikestopStarted)
            {
                spikestopStarted = true;
                StartCoroutine(Spikestop());
            }

            // While the spike is out the damage area is on and the enemy trigger off; the next
            // block swaps them back. These calls require a receiver.
            Newdamagearea.SendMessage("Activate",1);
            Enemytrigger.SendMessage("Disable",1);

            
        }

         if(!Spikeout && !Disabled)
         {
             Newdamagearea.SendMessage("Disable",1);
             Enemytrigger.SendMessage("Activate",1);
         }

        if(movingforwards && !movingbackwards && !Turning && !Spikeout && !Disabled)
        {
            // Translate works in local space, so forwards means the crab's own left and backwards
            // its own right, at speed units per second.
            transform.Translate(Vector3.left * speed * Time.deltaTime);

            StartCoroutine(Move());

           animation.CrossFade(WalkAnimation.name, 0.3f);
           animation[WalkAnimation.name].speed = walkanimspeed;
        }

         if(!movingforwards && movingbackwards && !Turning && !Spikeout && !Disabled)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
 
            StartCoroutine(Move2());

           animation.CrossFade(WalkAnimation.name, 0.3f);
           animation[WalkAnimation.name].speed = walkanimspeed;
        }


        // Turning backwards

         if(movingforwards && !movingbackwards && Turning && !Spikeout && !Disabled)
        {
            // While Turning, the crab keeps walking and rotates its yaw toward -90 here, or toward
            // 90 in the backwards block below.
            transform.Translate(Vector3.left * speed * Time.deltaTime);
            StartCoroutine(Turn(-90));
            StartCoroutine(Move());
       
            animation.CrossFade(WalkAnimation.name, 0.3f);
            animation[WalkAnimation.name].speed = walkanimspeed;
        }

         // Turning forwards

         if(!movingforwards && movingbackwards && Turning && !Spikeout && !Disabled)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
            StartCoroutine(Turn(90));
            StartCoroutine(Move2());
            
            animation.CrossFade(WalkAnimation.name, 0.3f);
            animation[WalkAnimation.name].speed = walkanimspeed;
        }
        

    }

    
    public virtual void Main(){}
}
