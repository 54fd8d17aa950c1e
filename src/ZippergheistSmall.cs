/*
 * Drives one of four cooperating boss clones. Each instance is placed by EnterBattle, walks a ring
 * of four teleport points, fires shots and staggered shockwaves, and is parked at PausePos
 * whenever it is not active. Coroutines started by outside messages change the target ThePos and
 * the Moving, Vulnerable and Dying flags. FixedUpdate reads those flags every physics step to lerp
 * toward the target and play the death animation, and it copies the other clones' Active flag and
 * target. Timed steps wait through WaitForSecondsOrTap, so DisableAI can cut every pending wait
 * short, and the coroutines check Disabled, Teleporting and Dying only at their start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZippergheistSmall : MonoBehaviour
{
	/// <summary>
	/// Private, yet the sibling instances read it directly in FixedUpdate, because C# private
	/// access is per class, not per object. While it is false, the clone is held at PausePos.
	/// </summary>
	private bool Active;
	public Texture BossName;
	
	public Transform Zippergheist;
	
	/// <summary>
	/// Selects this clone's corner, its starting target and its shockwave turn; the branches handle
	/// only the values 1 to 4.
	/// </summary>
	public int ZippergheistNum = 1;
	
	public Transform ZippergheistRed;
	public Transform ZippergheistBlue;
	public Transform ZippergheistGreen;
	public Transform ZippergheistPurple;
	
	public AnimationClip EyerevealAnimation;
	public float eyerevealanimspeed = 1f;
	public bool Vulnlock;
	public bool Vulnerable;
	
	public AnimationClip IdleVulnerableAnimation;
	public float idlevulnerableanimspeed = 1f;
	
	public AnimationClip Deathanimation;
	public float DeathAnimSpeed = 1f;
	
	public bool Easy;
	public bool Medium;
	public bool Hard;
	public bool Attacking;
	public bool Specialattacking;
	public bool Teleporting;
	public bool Moving;
	public bool Dying;
	public bool Disabled;
	
	public Transform Boss;
	public Transform Bosstrigger;
	
	
	public AnimationClip IntroAnimation;
	public float introanimspeed = 1f;
	public bool Text;
	public float textdelay = 3f;
	public float introduration = 6f;
	
	public AnimationClip IdleAnimation;
	public float idleanimspeed = 1f;
	
	public float Movespeed = 1f;
	public float Movespeedhard = 3f;
	/// <summary>
	/// FixedUpdate keeps this in 1 to 4; MoveReverse lowers it and MoveRandom raises it.
	/// </summary>
	private int MoveNumber;
	
	
	private bool AttackingLock;
	private int AttNumber;
	public AnimationClip AttackAnimation;
	public float attackanimspeed = 1.5f;
	public AnimationClip AttackAnimation2;
	public float attackanimspeed2 = 1.5f;
	public float attackanimspeedhard = 3f;
	public float attackdelayeasy = 6f;
	public float attackdelaymedium = 4f;
	public float attackdelayhard = 2f;
	public GameObject Attackeffectprefab;
	public GameObject Scarefaceprefab;
	public GameObject Scarefaceprefab2;
	public GameObject Healmeatprefab;
	public GameObject Beamprefab;
	public Transform Eyespawn;
	
	public AnimationClip TeleportAnimation;
	public float teleportanimspeed = 1f;
	public float teleportdelay = 3f;
	public Transform Teleport1;
	public Transform Teleport2;
	public Transform Teleport3;
	public Transform Teleport4;
	public Transform Center;
	public GameObject Teleporteffectprefab;
	
	
	public GameObject Zippershot;
	public Transform PausePos;
	
	public GameObject Spliteffect;
	public AnimationClip Split;
	public float Splitspeed = 2f;
	
	public GameObject Shockwave;
	
	
	private int ActionNumber;
	/// <summary>
	/// The point the clone lerps toward while Moving is set; a null value stops the lerp.
	/// </summary>
	private Transform ThePos;
	
	public GameObject Shot;
	
	
	
	public bool Blue;
	public bool Green;
	public bool Red;
	public bool Purple;
	
	public Transform OtherZipPos1;
	public Transform OtherZipPos2;
	public Transform OtherZipPos3;
	
	/// <summary>
	/// Only Easy is set here; Medium and Hard keep their Inspector values until one of the
	/// difficulty methods below runs.
	/// </summary>
	public virtual void  Start()
	{
		Easy = true;
	}
	
	public virtual void  Easydiff()
	{
		Easy = true;
		Medium = false;
		Hard = false;
	}
	
	public virtual void  Mediumdiff()
	{
		Easy = false;
		Medium = true;
		Hard = false;
	}
	
	public virtual void  Harddiff()
	{
		Easy = false;
		Medium = false;
		Hard = true;
	}
	
	/// <summary>
	/// Shows the boss name through OnGUI once textdelay has passed, or sooner if a tap ends the
	/// wait early.
	/// </summary>
	public virtual IEnumerator  Introtext()
	{
		yield return StartCoroutine(WaitForSecondsOrTap(textdelay));
		Text = true;
	}
	
	/// <summary>
	/// After a one second idle, advances ThePos one step around the ring Teleport2, Teleport1,
	/// Teleport4, Teleport3 and back to Teleport2. If any guard flag is set, the coroutine ends
	/// without doing anything. A target that is not one of the four points, such as Center after
	/// Merge, is left unchanged.
	/// </summary>
	public virtual IEnumerator  Move()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					gameObject.SendMessage("Activate", 1);
					if (Vulnerable == false)
					{
						animation.CrossFade(IdleAnimation.name, 0.5f);
						animation[IdleAnimation.name].speed = idleanimspeed;
					}
					
					if (Vulnerable == true)
					{
						animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
						animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
					}
					
					// Moving is set only after this wait, so if it was false the lerp starts in
					// the same frame that ThePos advances. A clone 1 entering with Teleport2 as
					// its target therefore heads for Teleport1 first.
					yield return StartCoroutine(WaitForSecondsOrTap(1f));
					Moving = true;
					
					if (ThePos == Teleport2)
					{
						ThePos = Teleport1;
					}
					
					else if (ThePos == Teleport1)
					{
						ThePos = Teleport4;
					}
					
					else if (ThePos == Teleport4)
					{
						ThePos = Teleport3;
					}
					
					else if (ThePos == Teleport3)
					{
						ThePos = Teleport2;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Walks the ring the other way: Teleport2 to Teleport3, Teleport3 to Teleport4, Teleport4 to
	/// Teleport1, and Teleport1 to Teleport2.
	/// </summary>
	public virtual IEnumerator  MoveReverse()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					gameObject.SendMessage("Activate", 1);
					if (Vulnerable == false)
					{
						animation.CrossFade(IdleAnimation.name, 0.5f);
						animation[IdleAnimation.name].speed = idleanimspeed;
					}
					
					if (Vulnerable == true)
					{
						animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
						animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
					}
					
					yield return StartCoroutine(WaitForSecondsOrTap(1f));
					Moving = true;
					
					if (ThePos == Teleport2)
					{
						ThePos = Teleport3;
					}
					
					else if (ThePos == Teleport1)
					{
						ThePos = Teleport2;
					}
					
					else if (ThePos == Teleport4)
					{
						ThePos = Teleport1;
					}
					
					else if (ThePos == Teleport3)
					{
						ThePos = Teleport4;
					}
					
					// From 1 this gives 0, which FixedUpdate turns back into 1.
					MoveNumber--;
				}
			}
		}
	}
	/// <summary>
	/// Runs the same idle and wait as Move, but each branch assigns ThePos its own value, so the
	/// clone stays on its current target.
	/// </summary>
	public virtual IEnumerator  MoveRandom()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					gameObject.SendMessage("Activate", 1);
					if (Vulnerable == false)
					{
						animation.CrossFade(IdleAnimation.name, 0.5f);
						animation[IdleAnimation.name].speed = idleanimspeed;
					}
					
					if (Vulnerable == true)
					{
						animation.CrossFade(IdleVulnerableAnimation.name, 0.5f);
						animation[IdleVulnerableAnimation.name].speed = idlevulnerableanimspeed;
					}
					
					yield return StartCoroutine(WaitForSecondsOrTap(1f));
					Moving = true;
					
					if (ThePos == Teleport2)
					{
						ThePos = Teleport2;
					}
					
					else if (ThePos == Teleport1)
					{
						ThePos = Teleport1;
					}
					
					else if (ThePos == Teleport4)
					{
						ThePos = Teleport4;
					}
					
					else if (ThePos == Teleport3)
					{
						ThePos = Teleport3;
					}
					
					// From 4 this gives 5, which FixedUpdate wraps to 1.
					MoveNumber++;
				}
			}
		}
	}
	
	/// <summary>
	/// Sends Disable to this object's components and fires a Zippershot from the clone's position
	/// aimed at Center. After two seconds it sends Activate and returns to idle.
	/// </summary>
	public virtual IEnumerator  Attack()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					gameObject.SendMessage("Disable", 1);
					animation.CrossFade(AttackAnimation.name, 0.5f);
					animation[AttackAnimation.name].speed = attackanimspeed;
					Shot = (GameObject)Instantiate(Zippershot, gameObject.transform.position, Quaternion.identity);
					// BroadcastMessage reaches every component on the shot and on its children, so
					// the receiver may sit on any of them.
					Shot.BroadcastMessage("SetTarget", Center);
					yield return StartCoroutine(WaitForSecondsOrTap(2f));
					gameObject.SendMessage("Activate", 1);
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
				}
			}
		}
	}
	
	/// <summary>
	/// Staggers the shockwaves by clone number. If all four start together, clones 1 and 3 charge
	/// for 3 s, release at t = 3 and then idle, while clones 2 and 4 idle for 3 s, charge for 3 s
	/// and release at t = 6. Each ends with a 0.8 s wait before Activate, so clones 1 and 3 send
	/// Activate twice.
	/// </summary>
	public virtual IEnumerator  AttackShockwave()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					if (ZippergheistNum == 1 || ZippergheistNum == 3)
					{
						gameObject.SendMessage("Disable", 1);
						animation.CrossFade(AttackAnimation2.name, 0.5f);
						animation[AttackAnimation2.name].speed = attackanimspeed2;
						Instantiate(Teleporteffectprefab, gameObject.transform.position, Quaternion.identity);
						yield return StartCoroutine(WaitForSecondsOrTap(3f));
						Instantiate(Shockwave, gameObject.transform.position, Quaternion.identity);
						yield return StartCoroutine(WaitForSecondsOrTap(0.8f));
						animation.CrossFade(IdleAnimation.name, 0.5f);
						animation[IdleAnimation.name].speed = idleanimspeed;
						gameObject.SendMessage("Activate", 1);
					}
					
					yield return StartCoroutine(WaitForSecondsOrTap(3f));
					
					if (ZippergheistNum == 2 || ZippergheistNum == 4)
					{
						gameObject.SendMessage("Disable", 1);
						animation.CrossFade(AttackAnimation2.name, 0.5f);
						animation[AttackAnimation2.name].speed = attackanimspeed2;
						Instantiate(Teleporteffectprefab, gameObject.transform.position, Quaternion.identity);
						yield return StartCoroutine(WaitForSecondsOrTap(3f));
						Instantiate(Shockwave, gameObject.transform.position, Quaternion.identity);
					}
					
					yield return StartCoroutine(WaitForSecondsOrTap(0.8f));
					animation.CrossFade(IdleAnimation.name, 0.5f);
					animation[IdleAnimation.name].speed = idleanimspeed;
					gameObject.SendMessage("Activate", 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs at once with no wait. It plays the attack at attackanimspeedhard, spawns
	/// Attackeffectprefab and sends Disable, with no Activate afterwards.
	/// </summary>
	public virtual void  Attackhard()
	{
		if (Disabled == false)
		{
			if (Teleporting == false)
			{
				if (Dying == false)
				{
					gameObject.SendMessage("Disable", 1);
					animation.CrossFade(AttackAnimation.name, 0.5f);
					animation[AttackAnimation.name].speed = attackanimspeedhard;
					GameObject EffectTemp = (GameObject)Instantiate(Attackeffectprefab, gameObject.transform.position, Quaternion.identity);
				}
			}
		}
	}
	
	
	
	
	
	public virtual void  NoIntrotext()
	{
		Text = false;
	}
	
	/// <summary>
	/// Besides setting Disabled, bumps the tap counter so that every pending WaitForSecondsOrTap on
	/// this object ends at its next resume. Coroutines already past their guard are not stopped;
	/// they run their remaining steps straight away, for example spawning a shockwave early.
	/// </summary>
	public virtual void  DisableAI()
	{
		Bosstrigger.SendMessage("HurtNow");
		Disabled = true;
		tappedWaitForSecondsOrTap();
	}
	
	public virtual void  EnableAI()
	{
		Disabled = false;
	}
	
	/// <summary>
	/// The 13 s wait before Battleover also ends early if DisableAI runs meanwhile. While Dying is
	/// set, FixedUpdate keeps Disabled set and the death animation fading in.
	/// </summary>
	public virtual IEnumerator  Dyinghere()
	{
		Dying = true;
		yield return StartCoroutine(WaitForSecondsOrTap(13f));
		Bosstrigger.SendMessage("Battleover", 1);
	}
	
	/// <summary>
	/// This only makes the move coroutines pick the vulnerable idle; it does not play the eye
	/// reveal.
	/// </summary>
	public virtual void  IsVulnerable()
	{
		Vulnerable = true;
	}
	
	/// <summary>
	/// Vulnlock makes the eye reveal play once; later calls do nothing until IsNotVulnerable clears
	/// the lock.
	/// </summary>
	public virtual void  Becomesvulnerable()
	{
		if (Vulnlock == false)
		{
			Vulnlock = true;
			animation.CrossFade(EyerevealAnimation.name, 0.5f);
			animation[EyerevealAnimation.name].speed = eyerevealanimspeed;
		}
	}
	
	public virtual void  IsNotVulnerable()
	{
		Vulnerable = false;
		Vulnlock = false;
	}
	
	/// <summary>
	/// Each clone reads the Active flag and ThePos of three of the four colour references, skipping
	/// one per clone number: Blue for 1, Green for 2, Red for 3 and Purple for 4. This costs six
	/// GetComponent calls per physics step.
	/// </summary>
	public virtual void  FixedUpdate()
	{
		if (ZippergheistNum == 1)
		{
			Green = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).Active;
			Red = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).Active;
			Purple = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).Active;
			
			OtherZipPos1 = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos2 = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos3 = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).ThePos;
		}
		else if (ZippergheistNum == 2)
		{
			Blue = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).Active;
			Red = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).Active;
			Purple = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).Active;
			
			OtherZipPos1 = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos2 = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos3 = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).ThePos;
		}
		else if (ZippergheistNum == 3)
		{
			Blue = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).Active;
			Green = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).Active;
			Purple = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).Active;
			
			OtherZipPos1 = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos2 = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos3 = ((ZippergheistSmall)ZippergheistPurple.GetComponent(typeof(ZippergheistSmall))).ThePos;
		}
		else if (ZippergheistNum == 4)
		{
			Blue = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).Active;
			Green = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).Active;
			Red = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).Active;
			
			OtherZipPos1 = ((ZippergheistSmall)ZippergheistGreen.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos2 = ((ZippergheistSmall)ZippergheistBlue.GetComponent(typeof(ZippergheistSmall))).ThePos;
			OtherZipPos3 = ((ZippergheistSmall)ZippergheistRed.GetComponent(typeof(ZippergheistSmall))).ThePos;
		}
		
		// Wraps the move counter into 1 to 4; a fall to 0 also lands on 1, not 4.
		if (MoveNumber == 5)
		{
			MoveNumber = 1;
		}
		
		if (MoveNumber == 0)
		{
			MoveNumber = 1;
		}
		
		// Runs every step while dying, so the crossfade is reissued each time and Disabled is set
		// again even if something else clears it.
		if (Dying == true)
		{
			Disabled = true;
			animation.CrossFade(Deathanimation.name, 0.5f);
			animation[Deathanimation.name].speed = DeathAnimSpeed;
		}
		
		//MATH TO FOLLOW A PATH
		if (Easy == true)
		{
			if (Moving == true)
			{
				if (Active == true)
				{
					if (Dying == false)
					{
						if (ThePos != null)
						{
							// Each step the lerp covers a fraction Time.deltaTime * Movespeed of
							// the remaining gap, an easing approach that slows as it nears the
							// target. With a 0.02 s step, Movespeed 1 closes 2% of the gap per
							// step and Movespeedhard 3 closes 6%.
							transform.position = Vector3.Lerp(this.transform.position, ThePos.position, Time.deltaTime * Movespeed);
						}
					}
				}
			}
		}
		
		
		// Medium has no branch of its own, so with only Medium set the clone does not follow
		// ThePos.
		if (Hard == true)
		{
			if (Moving == true)
			{
				if (Active == true)
				{
					if (Dying == false)
					{
						if (ThePos != null)
						{
							transform.position = Vector3.Lerp(this.transform.position, ThePos.position, Time.deltaTime * Movespeedhard);
						}
					}
				}
			}
		}
		
		
		//MOVE TO PAUSE POS
		if (Active == false)
		{
			// Snapped every physics step, so a clone that left through ExitBattle or finished
			// Merge stays parked until EnterBattle or Merge sets Active again.
			transform.position = PausePos.position;
		}
	}
	
	/// <summary>
	/// Sends CloneDefeated to the Zippergheist object; by default, SendMessage logs an error if
	/// nothing there receives it.
	/// </summary>
	public virtual void  ExitBattle()
	{
		Instantiate(Spliteffect, this.gameObject.transform.position, Quaternion.identity);
		Active = false;
		Moving = false;
		Zippergheist.SendMessage("CloneDefeated");
		Disabled = true;
	}
	
	
	
	/// <summary>
	/// Starting targets are spread by clone number: 1 to Teleport2, 2 to Teleport3, 3 to Teleport4
	/// and 4 to Teleport1. Move then advances each one step, for example clone 2 from Teleport3 to
	/// Teleport2.
	/// </summary>
	public virtual void  EnterBattle()
	{
		Active = true;
		// The position is set before the effect spawns, so the split effect appears at Center.
		this.gameObject.transform.position = Center.position;
		Instantiate(Spliteffect, this.gameObject.transform.position, Quaternion.identity);
		Disabled = false;
		
		if (ZippergheistNum == 1)
		{
			ThePos = Teleport2;
		}
		else if (ZippergheistNum == 2)
		{
			ThePos = Teleport3;
		}
		else if (ZippergheistNum == 3)
		{
			ThePos = Teleport4;
		}
		else if (ZippergheistNum == 4)
		{
			ThePos = Teleport1;
		}
		
		this.StartCoroutine(Move());
	}
	
	/// <summary>
	/// Places clone n at Teleport n and, under Easy or Hard, lerps it toward Center for three
	/// seconds. It then clears Active, so the next FixedUpdate snaps it to PausePos.
	/// </summary>
	public virtual IEnumerator  Merge()
	{
		if (Dying == false)
		{
			animation.CrossFade(Split.name, 0.5f);
			animation[Split.name].speed = Splitspeed;
			
			Active = true;
			
			if (ZippergheistNum == 1)
			{
				this.gameObject.transform.position = Teleport1.position;
			}
			else if (ZippergheistNum == 2)
			{
				this.gameObject.transform.position = Teleport2.position;
			}
			else if (ZippergheistNum == 3)
			{
				this.gameObject.transform.position = Teleport3.position;
			}
			else if (ZippergheistNum == 4)
			{
				this.gameObject.transform.position = Teleport4.position;
			}
			Moving = true;
			ThePos = Center;
			
			
			yield return StartCoroutine(WaitForSecondsOrTap(3f));
			Active = false;
		}
	}
	
	
	public virtual void  OnGUI()
	{
		if (Text == true)
		{
			// The origin is a fixed pixel position, while the size follows the screen; on a 1920
			// by 1080 screen the texture is 640 by 432 pixels.
			GUI.DrawTexture(new Rect(600, 600, Screen.width / 3, Screen.height / 2.5f), BossName);
		}
	}
	
	/// <summary>
	/// Each WaitForSecondsOrTap in this object keeps its own countdown, and
	/// tappedWaitForSecondsOrTap ends all pending waits on the next frame.
	/// </summary>
	private int WaitTaps;
	public virtual void tappedWaitForSecondsOrTap() {
		WaitTaps++;
	}
	
	/// <summary>
	/// Counts down by frame time, and also ends as soon as the tap counter differs from the value
	/// captured at the start. With seconds at 3 and 60 frames per second it runs about 180 frames;
	/// zero or a negative value finishes without yielding.
	/// </summary>
	public virtual IEnumerator WaitForSecondsOrTap (float seconds) {
		float remaining = seconds;
		// Captured per call, so a tap ends only waits already running; waits started afterwards
		// capture the new value and run their full time.
		int taps = WaitTaps;
		while (remaining > 0 && taps == WaitTaps) {
			remaining -= Time.deltaTime;
			yield return null;
		}
	}
	
	public virtual void  Main()
	{
	}
}
