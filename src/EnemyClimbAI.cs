/*
 * Moves a rigidbody enemy forward and carries it around walls and ceilings. FacingUp, FacingDown,
 * UpSideDown or none of them pick one of four orientations; each FixedUpdate sets rotation and
 * ground and wall distances from them, and on a wall raycast hit starts the turn to the next
 * orientation, in the order normal, up, upside down, down, normal. The body moves only while its
 * ground raycast hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyClimbAI : MonoBehaviour
{
   public bool Enabled = true;
   /// <summary>
   /// Half-height from the collider bounds, plus 0.1 in the raycasts; FixedUpdate swaps it with
   /// distToWall when the enemy is on a wall.
   /// </summary>
   public float distToGround;
   public float distToWall;
   public bool TurnLock;
   public float MoveSpeed = 4;
   public bool Moving = true;
   public bool FacingForwards = true;
   public bool FacingUp;
   public bool FacingDown;
   public bool UpSideDown;

   public AnimationClip Idleanimation;
   public float IdleAnimSpeed = 1;
   public AnimationClip Runanimation;
   public float RunAnimSpeed = 1;

   public virtual void Start () 
   {
      distToGround = collider.bounds.extents.y;
      distToWall = collider.bounds.extents.z;
   }

   /// <summary>
   /// Casts a world-space ray ahead: left when normal, up when climbing, right when upside down,
   /// down when descending. With FacingForwards false or several flags set it returns false, so no
   /// turn starts.
   /// </summary>
   public virtual bool IsHittingWall()
   {
     if(FacingForwards && !FacingUp && !FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.left,distToWall + 0.1f);
     }

      if(FacingForwards && FacingUp && !FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.up,distToWall + 0.1f);
     }

     if(FacingForwards && !FacingUp && !FacingDown && UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.right,distToWall + 0.1f);
     }

     if(FacingForwards && !FacingUp && FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.down,distToWall + 0.1f);
     }

     return false;
   }

   /// <summary>
   /// Casts toward the surface underfoot: down when normal, up when upside down, left when
   /// climbing, right when descending. It does not check FacingForwards.
   /// </summary>
   public virtual bool IsGrounded()
   {
     if(!FacingUp && !FacingDown && UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.up,distToGround + 0.1f);
     }

      if(!FacingUp && !FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.down,distToGround + 0.1f);
     }

     if(FacingUp && !FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,-Vector3.right,distToGround + 0.1f);
     }

      if(!FacingUp && FacingDown && !UpSideDown)
     {
        return Physics.Raycast(transform.position,Vector3.right,distToGround + 0.1f);
     }
     
     return false;
   }

   /// <summary>
   /// Each turn sets the flags at once and holds TurnLock for 0.2 seconds; a call while locked does
   /// nothing.
   /// </summary>
   public virtual IEnumerator TurnUp()
   {
      if(!TurnLock)
      {
      TurnLock = true;
      FacingUp = true;
      FacingDown = false;
      UpSideDown = false;
      yield return new WaitForSeconds(0.2f);
      TurnLock = false;
      }
   }

   public virtual IEnumerator TurnNormal()
   {
      if(!TurnLock)
      {
      TurnLock = true;
      FacingUp = false;
      FacingDown = false;
      UpSideDown = false;
      yield return new WaitForSeconds(0.2f);
      TurnLock = false;
      }
   }

   public virtual IEnumerator TurnDown()
   {
      if(!TurnLock)
      {
      TurnLock = true;
      FacingUp = false;
      FacingDown = true;
      UpSideDown = false;
      yield return new WaitForSeconds(0.2f);
      TurnLock = false;
      }
   }

    /// <summary>
    /// Unlike the others it does not test TurnLock itself and holds it for 0.5 seconds; FixedUpdate
    /// checks the lock before starting it.
    /// </summary>
    public virtual IEnumerator TurnUpDown()
   {
      TurnLock = true;
      FacingUp = false;
      FacingDown = false;
      UpSideDown = true;
      yield return new WaitForSeconds(0.5f);
      TurnLock = false;
   }
     
   public virtual void FixedUpdate()
   {
      
      if(Enabled)
      {
      //~~~Rotations based on boolean

      if(!FacingForwards)
      {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x,90,transform.eulerAngles.z);
      }

      if(FacingForwards)
      {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x,-90,transform.eulerAngles.z);
      }

      if(FacingUp && !FacingDown && !UpSideDown)
      {
            transform.eulerAngles = new Vector3(-90,transform.eulerAngles.y,transform.eulerAngles.z);
          
       distToGround = collider.bounds.extents.z;
       distToWall = collider.bounds.extents.y;
      }

   if(!FacingUp && FacingDown && !UpSideDown)
      {
            transform.eulerAngles = new Vector3(90,transform.eulerAngles.y,transform.eulerAngles.z);
            
             distToGround = collider.bounds.extents.z;
      distToWall = collider.bounds.extents.y;
      }

       if(!FacingUp && !FacingDown && !UpSideDown)
      {
            transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
            
             distToGround = collider.bounds.extents.y;
             distToWall = collider.bounds.extents.z;
      }

       if(!FacingUp && !FacingDown && UpSideDown)
      {
            transform.eulerAngles = new Vector3(180,transform.eulerAngles.y,transform.eulerAngles.z);
            
             distToGround = collider.bounds.extents.y;
             distToWall = collider.bounds.extents.z;
      }

      if(IsHittingWall())
      {
         // Each coroutine sets TurnLock before its first yield, so the later lines see the lock
         // and only one turn starts per step.
         if(!TurnLock && !FacingUp && !FacingDown && !UpSideDown)StartCoroutine(TurnUp());
         if(!TurnLock && !FacingUp && !FacingDown && UpSideDown)StartCoroutine(TurnDown());
         if(!TurnLock && FacingUp && !FacingDown && !UpSideDown)StartCoroutine(TurnUpDown());
         if(!TurnLock && !FacingUp && FacingDown && !UpSideDown)StartCoroutine(TurnNormal());
      }

      if(!FacingUp && !FacingDown && !UpSideDown)
       {
        // Gravity is used only when upright; on walls and ceilings the body is kinematic so
        // gravity does not pull it off, and MovePosition still moves it.
        rigidbody.useGravity = true;  
        rigidbody.isKinematic = false;
       }
       else
       {
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
       }
      }

       //Move

     
      if(Enabled && Moving && IsGrounded())
      {
        // Steps along transform.forward by MoveSpeed units per second; with MoveSpeed 4 and a 0.02
        // second step that is 0.08 units.
        rigidbody.MovePosition(rigidbody.position + transform.forward * MoveSpeed * Time.deltaTime);  
      }
   }

   public virtual void Disablefunction()
   {
        // With Enabled false, FixedUpdate skips everything, leaving rotation and rigidbody
        // settings as they were.
        Enabled = false;
   }

   public virtual void Enablefunction()
   {
         Enabled = true;
   }

   public virtual void Main(){}
}
