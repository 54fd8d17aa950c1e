/*
 * Drives one side-scrolling player character. Each frame Update reads that player's input axes and
 * buttons, whose names end in PlayerNum, picks an animation, and writes velocity, gravity, speed
 * limits and collider height into the CharacterMotor and CharacterController. Other objects steer
 * it by sending messages to the public methods, which set flags such as Swimming, WallJumpReady,
 * RoofClimbing, ItemPickup, won and Dead; Update acts on those flags. Timed actions (pickups,
 * throws, skills, slides, turning) are coroutines that clear chMotor.canControl and set
 * landing_lock, then restore them after a wait. OnGUI draws a per-player HUD and, after
 * EndResults, a results panel.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class RunandCrouch : MonoBehaviour
{
	/// <summary>
	/// Base ground speed. Update writes it into the motor's forward and backward limits each frame
	/// unless running, crouching or carrying a heavy object chooses runSpeed, crchSpeed or
	/// CarryWalkSpeed instead.
	/// </summary>
	public float walkSpeed = 7f;
	public float crchSpeed = 3f;
	public float runSpeed = 20f;
	public float CarryWalkSpeed = 3f;
	/// <summary>
	/// Vertical swim velocity. It is clamped each frame to [waterfallspeedmin, waterfallspeedmax]
	/// and reset to 0 whenever the player is neither swimming nor in an air zone.
	/// </summary>
	private float waterfallspeed;
	public GameObject Splash;
	public float waterfallspeedmax = 3f;
	public float waterfallspeedmin = -2f;
	/// <summary>
	/// Sink rate per second while idle underwater. waterfallspeeddifferenceup is the upward amount
	/// added by each Jump press while submerged.
	/// </summary>
	public float waterfallspeeddifference = 4f;
	public float waterfallspeeddifferenceup = 6f;
	/// <summary>
	/// Horizontal swim acceleration per second. watermovespeed is clamped to [watermovespeedmin,
	/// watermovespeedmax] and is also the sideways velocity inside an air zone.
	/// </summary>
	public float watermovespeeddifference = 3f;
	private float watermovespeed;
	public float watermovespeedmax = 3f;
	public float watermovespeedmin = -3f;
	/// <summary>
	/// Horizontal roof-climb speeds when facing forwards and backwards, and vertical wall-climb
	/// speeds going up and down. HasMonkey raises the size of each by 3.
	/// </summary>
	public float roofclimbSpeed = 3f;
	public float roofclimbSpeed2 = -3f;
	public float wallclimbSpeed = 3f;
	public float wallclimbSpeed2 = -3f;
	/// <summary>
	/// Cleared when the player jumps off a roof, a wall or the water surface, and set again 0.7 s
	/// later by ClimbReadyUp. While false, climbing messages and InWater are ignored, so the same
	/// surface cannot grab the player straight back.
	/// </summary>
	private bool ReadyToClimb = true;
	/// <summary>
	/// Half the collider's height, set in Start. IsHittingCieling casts this far plus 0.1.
	/// </summary>
	public float distToCieling;
	public AnimationClip  WinAnimation;
	public float  WinanimSpeed = 1f;
	public AnimationClip  WinAnimation2;
	public float  WinanimSpeed2 = 1f;
	public AnimationClip  SkillAnimation;
	public float  skillanimspeed = 1f;
	public AnimationClip  IdleAnimation;
	public float  IdleanimSpeed = 1f;
	public AnimationClip  WalkAnimation;
	public float  WalkanimSpeed = 1f;
	public AnimationClip  RunAnimation;
	public float  RunanimSpeed = 1f;
	public AnimationClip  JumpAnimation;
	public float  JumpanimSpeed = 1f;
	public AnimationClip  WallJumpAnimation;
	public float  WallJumpanimspeed = 1f;
	public AnimationClip  CrouchAnimation;
	public float  CrouchanimSpeed = 1f;
	public AnimationClip  CrouchWalkAnimation;
	public float  CrouchWalkanimSpeed = 1f;
	public AnimationClip  SlideAnimation;
	public float  SlideanimSpeed = 1f;
	public AnimationClip  SlideUpAnimation;
	public float  SlideUpanimSpeed = 1f;
	public AnimationClip  InAirSmoothingAnimation;
	public float  InAirSmoothanimSpeed = 1f;
	/// <summary>
	/// Cross-fade length that InAir and InAir2 use when blending into the in-air smoothing clip.
	/// </summary>
	public float Smoothingtime = 0.4f;
	public AnimationClip  InAirAnimation;
	public float  InAiranimSpeed = 1f;
	public AnimationClip  LandingAnimation;
	public float  LandinganimSpeed = 1f;
	public AnimationClip  WaterAnimation;
	public float  WateranimSpeed = 1f;
	public AnimationClip  WaterAnimation2;
	public float  WateranimSpeed2 = 1f;
	public AnimationClip  RoofClimbAnimation;
	public float  RoofClimbanimSpeed = 1f;
	public AnimationClip  RoofClimbMoveAnimation;
	public float  RoofClimbMoveanimSpeed = 1f;
	public AnimationClip  WallClimbAnimation;
	public float  WallClimbanimSpeed = 1f;
	public AnimationClip  WallClimbMoveAnimation;
	public float  WallClimbMoveanimSpeed = 1f;
	/// <summary>
	/// Playback speed for the wall-climb move clip while climbing down. A negative speed plays the
	/// clip backwards.
	/// </summary>
	public float WallClimbMoveanimSpeed2 = -1f;
	public AnimationClip  ItemthrowAnimation;
	public float  ThrowanimSpeed = 1f;
	public AnimationClip  HammerAnimation;
	public float  HammeranimSpeed = 1f;
	public AnimationClip  StaffAnimation;
	public float  Staffanimspeed = 1f;
	public AnimationClip KickAnimation;
	public float KickanimSpeed = 1f;
	public AnimationClip HeavyPickupAnim;
	public float heavypickupanimspeed = 1f;
	public AnimationClip HeavyIdleAnim;
	public float heavyidleanimspeed = 1f;
	public AnimationClip HeavyWalkAnim;
	public float heavywalkanimspeed = 1f;
	public AnimationClip  HeavyJumpAnim;
	public float heavyjumpanimspeed = 1f;
	public AnimationClip HeavyAirAnim;
	public float heavyairanimspeed = 1f;
	public AnimationClip HeavyThrowAnim;
	public float heavythrowanimspeed = 1f;
	/// <summary>
	/// Assigned to GUI.depth in OnGUI to order this player's HUD against other GUI scripts.
	/// </summary>
	public int drawDepth = 1;
	public bool Dead;
	public AnimationClip  DeathAnim;
	public float  DeathanimSpeed = 1f;
	/// <summary>
	/// Breath meter from 0 to 100. It drains 2.5 per second while swimming without the mud fish, so
	/// a full meter lasts 40 s. Update sends Kill when it goes below 0 and refills it to 100
	/// outside water and air zones.
	/// </summary>
	float airpoints = 100f;
	/// <summary>
	/// While AirZone is true, InAirZoneSpeed rises by 35 per second and otherwise falls by 35 per
	/// second, clamped to [-15, 30]. Going from -15 to 30 takes about 1.3 s.
	/// </summary>
	bool AirZone;
	float InAirZoneSpeed;
	float InAirZoneSpeedMAX = 30f;
	float InAirZoneSpeedMIN = -15f;

	bool GUIDisabled;
	bool Mega;
	bool Mini;
	/// <summary>
	/// won selects the first win animation in Update and blocks most actions. won2 is set only by
	/// Win2 and switches Update to the second win animation.
	/// </summary>
	bool won;
	bool won2;
	public Texture ResultBox;

	/// <summary>
	/// TotalPlayerscore is loaded from the "TotalScore" pref in Start. Counter is this level's
	/// score and is added to the stored total by Win or Win2.
	/// </summary>
	public int TotalPlayerscore;
	public int Counter;
	public Transform EyeL;
	public Transform EyeR;
	public Transform Mouth;
	public GameObject ReviveEffect;
	public Texture CharacterIcon;
	public Texture PlayerBox;
	public GameObject SkillEffect;
	public Transform Effectpos;
	public float Skillduration = 2f;
	bool SkillpointsIsMax;
	bool UsingSkill;
	/// <summary>
	/// Character selectors read by UseSkill. Each true flag runs its own skill block, one after
	/// another.
	/// </summary>
	public bool Matt;
	public bool Chip;
	public bool Aria;
	public bool Huey;
	public bool Ben;
	public bool Drake;
	public bool Luna;

	public Transform Thisplayer;
	public Transform ThisPlayersCamera;
	public Transform ThisPlayersCameraTarget;
	/// <summary>
	/// Player slot from 1 to 4, set by the Player1–Player4 RPCs. It is appended to every input axis
	/// and button name, and it picks the helper pref key, the revive message and the HUD position.
	/// </summary>
	int PlayerNum = 1;
	/// <summary>
	/// Read from the "MultiplayerMode" pref. Update handles input only when it is 0, and
	/// YouCanWallJump has a separate branch for 1 that checks network ownership.
	/// </summary>
	int MPMode;
	bool ItemEquipped;
	bool HasPowerGloves;
	public Transform Itembone;
	public Transform HandPlacementWrist;
	public Transform HandPlacementTip;
	public Transform HandPlacementThumb;
	public Transform HandPlacementThumbTip;
	public Transform HandPlacement;
	public Transform HandPlacementWristLeft;
	public Transform HandPlacementTipLeft;
	public Transform HandPlacementThumbLeft;
	public Transform HandPlacementThumbTipLeft;
	public Transform HandPlacementLeft;
	public Transform Hipplacement;
	public Transform Hipplacementrotated;
	public Transform Datassplacement;
	public Transform Backplacement;
	float Normgravity;
	bool landing_lock;
	public GameObject Landingeffect;
	bool RoofClimbing;
	bool WallClimbing;
	bool WallClimbingNOW;
	bool WallJumpReady;
	bool WallJumping;
	bool Swimming;
	bool Surfaced;
	bool Running;
	bool Crouched;
	bool Sliding;
	bool Forwards = true;
	bool Backwards;
	bool Turnlock;
	public float turnSpeed = 5.0f;
	public RaycastHit Cielinghit;
	public Transform WallJumpArea;
	bool ItemPickup;
	bool ItemPickupBIG;
	/// <summary>
	/// 0 means empty-handed, 1 means carrying another player, 2 means carrying a heavy object.
	/// BeingCarried is 1 while another player carries this one.
	/// </summary>
	int CarryingObject;
	int BeingCarried;
	public Transform PickupPlayer;
	public Transform PickupPlayer2;
	public Transform TheCarryingPlayer;
	public Transform TheCarryingPlayer2;
	bool PlayerPickup;
	/// <summary>
	/// The carrier's PlayerCarryPos. While carried, this player is parented to it and Update lerps
	/// toward its position.
	/// </summary>
	Transform Equippedposition;
	bool Pickuplock;
	/// <summary>
	/// Item is the light item offered by ItemPickupReady, ItemBIG the heavy one offered by
	/// ItemPickupReadyBIG.
	/// </summary>
	Transform Item;
	Transform ItemBIG;
	Transform Item2;
	CharacterMotor chMotor;
	CharacterController ch;
	Transform tr;
	/// <summary>
	/// height is the base collider height that crouch and slide scale down. Update sets it to 2.4
	/// while Mega and back to originalheight otherwise.
	/// </summary>
	float height;
	float originalheight;
	Vector3 center;
	public RaycastHit hit;
	GameObject PlayerSpawn;
	
	public Texture HelperBox;
	public Texture HelperMudFish;
	public Texture HelperParrot;
	public Texture HelperMonkey;
	public Transform HelperPos;
	int HasHelper; // 1 = MudFish, 2 = Parrot, 3 = Monkey
	public GameObject MudFish;
	bool HasAMudFish;
	public GameObject Parrot;
	bool HasAParrot;
	public GameObject Monkey;
	bool HasAMonkey;
	/// <summary>
	/// Update copies this into the motor every frame, so UseSkill can change gravity by setting
	/// this field. Normgravity holds the value from Start so the skills can restore it.
	/// </summary>
	float Gravity;
	public AudioClip HurtSound;

	int strength = 0;
	float airpointsaddition = 100f;
	Transform PlayerToMoveTo;
	internal int Totallives;
	bool Hovering;
	/// <summary>
	/// AxisValue comes from the "Vertical" axis and its sign (+1 or -1) sets walking direction and
	/// facing. AxisValue2 comes from "Horizontal": +1 crouches, slides or climbs down, -1 stands up
	/// or climbs up. Both are compared against exact values.
	/// </summary>
	float AxisValue;
	float AxisValue2;
	/// <summary>
	/// Set to 1 when Jump is pressed, forced to 0 while Jump is not held, and reduced by 1 per
	/// second. It stays above 0 only during the first second of holding Jump, which lets the
	/// Enemybounce methods choose a higher bounce.
	/// </summary>
	float BounceTimer;
	public Font TheFont;
	int fadeDir = -1;
	float transparency = 1f;
	bool ShowingResults;

	/// <summary>
	/// Number of screen splits, set by the view messages. Any value other than 1 makes Update send
	/// Turnoffcam every frame, and OnGUI uses it to lay out the results panels.
	/// </summary>
	public int PlayerCount = 1;
	
	
	
	/// <summary>
	/// Runs as a coroutine. It reads the multiplayer mode, finds the "Playerspawn" object that
	/// Revive later messages, starts the helper spawn, and faces the character forward with Turn1.
	/// It also caches the motor and controller that almost every other method uses, so messages
	/// that touch chMotor or ch need Start to have run first.
	/// </summary>
	public virtual IEnumerator Start()
	{
		MPMode = PlayerPrefs.GetInt("MultiplayerMode");
		PlayerSpawn = GameObject.Find("Playerspawn");
		StartCoroutine(HelperCheck());
				
		distToCieling = collider.bounds.extents.y;
		Turn1 ();
		
		// Auto-setup our controller
		chMotor = (CharacterMotor) this.GetComponent(typeof(CharacterMotor));
		float max_speed = chMotor.movement.maxForwardSpeed;
		float max_speed2 = chMotor.movement.maxBackwardsSpeed;
	
		tr = transform;
		ch = (CharacterController) this.GetComponent(typeof(CharacterController));
		// Normgravity keeps the starting gravity so that the Ben and Luna skills can restore it
		// after changing Gravity.
		Gravity = chMotor.movement.gravity;
		Normgravity = Gravity;
		height = ch.height;
		originalheight = height;
		center = ch.center;
		TotalPlayerscore = PlayerPrefs.GetInt("TotalScore");
		Counter = 0;
		
		yield return new WaitForSeconds(1);
		
		max_speed = 0;
		max_speed2 = 0;
	}

	/// <summary>
	/// The first yield moves the PlayerNum lookup to a later frame, so a slot set by a
	/// Player2–Player4 message in the meantime is the one used for the "HasHelperN" pref.
	/// </summary>
	public virtual IEnumerator HelperCheck()
	{
		yield return new WaitForSeconds(0.001f); 
		if (PlayerNum == 1)
			HasHelper = PlayerPrefs.GetInt("HasHelper1");
		else if(PlayerNum == 2)
			HasHelper = PlayerPrefs.GetInt("HasHelper2");
		else if(PlayerNum == 3)
			HasHelper = PlayerPrefs.GetInt("HasHelper3");
		else if(PlayerNum == 4)
			HasHelper = PlayerPrefs.GetInt("HasHelper4");
		// Values 1, 2 and 3 spawn the mud fish, parrot or monkey at HelperPos with its rotation,
		// broadcast the matching Has* message to this object and its children, and tell the helper
		// to follow HelperPos. Any other value spawns nothing.
		if (HasHelper == 1)
		{
		GameObject MudFish = (GameObject) Instantiate(this.MudFish, HelperPos.transform.position, Quaternion.identity);
		MudFish.transform.rotation = HelperPos.transform.rotation;
		gameObject.BroadcastMessage("HasMudFish");
		MudFish.SendMessage("FollowingPlayer", HelperPos);
		}
		else if (HasHelper == 2)
		{
		GameObject Parrot = (GameObject) Instantiate(this.Parrot, HelperPos.transform.position, Quaternion.identity);
		Parrot.transform.rotation = HelperPos.transform.rotation;
		gameObject.BroadcastMessage("HasParrot");
		Parrot.SendMessage("FollowingPlayer", HelperPos);
		}
		else if (HasHelper == 3)
		{
		GameObject Monkey = (GameObject) Instantiate(this.Monkey, HelperPos.transform.position, Quaternion.identity);
		Monkey.transform.rotation = HelperPos.transform.rotation;
		gameObject.BroadcastMessage("HasMonkey");
		Monkey.SendMessage("FollowingPlayer", HelperPos);
		}
	}

	/// <summary>
	/// Applies the mud fish swim boost. With the defaults, horizontal swim limits grow from ±3 to
	/// ±8, and the vertical range changes from [-2, 3] to [0, 1], so the player can no longer sink.
	/// The breath drain in Update also stops. Each call adds the changes again.
	/// </summary>
	public virtual void HasMudFish()
	{
		HasAMudFish = true;
		
		watermovespeedmax = watermovespeedmax + 5;
		watermovespeedmin = watermovespeedmin - 5;
		waterfallspeedmax = waterfallspeedmax - 2;
		waterfallspeedmin = waterfallspeedmin + 2;
		watermovespeeddifference = watermovespeeddifference + 5;
		waterfallspeeddifferenceup = waterfallspeeddifferenceup + 2;
	}
	
	public virtual void HasParrot()
	{
		HasAParrot = true;
	}
	
	/// <summary>
	/// Raises climb speed. With the defaults, wall climbing becomes +6 up and -6 down, and roof
	/// climbing becomes 6 and -6. Each call adds the change again.
	/// </summary>
	public virtual void HasMonkey()
	{
		HasAMonkey = true;
		wallclimbSpeed = wallclimbSpeed + 3;
		wallclimbSpeed2 = wallclimbSpeed2 - 3;
		roofclimbSpeed = roofclimbSpeed + 3;
		roofclimbSpeed2 = roofclimbSpeed2 - 3;
	}
	
	public virtual bool IsHittingCieling()
	{
		// Casts upward from the transform's position, reaching 0.1 beyond the collider's half
		// height. CrushCheck uses it to tell whether a crouched player has something directly
		// overhead.
		return Physics.Raycast (transform.position, Vector3.up, distToCieling + 0.1f);
	}

	/// <summary>
	/// Set by a message when skill points are full. Update allows UseSkill only while this is true.
	/// </summary>
	public virtual void SkillpointsReady()
	{
		SkillpointsIsMax =  true;
	}

	public virtual void SkillpointsUnReady()
	{
		SkillpointsIsMax =  false;
	}

	/// <summary>
	/// Plays the hurt clip on this object's AudioSource and shows the hurt face for 2 s before
	/// switching back to the normal face.
	/// </summary>
	public virtual IEnumerator PlayHurtSound()
	{
		audio.clip = HurtSound;
		audio.Play();
		HurtFace();
		yield return new WaitForSeconds(2);
		NormalFace();
	}

	public virtual void ItemEquip()
	{
		ItemEquipped = true;
	}

	public virtual void ItemDrop()
	{
		ItemEquipped = false;
	}

	/// <summary>
	/// Offers another player for pickup. The offer is accepted only while empty-handed, out of
	/// water and grounded, and the target is stored in PickupPlayer for PickupPlayerNow.
	/// </summary>
	public virtual void CanPickupPlayer(Transform PickupPlayer2)
	{
		if (CarryingObject == 0 && !Swimming && ch.isGrounded)
		{
			PlayerPickup = true;
			PickupPlayer = PickupPlayer2;
		}
	}

	public virtual void CanNOTPickupPlayer()
	{
		PlayerPickup = false;
	}
	
	/// <summary>
	/// Called on the player being lifted, from the carrier's PickupPlayerNow. It parents this
	/// object to the carrier's carry point, blocks its own control, and remembers the carrier so
	/// that jumping out can send DropObject back to it.
	/// </summary>
	public virtual void NowBeingCarried(GameObject CarryingPlayer2)
	{
		gameObject.SendMessage("Disablemotor");
		Equippedposition = CarryingPlayer2.GetComponent<PlayerItemIdentifier>().PlayerCarryPos;
		transform.parent = Equippedposition;
		BeingCarried = 1;
		TheCarryingPlayer = CarryingPlayer2.transform;
		chMotor.canControl = false;
	}

	/// <summary>
	/// Undoes NowBeingCarried: unparents, re-enables the motor and control, and clears
	/// BeingCarried.
	/// </summary>
	public virtual void NotBeingCarried()
	{
		transform.parent = null;
		gameObject.SendMessage("Enablemotor");
		chMotor.canControl = true;
		BeingCarried = 0;

	}
	
	/// <summary>
	/// Lifts the offered player and locks control for 1 s while the pickup clip plays. It needs to
	/// be grounded, in control and not won.
	/// </summary>
	public virtual IEnumerator PickupPlayerNow ()
	{
		if (!won && ch.isGrounded && chMotor.canControl)
		{
			landing_lock = true;
			chMotor.canControl = false;
			// Everything before the first yield runs immediately. Pickuplock and CarryingObject =
			// 1 are therefore already set when Update checks whether to throw a carried player on
			// the same button press, so that press does not also throw.
			Pickuplock = true;
			PickupPlayer.SendMessage("NowBeingCarried", gameObject);
			LandingLocktrue();
			CarryingObject = 1;
			Crouched = false;
			animation.CrossFade(HeavyPickupAnim.name, 0.2f);
			animation[HeavyPickupAnim.name].speed = heavypickupanimspeed;
			yield return new WaitForSeconds(1);
			Pickuplock = false;
			chMotor.canControl = true;
			landing_lock = false;
		}
	}

	/// <summary>
	/// After 0.4 s of the throw clip, tells the carried player to launch: Thrown2, the stronger
	/// launch, when wearing power gloves, otherwise Thrown. Landing lock ends 0.3 s later and
	/// control returns 0.3 s after that, 1.0 s in total.
	/// </summary>
	public virtual IEnumerator ThrowPlayer()
	{
		if (!won && chMotor.canControl)
		{
			landing_lock = true;
			chMotor.canControl = false;
			animation.CrossFade(HeavyThrowAnim.name, 0.2f);
			animation[HeavyThrowAnim.name].speed = heavythrowanimspeed;
			yield return new WaitForSeconds(0.4f);
			if (HasPowerGloves)
				PickupPlayer.SendMessage("Thrown2", gameObject);
			else PickupPlayer.SendMessage("Thrown", gameObject);
			DropObject();
			yield return new WaitForSeconds(0.3f);
			landing_lock = false;
			yield return new WaitForSeconds(0.3f);
			chMotor.canControl = true;
		}
	}

	/// <summary>
	/// Runs on the thrown player. The launch direction comes from this player's own
	/// Forwards/Backwards flags, which the carrier keeps in step through the Changedirection
	/// messages in Update. The launch is 20 sideways and 15 up; if neither facing flag is the only
	/// one set, the velocity stays zero.
	/// </summary>
	public virtual void Thrown()
	{
		StartCoroutine(InAir ());
		NotBeingCarried();
		Vector3 myNewVelocity = new Vector3(0, 0, 0);
		if (Forwards && !Backwards) myNewVelocity = new Vector3(20, 15, 0);
		if (Backwards && !Forwards) myNewVelocity = new Vector3(-20, 15, 0);
		chMotor.SetVelocity(myNewVelocity);
	}

	/// <summary>
	/// Power-glove throw, launching 35 sideways and 30 up.
	/// </summary>
	public virtual void Thrown2()
	{
		StartCoroutine(InAir ());
		NotBeingCarried();
		Vector3 myNewVelocity = new Vector3(0, 0, 0);
		if (Forwards && !Backwards) myNewVelocity = new Vector3(35, 30, 0);
		if (Backwards && !Forwards) myNewVelocity = new Vector3(-35, 30, 0);
		chMotor.SetVelocity(myNewVelocity);
	}

	/// <summary>
	/// Ignored while an item is already held, so the held Item reference is not replaced.
	/// </summary>
	public virtual void ItemPickupReady(Transform Item2)
	{
		if (!ItemEquipped)
		{
			ItemPickup = true;
			this.Item = Item2;
		}
	}

	public virtual void ItemPickupNOTReady()
	{
		ItemPickup = false;
	}

	/// <summary>
	/// Heavy objects can be offered only when wearing power gloves and empty-handed.
	/// </summary>
	public virtual void ItemPickupReadyBIG(Transform Item2)
	{
		if (HasPowerGloves && CarryingObject == 0)
		{
			ItemPickupBIG = true;
			this.ItemBIG = Item2;
		}
	}

	public virtual void ItemPickupNOTReadyBIG()
	{
		ItemPickupBIG = false;
	}

	/// <summary>
	/// Plays the heavy throw clip and clears CarryingObject at once. Landing lock ends after 0.7 s
	/// and control returns after 1.0 s.
	/// </summary>
	public virtual IEnumerator ThrowHeavyObject()
	{
		if (!won && chMotor.canControl)
		{
			landing_lock = true;
			chMotor.canControl = false;
			animation.CrossFade(HeavyThrowAnim.name, 0.2f);
			animation[HeavyThrowAnim.name].speed = heavythrowanimspeed;
			bool ItemEqipped = false;
			DropObject();
			yield return new WaitForSeconds(0.7f);
			landing_lock = false;
			yield return new WaitForSeconds(0.3f);
			chMotor.canControl = true;
		}
	}

	public virtual void PowerGloves()
	{
		HasPowerGloves = true;
	}

	public virtual void NoPowerGloves()
	{
		HasPowerGloves = false;
	}

	/// <summary>
	/// Needs power gloves, ground contact and control. It sends Equip to the heavy object and sets
	/// CarryingObject = 2, which makes Update use CarryWalkSpeed and broadcast Disablejumping every
	/// frame. Control is locked for 1 s.
	/// </summary>
	public virtual IEnumerator PickupHeavyObject ()
	{
		if (!won && ch.isGrounded && chMotor.canControl && HasPowerGloves)
		{
			landing_lock = true;
			chMotor.canControl = false;
			LandingLocktrue();
			ItemBIG.SendMessage("Equip");
			CarryingObject = 2;
			Crouched = false;
			animation.CrossFade(HeavyPickupAnim.name, 0.2f);
			animation[HeavyPickupAnim.name].speed = heavypickupanimspeed;
			yield return new WaitForSeconds(1);
			chMotor.canControl = true;
			landing_lock = false;
		}
	}
	
	public virtual void DropObject()
	{
		CarryingObject = 0;
		bool ItemEquipped = false;
	}

	/// <summary>
	/// Clears Pickuplock after 0.5 s, so the pick-up button cannot act again straight away.
	/// </summary>
	public virtual IEnumerator DisablePickuplock()
	{
		yield return new WaitForSeconds(0.5f);
		Pickuplock = false;
	}

	/// <summary>
	/// Each face method sends a material-change message to both eyes and the mouth. ConfusedFace
	/// uses a different mouth message from the eyes.
	/// </summary>
	public virtual void NormalFace()
	{
		EyeL.SendMessage("ChangeMatBack", 1);
		EyeR.SendMessage("ChangeMatBack", 1);
		Mouth.SendMessage("ChangeMatBack", 1);
	}

	public virtual void HurtFace()
	{
		EyeL.SendMessage("ChangeMatHurt", 1);
		EyeR.SendMessage("ChangeMatHurt", 1);
		Mouth.SendMessage("ChangeMatHurt", 1);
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

	/// <summary>
	/// Adds 10 to walk and run speed and launches the player 20 upward. While Mega is set, Update
	/// uses a collider height of 2.4 and blocks crouching, sliding, climbing, swimming input and
	/// most skills. YouAreNotMega subtracts the same 10, so the two calls must alternate or the
	/// speeds drift.
	/// </summary>
	public virtual IEnumerator YouAreMega()
	{
		Mega = true;
		Crouched = false;
		WallJumpReady = false;
		walkSpeed = walkSpeed + 10;
		runSpeed = runSpeed + 10;
		Vector3 myNewVelocity = new Vector3(0, 20, 0);
		chMotor.SetVelocity(myNewVelocity);
		yield return new WaitForSeconds(0.8f);
		chMotor.canControl = true;
	}
	
	public virtual IEnumerator YouAreNotMega()
	{
		Mega = false;
		walkSpeed = walkSpeed - 10;
		runSpeed = runSpeed - 10;
		Vector3 myNewVelocity = new Vector3(0, 10, 0);
		chMotor.SetVelocity(myNewVelocity);
		yield return new WaitForSeconds(0.8f);
		chMotor.canControl = true;
	}

	/// <summary>
	/// Lowers walk speed by 2 and run speed by 5; with the defaults, 7 becomes 5 and 20 becomes 15.
	/// YouAreNotMini adds them back, so calls must be paired.
	/// </summary>
	public virtual IEnumerator YouAreMini()
	{
		Mini = true;
		Crouched = false;
		walkSpeed = walkSpeed - 2;
		runSpeed = runSpeed - 5;
		yield return new WaitForSeconds(0.8f);
		chMotor.canControl = true;
	}
	
	public virtual IEnumerator YouAreNotMini()
	{
		Mini = false;
		walkSpeed = walkSpeed + 2;
		runSpeed = runSpeed + 5;
		Vector3 myNewVelocity = new Vector3(0, 3, 0);
		chMotor.SetVelocity(myNewVelocity);
		yield return new WaitForSeconds(0.8f);
		chMotor.canControl = true;
	}



	/// <summary>
	/// DisableGUI is also broadcast by Win and Win2, which hides the HUD; the results panel is
	/// drawn regardless.
	/// </summary>
	public virtual void DisableGUI()
	{
		GUIDisabled = true;
	}

	public virtual void EnableGUI()
	{
		GUIDisabled = false;
	}
	
	/// <summary>
	/// Score changes add 100, 300 or 1000 points or take away 500. There is no lower bound, so
	/// Counter can go negative.
	/// </summary>
	public virtual void EarnDatScoreCube()
	{
		Counter = (Counter + 100);
	}

	public virtual void EarnDatHealScore()
	{
		Counter = (Counter + 300);
	}

	public virtual void EarnDatSuperScore()
	{
		Counter = (Counter + 1000);
	}

	public virtual void LoseDatScore()
	{
		Counter = (Counter - 500);
	}

	public virtual void Turnoncam()
	{
		ThisPlayersCamera.SendMessage("Turnoncam", 1);
	}
	
	public virtual void Turnoffcam()
	{
		ThisPlayersCamera.SendMessage("Turnoffcam", 1);
	}
	
	/// <summary>
	/// The hammer and staff swings need an equipped item, ground contact and control, and lock the
	/// player for 1.3 s before blending back to idle.
	/// </summary>
	public virtual IEnumerator Hammer()
	{
		if (ItemEquipped && !won && ch.isGrounded && chMotor.canControl)
		{
			landing_lock = true;
			chMotor.canControl = false;
			animation.CrossFade(HammerAnimation.name, 0.2f);
			animation[HammerAnimation.name].speed = HammeranimSpeed;
			yield return new WaitForSeconds(1.3f);
			chMotor.canControl = true;
			landing_lock = false;
			animation.CrossFade(IdleAnimation.name, 0.3f);
			animation[IdleAnimation.name].speed = IdleanimSpeed;
		}
	}

	public virtual IEnumerator Staff()
	{
		if (ItemEquipped && !won && ch.isGrounded && chMotor.canControl)
		{
			landing_lock = true;
			chMotor.canControl = false;
			animation.CrossFade(StaffAnimation.name, 0.2f);
			animation[StaffAnimation.name].speed = Staffanimspeed;
			yield return new WaitForSeconds(1.3f);
			chMotor.canControl = true;
			landing_lock = false;
			animation.CrossFade(IdleAnimation.name, 0.3f);
			animation[IdleAnimation.name].speed = IdleanimSpeed;
		}
	}
	
	/// <summary>
	/// Clears the equipped state before the throw clip plays, then locks the player for 0.7 s.
	/// </summary>
	public virtual IEnumerator Throw()
	{
		if (ItemEquipped && !won && ch.isGrounded && chMotor.canControl)
		{
			ItemDrop();
			landing_lock = true;
			chMotor.canControl = false;
			animation.CrossFade(ItemthrowAnimation.name, 0.2f);
			animation[ItemthrowAnimation.name].speed = ThrowanimSpeed;
			yield return new WaitForSeconds(0.7f);
			chMotor.canControl = true;
			landing_lock = false;
			animation.CrossFade(IdleAnimation.name, 0.3f);
			animation[IdleAnimation.name].speed = IdleanimSpeed;
		}
	}
	
	/// <summary>
	/// Plays the airborne animation sequence. After 0.4 s it blends to the smoothing clip, then 1.5
	/// s later to the looping air clip; while carrying, it switches to the heavy air clip instead.
	/// The guard is checked only once at the start, so later state changes do not cancel the
	/// sequence.
	/// </summary>
	public virtual IEnumerator InAir()
	{
		if (!won && !UsingSkill && !Crouched && !Sliding && !WallJumpReady)
	{
		yield return new WaitForSeconds(0.4f); 
		if (CarryingObject == 0)
		{
		animation.CrossFade(InAirSmoothingAnimation.name, Smoothingtime);
		animation[InAirSmoothingAnimation.name].speed = InAirSmoothanimSpeed;
		yield return new WaitForSeconds(1.5f);
		animation.CrossFade(InAirAnimation.name, 0.8f);
		animation[InAirAnimation.name].speed = InAiranimSpeed;
		}
		else
		{
			animation.CrossFade(HeavyAirAnim.name, 0.2f);
			animation[HeavyAirAnim.name].speed = heavyairanimspeed;
		}
	}
}
	
	/// <summary>
	/// Wall-jump variant of InAir. It also requires being airborne and clears WallJumping after 0.4
	/// s, ending the wall-jump state that Update set.
	/// </summary>
	public virtual IEnumerator InAir2()
	{
		if (!won && !UsingSkill && !ch.isGrounded && !Crouched && !Sliding && !WallJumpReady)
	{
			yield return new WaitForSeconds(0.4f); 
			WallJumping = false;
			animation.CrossFade(InAirSmoothingAnimation.name, Smoothingtime);
			animation[InAirSmoothingAnimation.name].speed = InAirSmoothanimSpeed;
			yield return new WaitForSeconds(1.5f);
			animation.CrossFade(InAirAnimation.name, 0.8f);
			animation[InAirAnimation.name].speed = InAiranimSpeed;
	}
}
	
	public virtual void InAirZone()
	{
		AirZone = true;
	}

	public virtual void NotInAirZone()
	{
		AirZone = false;
	}

	public virtual void Disableallmovement()
	{
		chMotor.canControl = false;
	}

	/// <summary>
	/// Plays the kick clip, locking control and landing for 0.4 s with no preconditions.
	/// </summary>
	public virtual IEnumerator Kick()
	{
		chMotor.canControl = false;
		landing_lock = true;
		animation.CrossFade(KickAnimation.name, 0.5f);
		animation[KickAnimation.name].speed = KickanimSpeed;
		yield return new WaitForSeconds(0.4f);
		chMotor.canControl = true;
		landing_lock = false;
		animation.CrossFade(IdleAnimation.name, 0.3f);
		animation[IdleAnimation.name].speed = IdleanimSpeed;
	}

	/// <summary>
	/// Only sets the flags. Update's Dead block then keeps control off, retags the object
	/// "DeadPlayer" and replays the death animation and confused face every frame until Revived.
	/// </summary>
	public virtual void PlayerIsDead()
	{
		chMotor.canControl = false;
		ConfusedFace();
		Dead = true;
	}
	
	/// <summary>
	/// Hides the HUD, adds this level's Counter to the stored "TotalScore" pref, freezes movement
	/// and turns the character to -180 degrees yaw. Update then plays the first win animation every
	/// frame. Only Chip gets the happy face, 4 s later.
	/// </summary>
	public virtual IEnumerator Win()
	{
		gameObject.BroadcastMessage("DisableGUI");
		PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + Counter));
		Disableallmovement();
		won = true;
		Turn3();
		if (Chip)
		{
		yield return new WaitForSeconds(4f);
		HappyFace();
		}
	}

	/// <summary>
	/// Same as Win, but also sets won2, which switches Update to the second win animation, and
	/// shows the happy face for every character after 9 s.
	/// </summary>
	public virtual IEnumerator Win2()
	{
		gameObject.BroadcastMessage("DisableGUI");
		PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + Counter));
		Disableallmovement();
		won = true;
		won2 = true;
		Turn3();
		yield return new WaitForSeconds(9f);
		HappyFace();
}
	
	/// <summary>
	/// Turns on the results panel in OnGUI and blends to idle.
	/// </summary>
	public virtual void EndResults()
	{
		ShowingResults = true;
		animation.CrossFade(IdleAnimation.name, 0.3f);
		animation[IdleAnimation.name].speed = IdleanimSpeed;
	}

	public virtual void Enableallmovement()
	{
		chMotor.canControl = true;
	}

	/// <summary>
	/// Landing reaction. It is skipped when landing is locked, while sliding, after winning, while
	/// swimming, or while carrying. It spawns the landing effect, plays the landing clip for 0.2 s,
	/// starts a 1.5 s blend to idle and then releases the landing lock.
	/// </summary>
	public virtual IEnumerator Landed()
	{
	if (!landing_lock && !Sliding && !won && !Swimming && CarryingObject == 0)
		{
			landing_lock = true;
			Crouched = false;
			Instantiate(Landingeffect, gameObject.transform.position, Quaternion.identity);
			animation.CrossFade(LandingAnimation.name, 0.2f);
			animation[LandingAnimation.name].speed = LandinganimSpeed;
			yield return new WaitForSeconds(0.2f);
			animation.CrossFade(IdleAnimation.name, 1.5f);
			animation[IdleAnimation.name].speed = IdleanimSpeed;
			LandingLockfalse();
		}
}
	
	public virtual void LandingLocktrue()
	{
		if (landing_lock)
	landing_lock = true;
	}
	public virtual void LandingLockfalse()
	{
		if (landing_lock)
	landing_lock = false;
	}
	
	/// <summary>
	/// Releases the landing lock 0.5 s later, but only if it was set when called.
	/// </summary>
	public virtual IEnumerator LandingLockfalsedelayed()
	{
		if (landing_lock)
	{
		yield return new WaitForSeconds(0.5f);
	landing_lock = false;
		}
}
	
	/// <summary>
	/// Launches 20 right and 20 up regardless of facing.
	/// </summary>
	public virtual void ThrowForwards()
	{
		Vector3 myNewVelocity = new Vector3(20, 20, 0);
		chMotor.SetVelocity( myNewVelocity );
	}
	
	/// <summary>
	/// The strength parameter hides the field of the same name. The bounce only happens while
	/// grounded.
	/// </summary>
	public virtual void PlatformBounce (float strength)
	{
		if (ch.isGrounded)
		{
			Vector3 myNewVelocity = new Vector3(0, strength, 0);
			chMotor.SetVelocity( myNewVelocity );
			StartCoroutine(InAir());
		}
	}

	/// <summary>
	/// Enemy stomp. With no recent Jump press (BounceTimer at or below 0) it bounces 10 up;
	/// otherwise Enemybounce1 bounces 20 up. For example, pressing Jump and holding it 0.3 s before
	/// the stomp leaves BounceTimer at 0.7, which chooses the higher bounce.
	/// </summary>
	public virtual void Enemybounce()
	{
		if (BounceTimer <= 0)
		{
		Vector3 myNewVelocity = new Vector3(0, 10, 0);
		chMotor.SetVelocity( myNewVelocity );
		}
		else if (BounceTimer > 0)
		Enemybounce1();
		}
	
	public virtual void Enemybounce1()
	{
			Vector3 myNewVelocity = new Vector3(0, 20, 0);
			chMotor.SetVelocity( myNewVelocity );
			animation.CrossFade(JumpAnimation.name, 0.7f);
			animation[JumpAnimation.name].speed = JumpanimSpeed;
			StartCoroutine(InAir());
		}
	
	/// <summary>
	/// Stronger stomp: 20 up normally, or 27 up through Enemybounce25 while BounceTimer is still
	/// positive.
	/// </summary>
	public virtual void Enemybounce2()
	{
		if (BounceTimer <= 0)
		{
			Vector3 myNewVelocity = new Vector3(0, 20, 0);
			chMotor.SetVelocity( myNewVelocity );
			animation.CrossFade(JumpAnimation.name, 0.7f);
			animation[JumpAnimation.name].speed = JumpanimSpeed;
			StartCoroutine(InAir());
		}
		else if (BounceTimer > 0)
		Enemybounce25();
}
	
	public virtual void Enemybounce25()
	{
		Vector3 myNewVelocity = new Vector3(0, 27, 0);
		chMotor.SetVelocity( myNewVelocity );
		animation.CrossFade(JumpAnimation.name, 0.7f);
		animation[JumpAnimation.name].speed = JumpanimSpeed;
		StartCoroutine(InAir());
	}
	
	/// <summary>
	/// Fixed 45-unit bounce, skipped after winning.
	/// </summary>
	public virtual void Enemybounce3()
	{
		if (!won)
		{
			Vector3 myNewVelocity = new Vector3(0, 45, 0);
			chMotor.SetVelocity( myNewVelocity );
			animation.CrossFade(JumpAnimation.name, 0.7f);
			animation[JumpAnimation.name].speed = JumpanimSpeed;
			StartCoroutine(InAir());
		}
	}

	/// <summary>
	/// Sets yaw to 90 degrees for forward facing and tells the camera target to Move1. Turn2 uses
	/// -90 and Move2. Update calls them every frame from the facing flags unless won.
	/// </summary>
	public virtual void Turn1()
	{
		float newRotation = 90;
		Vector3 angles = transform.eulerAngles;
		angles.y = newRotation;
		transform.eulerAngles = angles;
		ThisPlayersCameraTarget.SendMessage("Move1", 1);
	}

	public virtual void Turn2()
	{
		float newRotation = -90;
		Vector3 angles = transform.eulerAngles;
		angles.y = newRotation;
		transform.eulerAngles = angles;
		ThisPlayersCameraTarget.SendMessage("Move2", 1);
	}
	
	/// <summary>
	/// Turns to -180 degrees yaw for the win pose, without messaging the camera.
	/// </summary>
	public virtual void Turn3()
	{
		float newRotation = -180;
		Vector3 angles = transform.eulerAngles;
		angles.y = newRotation;
		transform.eulerAngles = angles;
	}
	
	/// <summary>
	/// Sets the facing flags immediately and holds Turnlock for 0.1 s.
	/// </summary>
	public virtual IEnumerator Changedirectionbackwards()
	{
		Forwards = false;
		Backwards = true;
		Turnlock = true;
		yield return new WaitForSeconds(0.1f); 
		Turnlock = false;
	}

	public virtual IEnumerator Changedirectionforwards()
	{
		Forwards = true;
		Backwards = false;
		Turnlock = true;
		yield return new WaitForSeconds(0.1f); 
		Turnlock = false;
	}

	/// <summary>
	/// Waits 0.1 s before flipping facing, so the wall-jump velocity set in the same frame is
	/// applied first. It clears WallJumping 0.4 s after the start.
	/// </summary>
	public virtual IEnumerator ChangedirectionbackwardsDelayed()
	{
		yield return new WaitForSeconds(0.1f); 
		Forwards = false;
		Backwards = true;
		Turnlock = true;
		yield return new WaitForSeconds(0.3f); 
		Turnlock = false;
		WallJumping = false;
	}
	
	public virtual IEnumerator ChangedirectionforwardsDelayed()
	{
		yield return new WaitForSeconds(0.1f); 
		Forwards = true;
		Backwards = false;
		Turnlock = true;
		yield return new WaitForSeconds(0.3f); 
		Turnlock = false;
		WallJumping = false;
	}

	/// <summary>
	/// Slide timing: control stays off for 1 s, then the stand-up clip plays if grounded, and
	/// control returns after another 0.3 s. Crouched is kept only when the horizontal axis reads
	/// exactly -1 at that moment.
	/// </summary>
	public virtual IEnumerator GetUpFromSlide()
	{
		chMotor.canControl = false;
		Sliding = true;
		yield return new WaitForSeconds(1); 
		if (ch.isGrounded)
		{
		animation.CrossFade(SlideUpAnimation.name, 0.15f);
		animation[SlideUpAnimation.name].speed = SlideUpanimSpeed;
		}
		yield return new WaitForSeconds(0.3f);

		chMotor.canControl = true;
	Sliding = false;
		if (AxisValue2 != -1)
		Crouched = false;
	}

	/// <summary>
	/// Sent while next to a wall. In single-player mode (0), or mode 1 when this network view is
	/// owned locally, it marks the player ready to wall jump and sets velocity to 1 downward. This
	/// needs the player airborne, in control, not landing-locked, pushing a direction, and not
	/// swimming, wall climbing or dead.
	/// </summary>
	public virtual IEnumerator YouCanWallJump()
	{
		if (MPMode == 0 && !WallJumping && chMotor.canControl && !ch.isGrounded && !landing_lock && Input.GetAxis("Vertical" + PlayerNum) != 0 && !Swimming && !WallClimbing && !Dead)
		{
		WallJumpReady = true;
			Vector3 myNewVelocity = new Vector3(0, -1, 0);
			chMotor.SetVelocity(myNewVelocity);
			yield return new WaitForSeconds(0.3f); 
		}
		
		if (MPMode == 1 && networkView.isMine && !WallJumping && chMotor.canControl && !ch.isGrounded && !landing_lock && Input.GetAxis("Vertical" + PlayerNum) != 0 && !WallClimbing && !Swimming && !Dead)
		{
			WallJumpReady = true;
			Vector3 myNewVelocity = new Vector3(0, -1, 0);
			chMotor.SetVelocity(myNewVelocity);
			yield return new WaitForSeconds(0.3f); 
		}
}
	
	public virtual void YouCanNOTWallJump()
	{
		WallJumpReady = false;
	}
	
	public virtual IEnumerator YouCanNOTWallJumpDELAYED()
	{
			yield return new WaitForSeconds(0.1f); 
			WallJumpReady = false;
	}
	
	/// <summary>
	/// When the player moves from wall to roof, it gives a 3-unit upward nudge. Roof climbing then
	/// replaces wall climbing, but only if ReadyToClimb.
	/// </summary>
	public virtual void ClimbingRoofInit()
	{
		if (WallClimbing)
		{
			Vector3 myNewVelocity = new Vector3(0,3, 0);
			chMotor.SetVelocity(myNewVelocity);
		}
		if (ReadyToClimb)
		{
		RoofClimbing = true;
			WallClimbing = false;
		}
	}
	
	/// <summary>
	/// Continuing roof contact keeps roof climbing on, unless wall climbing is active, and cancels
	/// any pending wall jump.
	/// </summary>
	public virtual void ClimbingRoof()
	{
		if (ReadyToClimb && !WallClimbing)
		{
		RoofClimbing = true;
			YouCanNOTWallJump();
		}
	}

	/// <summary>
	/// Leaving the roof starts the airborne animation.
	/// </summary>
	public virtual void NotClimbingRoof()
	{
		RoofClimbing = false;
		StartCoroutine(InAir ());
	}

	/// <summary>
	/// Mirror of ClimbingRoofInit: moving from roof to wall gives a 3-unit downward nudge, and wall
	/// climbing replaces roof climbing.
	/// </summary>
	public virtual void ClimbingWallInit()
	{
		if (RoofClimbing)
		{
			Vector3 myNewVelocity = new Vector3(0,-3, 0);
			chMotor.SetVelocity(myNewVelocity);
		}
		if (ReadyToClimb)
		{
			WallClimbingNOW = true;
			WallClimbing = true;
			RoofClimbing = false;
		}
	}
	
	public virtual void ClimbingWall()
	{
		if (ReadyToClimb && !RoofClimbing)
		{
			WallClimbingNOW = true;
			WallClimbing = true;
		}
	}

	/// <summary>
	/// WallClimbingNOW is cleared at once, and StopClimbingWall runs 0.2 s later. A ClimbingWall
	/// message inside that window sets WallClimbingNOW again, so a brief loss of wall contact does
	/// not end the climb.
	/// </summary>
	public virtual IEnumerator NotClimbingWall()
	{
		WallClimbingNOW = false;
		yield return new WaitForSeconds(0.2f);
		StopClimbingWall();
	}
	
	public virtual void StopClimbingWall()
	{
		if (!WallClimbingNOW)
		WallClimbing = false;
	}

	public virtual IEnumerator ClimbReadyUp()
	{
		yield return new WaitForSeconds(0.7f);
		ReadyToClimb = true;
	}

	/// <summary>
	/// The !Swimming guard makes the splash and state change happen once per entry. Entry is also
	/// refused for 0.7 s after jumping out, while ReadyToClimb is false.
	/// </summary>
	public virtual void InWater()
	{
		if (ReadyToClimb && !Swimming && !Dead)
		{
			Instantiate(Splash, gameObject.transform.position, Quaternion.identity);
			Swimming = true;
		}
	}
	/// <summary>
	/// Re-enables the wall-jump area and splashes only if the player was actually swimming and
	/// alive.
	/// </summary>
	public virtual void NotInWater()
	{
		WallJumpArea.SendMessage("Activate");
		if (Swimming && !Dead)
		Instantiate(Splash, gameObject.transform.position, Quaternion.identity);
		Swimming = false;

	}
	public virtual void WaterSurfaced()
	{
		Surfaced = true;
	}
	
	public virtual void NotWaterSurfaced()
	{
		Surfaced = false;
	}
	
	/// <summary>
	/// A crouched, grounded player with something overhead within the ceiling ray is killed.
	/// </summary>
	public virtual void CrushCheck()
	{
		if (Crouched && ch.isGrounded && IsHittingCieling())
		{
			gameObject.SendMessage("Kill");
		}
	}
	/// <summary>
	/// Toggles crouch. It is allowed only when grounded, in control and in normal form, and not
	/// while sliding, using a skill, dead or after winning.
	/// </summary>
	public virtual void CrouchCheck() 
	{
		if (ch.isGrounded && !won && !UsingSkill && !Sliding && chMotor.canControl && !Mega && !Mini && !Dead)
	{
		if (!Crouched)
		{
		animation.CrossFade(CrouchAnimation.name, 0.3f);
		animation[CrouchAnimation.name].speed = CrouchanimSpeed;		
			Crouched = true;
		}
		else
		{
		animation.CrossFade(CrouchAnimation.name, 0.3f);
		animation[CrouchAnimation.name].speed = animation[CrouchAnimation.name].speed - CrouchanimSpeed;		
			Crouched = false;
		}
	}
	}

	/// <summary>
	/// The total is capped at 100 by Update.
	/// </summary>
	public virtual void RefillAir( float airpointsaddition)
	{
		airpoints = airpoints + airpointsaddition;
	}

	/// <summary>
	/// Each character flag's block checks its own conditions and runs in the order shown. Each
	/// block except Ben's and Luna's also needs control, and every block except Luna's sends
	/// RemoveSkillPoints. Matt jumps 15 up. Chip dashes 25 sideways and 9 up with control off for
	/// Skillduration; if won, the velocity stays zero.
	/// </summary>
	public virtual IEnumerator UseSkill()
	{
		Vector3 myNewVelocity = new Vector3(0, 0, 0);
		if (Matt && chMotor.canControl && !Sliding && !Mega && !Swimming)
		{
			UsingSkill = true;
			gameObject.SendMessage("RemoveSkillPoints");
			myNewVelocity = new Vector3(0, 15, 0);
			chMotor.SetVelocity( myNewVelocity );
			GameObject MattJump = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			animation.CrossFade(JumpAnimation.name, 0.7f);
			animation[JumpAnimation.name].speed = JumpanimSpeed;
			StartCoroutine(InAir());
		yield return new WaitForSeconds(Skillduration);
			UsingSkill = false;
		}
		if (Chip && chMotor.canControl && !Sliding && !Mega && !Swimming)
		{
			UsingSkill = true;
			chMotor.canControl = false;
			animation.CrossFade(SkillAnimation.name, 0.8f);
			animation[SkillAnimation.name].speed = skillanimspeed;
			if (Forwards && !Backwards && !won) myNewVelocity = new Vector3(25, 9, 0);
			if (Backwards && !Forwards && !won) myNewVelocity = new Vector3(-25, 9, 0);
			chMotor.SetVelocity( myNewVelocity );
			gameObject.SendMessage("RemoveSkillPoints");
			GameObject ChipRun = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			ChipRun.transform.rotation = Effectpos.rotation;
			yield return new WaitForSeconds(Skillduration);
			chMotor.canControl = true;
			UsingSkill = false;
		}
		// Aria has to stand still (grounded, not crouched, not sliding). After a 1.3 s wind-up she
		// sends Decentheal, then stays locked for another Skillduration.
		if (Aria && chMotor.canControl && ch.isGrounded && !landing_lock && !Sliding && !Crouched && !Mega)
		{
			UsingSkill = true;
			chMotor.canControl = false;
			animation.CrossFade(SkillAnimation.name, 0.8f);
			animation[SkillAnimation.name].speed = skillanimspeed;
			yield return new WaitForSeconds(1.3f);
			gameObject.SendMessage("RemoveSkillPoints");
			gameObject.SendMessage("Decentheal");
			GameObject AriaHeal = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(Skillduration);
			landing_lock = false;
			chMotor.canControl = true;
			UsingSkill = false;
		}
		// Huey retags the object "InvisiblePlayer", hides the renderer and swaps the material.
		// UsingSkill is cleared after 0.3 s so other actions resume while still invisible; the
		// material and "Player" tag come back after Skillduration.
		if (Huey && chMotor.canControl && !Mega)
		{
			UsingSkill = true;
			gameObject.SendMessage("RemoveSkillPoints");
			gameObject.tag = "InvisiblePlayer";
			renderer.enabled = false;
			gameObject.SendMessage("InvisibleMaterial");
			GameObject HueyInvisibilty = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.3f);
			UsingSkill = false;
			yield return new WaitForSeconds(Skillduration);
			gameObject.SendMessage("RevertMaterial");
			gameObject.tag = "Player";
		}
		// Ben works only in the air. Setting Gravity to -0.5, which Update writes into the motor
		// each frame, plus a 1-unit upward velocity makes him hover for Skillduration before
		// normal gravity returns.
		if (Ben && !ch.isGrounded)
		{
			gameObject.SendMessage("RemoveSkillPoints");
			Gravity = -0.5f;
			GameObject BenHover = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			myNewVelocity = new Vector3(0, 1, 0);
			chMotor.SetVelocity( myNewVelocity );
			yield return new WaitForSeconds(Skillduration);
			Gravity = Normgravity;
		}
		// Drake needs no left/right input and ground contact. The shield effect is parented to
		// Thisplayer and destroyed, with invincibility removed, after Skillduration; control
		// returns after only 0.3 s.
		if (Drake && chMotor.canControl && ch.isGrounded && !landing_lock && !Sliding && !Crouched && Input.GetAxis("Vertical" + PlayerNum) == 0)
		{
			UsingSkill = true;
			gameObject.SendMessage("RemoveSkillPoints");
			gameObject.SendMessage("IsInvincible");
			chMotor.canControl = false;
			GameObject DrakeShield = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			DrakeShield.transform.parent = Thisplayer; 
			yield return new WaitForSeconds(0.3f);
			UsingSkill = false;
			chMotor.canControl = true;
			yield return new WaitForSeconds(Skillduration);
			Destroy(DrakeShield);
			gameObject.SendMessage("UnInvincible");
		}
		// Luna sets gravity to zero with a slight upward drift for Skillduration. This block has
		// no other conditions.
		if (Luna)
		{
			gameObject.SendMessage("RemoveSkillPoints");
			Gravity = 0;
			GameObject LunaGrav = (GameObject) Instantiate(SkillEffect, Effectpos.transform.position, Quaternion.identity);
			myNewVelocity = new Vector3(0, 1, 0);
			chMotor.SetVelocity( myNewVelocity );
			yield return new WaitForSeconds(Skillduration);
			Gravity = Normgravity;
		}
	}
	
	/// <summary>
	/// Asks the "Playerspawn" object to revive this slot. Slots other than 1 to 4 send nothing.
	/// </summary>
	public virtual void Revive()
	{
		if (PlayerNum == 1)
		PlayerSpawn.SendMessage("RevivePlayer1");
		if (PlayerNum == 2)
		PlayerSpawn.SendMessage("RevivePlayer2");
		if (PlayerNum == 3)
		PlayerSpawn.SendMessage("RevivePlayer3");
		if (PlayerNum == 4)
		PlayerSpawn.SendMessage("RevivePlayer4");
	}

	/// <summary>
	/// Plays the revive effect, then after 2 s clears Dead, moves the player to the given
	/// transform, restores control and retags it "Player".
	/// </summary>
	public virtual IEnumerator Revived(Transform PlayerToMoveTo)
	{
		GameObject TheReviveEffect = (GameObject) Instantiate(ReviveEffect, gameObject.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(2);
		Dead = false;
		gameObject.transform.position = PlayerToMoveTo.position;
		chMotor.canControl = true;
		gameObject.tag = "Player";
	}
	
	public virtual void Update () 
	{
		// newHeight and newspeed start from the base values and are overridden by the crouch,
		// slide, run and carry checks below before being applied at the end.
		float newHeight = height;
		Vector3 newCenter = center;
		chMotor.movement.gravity = Gravity;
	
		// Lives are read from the DamageReceiver each frame. The skill button revives only while
		// at least one remains.
		Totallives = ((DamageReceiver) gameObject.GetComponent(typeof(DamageReceiver))).TotalLives;
			float newspeed = walkSpeed;
			AxisValue = Input.GetAxis("Vertical" + PlayerNum);
			AxisValue2 = Input.GetAxis("Horizontal" + PlayerNum);


		if (Mega)
		height = 2.4f;
		if (!Mega)
		height = originalheight;

		Vector3 myNewVelocity = new Vector3(0, 0, 0);

		// All button and axis handling sits in this block, so it runs only in mode 0. The
		// state-driven code after the block runs in every mode.
		if (MPMode == 0)
		{
		// The skill button has two uses: revive when dead and lives remain, otherwise use the
		// skill when points are full and the player is free, in control and empty-handed.
		if (Input.GetButtonDown("Character Skill" + PlayerNum) && !won && Dead && Totallives > 0)
			Revive();
		else
		if (Input.GetButtonDown("Character Skill" + PlayerNum) && !won && SkillpointsIsMax && !UsingSkill && !Crouched && chMotor.canControl && !RoofClimbing && !WallClimbing && !Dead && CarryingObject == 0 && BeingCarried == 0)
			StartCoroutine(UseSkill());
		
		
		// Only an exact axis value of +1 counts as moving forward. It flips facing and picks the
		// walk, crouch-walk or heavy-walk clip. When carrying a player, it also turns the carried
		// player so that a later throw goes the same way.
		if (AxisValue == 1 && !won && !UsingSkill && !Sliding && chMotor.canControl && Time.timeScale == 1 && !WallClimbing && BeingCarried == 0)
		{
			StartCoroutine(Changedirectionforwards());
			if (ch.isGrounded && !landing_lock && !Crouched && !Sliding && chMotor.canControl && CarryingObject == 0)
			{
				animation.CrossFade(WalkAnimation.name, 0.8f);
				animation[WalkAnimation.name].speed = WalkanimSpeed;
			}
			if (ch.isGrounded && !landing_lock && Crouched && !Sliding && chMotor.canControl && CarryingObject == 0)
			{
				animation.CrossFade(CrouchWalkAnimation.name, 0.3f);
				animation[CrouchWalkAnimation.name].speed = CrouchWalkanimSpeed;
			}
			if (ch.isGrounded && !landing_lock && !Crouched && !Sliding && chMotor.canControl && CarryingObject != 0)
			{
				animation.CrossFade(HeavyWalkAnim.name, 0.5f);
				animation[HeavyWalkAnim.name].speed = heavywalkanimspeed;
				if (CarryingObject == 1 && PickupPlayer != null)
					PickupPlayer.SendMessage("Changedirectionforwards");
			}
		}

		if (AxisValue == -1 && !won && !UsingSkill && !Sliding && chMotor.canControl && Time.timeScale == 1 && !WallClimbing && BeingCarried == 0)
		{		
			StartCoroutine(Changedirectionbackwards());
			if (ch.isGrounded && !landing_lock && !Crouched && !Sliding && chMotor.canControl && CarryingObject == 0)
			{
				animation.CrossFade(WalkAnimation.name, 0.6f);
				animation[WalkAnimation.name].speed = WalkanimSpeed;
			}
			if (ch.isGrounded && !landing_lock && Crouched && !Sliding && chMotor.canControl && CarryingObject == 0)
			{
				animation.CrossFade(CrouchWalkAnimation.name, 0.3f);
				animation[CrouchWalkAnimation.name].speed = CrouchWalkanimSpeed;
			}
			if (ch.isGrounded && !landing_lock && !Crouched && !Sliding && chMotor.canControl && CarryingObject != 0)
			{
				animation.CrossFade(HeavyWalkAnim.name, 0.5f);
				animation[HeavyWalkAnim.name].speed = heavywalkanimspeed;
				if (CarryingObject == 1 && PickupPlayer != null)
					PickupPlayer.SendMessage("Changedirectionbackwards");
			}
		}

		// Standing still on the ground cancels wall-jump readiness and plays the normal or heavy
		// idle clip.
		if (ch.isGrounded && !landing_lock && AxisValue == 0 && !won && !UsingSkill && !Crouched && !Sliding)
		{
			YouCanNOTWallJump();
			if (CarryingObject == 0)
			{
			animation.CrossFade(IdleAnimation.name, 0.3f);
			animation[IdleAnimation.name].speed = 0.8f;
			}
			if (CarryingObject != 0)
			{
				animation.CrossFade(HeavyIdleAnim.name, 0.3f);
				animation[HeavyIdleAnim.name].speed = heavyidleanimspeed;
			}
		}
		
			if (Input.GetButtonDown("Jump" + PlayerNum))
				BounceTimer = 1;
				
			if (!Input.GetButton("Jump" + PlayerNum))
				BounceTimer = 0;
				
			BounceTimer = BounceTimer - (1 * Time.deltaTime);

			// A Jump press during a slide becomes a slide jump, 17 sideways and 13 up in the
			// facing direction, and ends the slide.
			if (ch.isGrounded && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && Sliding && !WallJumpReady)
			{
				if (Forwards && !Backwards) myNewVelocity = new Vector3(17, 13, 0);
				if (Backwards && !Forwards) myNewVelocity = new Vector3(-17, 13, 0);
				chMotor.SetVelocity( myNewVelocity );
				animation.CrossFade(SlideUpAnimation.name, 0.15f);
				animation[SlideUpAnimation.name].speed = SlideUpanimSpeed;
				Sliding = false;
			}

			// A carried player jumps free. It unparents, tells the carrier to DropObject and
			// starts the air animation. The block below does the same for a held Jump.
			if (BeingCarried != 0 && Input.GetButtonDown("Jump" + PlayerNum) && !won)
			{
				animation.CrossFade(JumpAnimation.name, 0.4f);
				animation[JumpAnimation.name].speed = JumpanimSpeed;
				NotBeingCarried();
				TheCarryingPlayer.SendMessage("DropObject", gameObject);
				StartCoroutine(InAir ());
			}

			if (BeingCarried != 0 && Input.GetButton("Jump" + PlayerNum) && !won)
			{
				animation.CrossFade(JumpAnimation.name, 0.4f);
				animation[JumpAnimation.name].speed = JumpanimSpeed;
				NotBeingCarried();
				TheCarryingPlayer.SendMessage("DropObject", gameObject);
				StartCoroutine(InAir ());
			}

			// Ground jump. This block changes only state and animation: it disables the wall-jump
			// area, cancels crouch and plays the normal or heavy jump clip. No velocity is set
			// here.
			if (ch.isGrounded && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Sliding && !WallJumpReady && chMotor.canControl)
			{
				WallJumpArea.SendMessage("Disable");
				Crouched = false;
				if (CarryingObject == 0)
				{
				animation.CrossFade(JumpAnimation.name, 0.4f);
				animation[JumpAnimation.name].speed = JumpanimSpeed;
				}
				else
				{
					animation.CrossFade(HeavyJumpAnim.name, 0.2f);
					animation[HeavyJumpAnim.name].speed = heavyjumpanimspeed;
				}
				StartCoroutine(InAir ());
			}

			// Wall jump: 20 up and 20 away from the facing side. The facing flip is delayed 0.1 s
			// by the Changedirection...Delayed coroutines, which also end WallJumping.
			if (!ch.isGrounded && !landing_lock && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Crouched && !Sliding && WallJumpReady && chMotor.canControl && CarryingObject == 0)
			{
				WallJumping = true;
				YouCanNOTWallJump();
				animation.CrossFade(WallJumpAnimation.name, 0.1f);
				animation[WallJumpAnimation.name].speed = WallJumpanimspeed;
				StartCoroutine(InAir2());
				if (Forwards && !Backwards && !won)
				{
					StartCoroutine(ChangedirectionbackwardsDelayed());
					myNewVelocity = new Vector3(-20,20, 0);
				}
				if (Backwards && !Forwards && !won)
				{
					StartCoroutine(ChangedirectionforwardsDelayed());
					myNewVelocity = new Vector3(20,20, 0);
				}
				chMotor.SetVelocity(myNewVelocity);
			}
			
			// The wall-jump area is disabled while Jump is held and re-activated once it is
			// released. Holding Jump without readiness also clears readiness 0.1 s later.
			if (Input.GetButton("Jump" + PlayerNum))
			{
				if (!WallJumpReady)
				StartCoroutine(YouCanNOTWallJumpDELAYED());
				WallJumpArea.SendMessage("Disable");
			}
			else
				WallJumpArea.SendMessage("Activate");

			// Running needs ground contact, a direction, an upright stance and empty hands. It
			// changes the speed limit to runSpeed.
			if (ch.isGrounded && !won && Input.GetButton("Run" + PlayerNum) && AxisValue != 0 && !UsingSkill && !Crouched && !Sliding && chMotor.canControl && !Dead && CarryingObject == 0)
			{
				newspeed = runSpeed;
				animation.CrossFade(RunAnimation.name, 0.6f);
				animation[RunAnimation.name].speed = RunanimSpeed;
			}
			
			if (Input.GetButton("Run" + PlayerNum))
				Running = true;
			else
				Running = false;
			
			// Slide: running and moving with the horizontal axis at +1 launches 30 sideways and 3
			// up. It sets both Crouched and Sliding, which shrink the collider to 1% of height
			// further down, and starts GetUpFromSlide.
			if (AxisValue !=0 && ch.isGrounded && AxisValue2 == 1 && !won && !UsingSkill && Running && !Sliding && chMotor.canControl && !Mega && !Mini && !Dead && CarryingObject == 0 && BeingCarried == 0 && !Crouched)
			{
				if (Forwards && !Backwards && !won) myNewVelocity = new Vector3(30, 3, 0);
				if (Backwards && !Forwards && !won) myNewVelocity = new Vector3(-30, 3, 0);
				chMotor.SetVelocity( myNewVelocity );
				animation.CrossFade(SlideAnimation.name, 0.1f);
				animation[SlideAnimation.name].speed = SlideanimSpeed;
				StartCoroutine(GetUpFromSlide());
				Crouched = true;
				Sliding = true;
			}

		// Horizontal axis +1 crouches and -1 stands up. CrouchCheck toggles, so the current state
		// picks which input applies.
		if (AxisValue2 != 0 && !Sliding && !Dead && CarryingObject == 0 && BeingCarried == 0)
		{
				if (Crouched && AxisValue2 == -1)
			CrouchCheck();
			
				else if (!Crouched && AxisValue2 == 1) 
			CrouchCheck();
		}
		
		// Jumping while on a roof lets go. ReadyToClimb stays false for 0.7 s so the roof cannot
		// re-grab at once.
		if (RoofClimbing && !ch.isGrounded && chMotor.canControl && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			ReadyToClimb = false;
			StartCoroutine(ClimbReadyUp());
			RoofClimbing = false;
			WallJumpArea.SendMessage("Activate");
		}
		
		// Hanging still under a roof sets a 1-unit upward velocity each frame.
		if (RoofClimbing && !ch.isGrounded && chMotor.canControl && AxisValue == 0 && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			myNewVelocity = new Vector3(0, 1, 0);
			animation.CrossFade(RoofClimbAnimation.name, 0.2f);
			animation[RoofClimbAnimation.name].speed = RoofClimbanimSpeed;
			chMotor.SetVelocity(myNewVelocity);
			WallJumpArea.SendMessage("Disable");
		}

		// Moving under a roof uses roofclimbSpeed or roofclimbSpeed2 horizontally, by facing, with
		// the same 1-unit upward velocity.
		if (RoofClimbing && !ch.isGrounded && chMotor.canControl && AxisValue !=0 && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
				if (Forwards && !Backwards && !won) myNewVelocity = new Vector3(roofclimbSpeed, 1, 0);
				if (Backwards && !Forwards && !won)myNewVelocity = new Vector3(roofclimbSpeed2, 1, 0);
				chMotor.SetVelocity(myNewVelocity);
				WallJumpArea.SendMessage("Disable");
			animation.CrossFade(RoofClimbMoveAnimation.name, 0.3f);
			animation[RoofClimbMoveAnimation.name].speed = RoofClimbMoveanimSpeed;
		}

		// Jumping off a wall launches 25 away from the facing side and 13 up, flips facing after
		// 0.1 s and blocks re-grabbing for 0.7 s.
		if (WallClimbing && !ch.isGrounded && chMotor.canControl && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			ReadyToClimb = false;
			StartCoroutine(ClimbReadyUp());
			StartCoroutine(InAir ());
			WallClimbing = false;
			WallJumpArea.SendMessage("Activate");
			animation.CrossFade(WallJumpAnimation.name, 0.1f);
			animation[WallJumpAnimation.name].speed = WallJumpanimspeed;
			if (Forwards && !Backwards && !won)
			{
				StartCoroutine(ChangedirectionbackwardsDelayed());
				myNewVelocity = new Vector3(-25,13, 0);
			}
			if (Backwards && !Forwards && !won)
			{
				StartCoroutine(ChangedirectionforwardsDelayed());
				myNewVelocity = new Vector3(25,13, 0);
			}
			chMotor.SetVelocity(myNewVelocity);
		}
		
		// Wall climbing: the horizontal axis at -1 climbs at wallclimbSpeed, +1 descends at
		// wallclimbSpeed2, and 0 holds with 5 toward the facing side and 0.4 up. Any other axis
		// value leaves velocity at zero.
		if (WallClimbing && !ch.isGrounded && chMotor.canControl && !won && !UsingSkill && !Mega && !Mini && !Swimming && !Dead)
		{
			WallClimbing = true;
			WallJumpReady = false;
			if (AxisValue2 == -1)
			{
				myNewVelocity = new Vector3(0, wallclimbSpeed, 0);
				animation.CrossFade(WallClimbMoveAnimation.name, 0.3f);
				animation[WallClimbMoveAnimation.name].speed = WallClimbMoveanimSpeed;
			}
			else if (AxisValue2 == 1)
			{
				myNewVelocity = new Vector3(0, wallclimbSpeed2, 0);
				animation.CrossFade(WallClimbMoveAnimation.name, 0.3f);
				animation[WallClimbMoveAnimation.name].speed = WallClimbMoveanimSpeed2;
			}
				
			else if (AxisValue2 == 0)
			{
				animation.CrossFade(WallClimbAnimation.name, 0.2f);
				animation[WallClimbAnimation.name].speed = WallClimbanimSpeed;
				if (Forwards && !Backwards) myNewVelocity = new Vector3(5, 0.4f, 0);
				if (Backwards && !Forwards) myNewVelocity = new Vector3(-5, 0.4f, 0);
			}
			chMotor.SetVelocity(myNewVelocity);
			WallJumpArea.SendMessage("Disable");
		}
		// Idle underwater. The applied velocity uses waterfallspeed from before this frame's
		// decrease. With the default rate of 4 per second, starting at 0, it reaches the -2 clamp
		// after 0.5 s.
		if (Swimming && !Surfaced && !ch.isGrounded && chMotor.canControl && AxisValue == 0 && !UsingSkill && !Mega && !Mini && !Dead)
		{
			myNewVelocity = new Vector3(watermovespeed, waterfallspeed, 0);
			if (!won)
			{
				animation.CrossFade(WaterAnimation.name, 0.2f);
				animation[WaterAnimation.name].speed = WateranimSpeed;
				waterfallspeed = waterfallspeed - (waterfallspeeddifference * Time.deltaTime);
			}
			chMotor.SetVelocity(myNewVelocity);
				WallJumpArea.SendMessage("Disable");
		}
		// Each Jump press underwater adds waterfallspeeddifferenceup at once, but the velocity set
		// here uses the value from before. From 0 with the defaults, the value becomes 6, is
		// clamped to 3 at the end of Update, and is applied next frame.
		if (Swimming && !Surfaced && chMotor.canControl && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
				myNewVelocity = new Vector3(watermovespeed, waterfallspeed, 0);
			waterfallspeed = waterfallspeed + waterfallspeeddifferenceup;
						animation.CrossFade(WaterAnimation2.name, 0.2f);
				animation[WaterAnimation2.name].speed = WateranimSpeed2;
				chMotor.SetVelocity(myNewVelocity);
		}
		// Moving underwater sinks at a fixed 4 per second and accelerates horizontally by
		// watermovespeeddifference per second. With the defaults, going from 0 to the +3 limit
		// takes 1 s.
		if (Swimming && chMotor.canControl && AxisValue != 0 && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			waterfallspeed = waterfallspeed - (4 * Time.deltaTime);
			if (AxisValue == 1 && !won)
				watermovespeed = watermovespeed + (watermovespeeddifference * Time.deltaTime);
			if (AxisValue == -1 && !won)
				watermovespeed = watermovespeed - (watermovespeeddifference * Time.deltaTime);
			if (!landing_lock)
			{
			animation.CrossFade(WaterAnimation2.name, 0.1f);
			animation[WaterAnimation2.name].speed = WateranimSpeed2;
			}
				myNewVelocity = new Vector3(watermovespeed, waterfallspeed, 0);
				chMotor.SetVelocity(myNewVelocity);
		}
		// Jumping at the surface leaves the water: 20 up, with water re-entry blocked for 0.7 s.
		if (Swimming && Surfaced && chMotor.canControl && Input.GetButtonDown("Jump" + PlayerNum) && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			ReadyToClimb = false;
			StartCoroutine(ClimbReadyUp());
			NotInWater();
			StartCoroutine(InAir ());
			myNewVelocity = new Vector3(0, 20, 0);
					animation.CrossFade(JumpAnimation.name, 0.4f);
			animation[JumpAnimation.name].speed = JumpanimSpeed;
			chMotor.SetVelocity (myNewVelocity);
		}

			if (AxisValue == 0 && Crouched && ch.isGrounded)
			{
			animation.CrossFade(CrouchAnimation.name, 0.3f);
			animation[CrouchAnimation.name].speed = CrouchanimSpeed;		
			}
			
			// The pick-up button does the first of these that applies: pick up a nearby light
			// item, drop the held one, or, without power gloves, lift an offered player. Nothing
			// happens while carrying, while a heavy item is offered, or during the 0.5 s
			// Pickuplock.
			if (Input.GetButtonDown("Pick Up or Drop item" + PlayerNum) && !Pickuplock && CarryingObject == 0 && !ItemPickupBIG) 
			{
			if (ItemPickup && !ItemEquipped)
			{
				ItemEquipped = true;
				Pickuplock = true;
				StartCoroutine(DisablePickuplock ());
				ItemEquip();
				Item.SendMessage("Equip");
			}
			else
			if (ItemEquipped)
			{
					ItemEquipped = false;
					StartCoroutine(DisablePickuplock ());
					ItemDrop();
					Item.SendMessage("UnEquip");
			}
			else
			if (!HasPowerGloves && PickupPlayer != null && PlayerPickup)
			StartCoroutine(PickupPlayerNow());
			}

			// The use button does the first of these that applies: lift a heavy object (gloves),
			// lift an offered player (gloves), or throw the held item and any carried heavy
			// object. Separately, a carried player is thrown unless a pickup is still locking.
			if (Input.GetButtonDown("Use Item" + PlayerNum))
			{
			if (ItemPickupBIG && HasPowerGloves && CarryingObject == 0)
				StartCoroutine(PickupHeavyObject ());
			else
			if (HasPowerGloves && PlayerPickup)
			StartCoroutine(PickupPlayerNow());
			else
			if (ItemEquipped)
			{
					Item.SendMessage("Throw");
					if (ItemBIG != null)
					{
						if (CarryingObject == 2)
						ItemBIG.SendMessage("Throw");
					}
			}

			if (!Pickuplock && CarryingObject == 1)
			StartCoroutine(ThrowPlayer());
			}

			if (Input.GetButtonDown("Use Item Alternative" + PlayerNum) && ItemEquipped)
			{
				Item.SendMessage("ThrowAlt");
				if (ItemBIG != null)
				{
					if (CarryingObject == 2)
					ItemBIG.SendMessage("ThrowAlt");
				}
			}

	}
		
		// Collider targets: sliding uses 1% of height and crouching 40%, both at crouch speed.
		// With a height of 2, a crouch aims for 0.8.
		if (Crouched && Sliding)
		{
			newCenter.y = 1;
			newHeight = 0.01f * height;
			newspeed = crchSpeed;
		}

		if (Crouched && !Sliding)
		{
			newCenter.y = 1;
			newHeight = 0.4f * height;
			newspeed = crchSpeed;
		}

		// Carrying a heavy object limits speed and broadcasts Disablejumping to the player
		// hierarchy every frame.
		if (CarryingObject == 2)
		{
			ItemPickupNOTReadyBIG();
			newspeed = CarryWalkSpeed;
			Thisplayer.BroadcastMessage("Disablejumping");
		}
	
		// A carried player moves a fraction of Time.deltaTime * 3 of the remaining distance each
		// frame, about 5% at 60 fps, so it trails the carry point smoothly.
		if (BeingCarried == 1)
		{
			transform.position = Vector3.Lerp(transform.position, Equippedposition.position, Time.deltaTime * 3);
		}

		// The wall-slide pose plays while ready to wall jump but not yet jumping.
		if (!WallJumping && WallJumpReady && !Dead)
		{
			animation.CrossFade(WallClimbAnimation.name, 0.1f);
			animation[WallClimbAnimation.name].speed = WallClimbanimSpeed;
		}


		// Leaving the ground cancels crouch, except during a slide.
		if (!ch.isGrounded && !Sliding)
		{
			Crouched = false;
		}

		// Yaw is set from the facing flags every frame. After winning, the Turn3 pose is left
		// alone.
		if (Forwards && !Backwards && !won)
		{
			Turn1 ();
		}

		if (!Forwards && Backwards && !won)
		{
			Turn2 ();
		}

		if (watermovespeed > watermovespeedmax)
		watermovespeed = watermovespeedmax;
		if (watermovespeed < watermovespeedmin)
		watermovespeed = watermovespeedmin;
		if (waterfallspeed > waterfallspeedmax)
		waterfallspeed = waterfallspeedmax;
		if (waterfallspeed < waterfallspeedmin)
		waterfallspeed = waterfallspeedmin;
		
		// Breath drains only while swimming without the mud fish. Out of water and outside air
		// zones, swim speeds and breath are reset.
		if (Swimming && !HasAMudFish)
				airpoints = airpoints - (2.5f * Time.deltaTime);
		if (!Swimming && !AirZone)
		{
			waterfallspeed = 0;
			watermovespeed = 0;
			airpoints = 100;
		
		}
		if (airpoints < 0)
		{
			airpoints = 0;
			gameObject.SendMessage("Kill");
		}
		if (airpoints > 100)
		airpoints = 100;
		
		// In an air zone the player floats with the climbing InAirZoneSpeed and drifts sideways at
		// watermovespeed, steered at 10 per second by the vertical axis.
		if (AirZone)
		{
			animation.CrossFade(InAirAnimation.name, 0.8f);
			animation[InAirAnimation.name].speed = InAiranimSpeed;
			myNewVelocity = new Vector3(watermovespeed, InAirZoneSpeed, 0);
			chMotor.SetVelocity(myNewVelocity);
			InAirZoneSpeed = InAirZoneSpeed + (35 * Time.deltaTime);
		}
		else InAirZoneSpeed = InAirZoneSpeed - (35 * Time.deltaTime);
		if (AirZone && chMotor.canControl && AxisValue != 0 && !won && !UsingSkill && !Mega && !Mini && !Dead)
		{
			if (AxisValue == 1 && !won)
				watermovespeed = watermovespeed + (10 * Time.deltaTime);
			if (AxisValue == -1 && !won)
				watermovespeed = watermovespeed - (10 * Time.deltaTime);
		}
		
		if (InAirZoneSpeed > InAirZoneSpeedMAX)
		InAirZoneSpeed = InAirZoneSpeedMAX;
		if (InAirZoneSpeed < InAirZoneSpeedMIN)
		InAirZoneSpeed = InAirZoneSpeedMIN;

		// Repeated every frame while dead, so other code cannot give control back before Revived.
		if (Dead)
		{
			chMotor.canControl = false;
			gameObject.tag = "DeadPlayer";
			Crouched = false;
			animation.CrossFade(DeathAnim.name, 0.5f);
			animation[DeathAnim.name].speed = DeathanimSpeed;
			ConfusedFace();
		}

if (won && !won2)
{
	chMotor.canControl = false;
	Crouched = false;
	animation.CrossFade(WinAnimation.name, 0.5f);
	animation[WinAnimation.name].speed = WinanimSpeed;
}
if (won2)
{
	chMotor.canControl = false;
	Crouched = false;
	animation.CrossFade(WinAnimation2.name, 0.5f);
	animation[WinAnimation2.name].speed = WinanimSpeed2;
}


		// Applies the chosen speed limit in both directions.
		chMotor.movement.maxForwardSpeed = newspeed;
		chMotor.movement.maxBackwardsSpeed = newspeed;

		// Eases the collider toward the target height at 8 * deltaTime per frame, about 13% at 60
		// fps. It shifts the transform by half the height change; shrinking from 2 to 1.9 lowers
		// it by 0.05.
		float lastHeight = ch.height;
		ch.height = Mathf.Lerp(ch.height, newHeight, 8 * Time.deltaTime);
		float yAdjust = tr.position.y + ((ch.height - lastHeight) / 2);
		tr.position = tr.position = new Vector3(tr.position.x, yAdjust, tr.position.z);

		if (PlayerCount != 1)
		Turnoffcam();
		
	}
	
	/// <summary>
	/// Draws this player's HUD at a fixed pixel slot chosen by PlayerNum (x from 10, 410, 980 or
	/// 1380), while sizes follow screen size. The results panel is drawn afterwards, even with the
	/// HUD disabled.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.depth = drawDepth;
		GUIStyle style = new GUIStyle("label");
		style.fontSize 	= 30;
		style.normal.textColor = Color.black;
		style.font = TheFont;
		useGUILayout = false;
		
		if (!GUIDisabled)
		{
		if (PlayerNum == 1)
		{
			GUI.DrawTexture(new Rect(10, 740, Screen.width/6, Screen.height/2.8f),PlayerBox);
			GUI.DrawTexture(new Rect(60, 880, (Screen.width/15), (Screen.height/8)), CharacterIcon);
			GUI.Label(new Rect(60, 850, Screen.width/6, (Screen.height/10)), "Score: " + Counter, style);
			GUI.DrawTexture(new Rect(200, 860, (Screen.width/24), (Screen.height/12)), HelperBox);
			// The breath bar is a vertical scrollbar over the range 100 to 0 whose thumb size is
			// airpoints, so it shrinks as air runs out.
			if (Swimming)
			{
				GUI.backgroundColor = Color.cyan;
				GUI.VerticalScrollbar(new Rect(280, 800, 100, 200), 0, airpoints, 100F, 0);
			}
			// Helper icons are drawn on top of the empty helper frame at the same rectangle.
			if (HasAMudFish)
				GUI.DrawTexture(new Rect(200, 860, (Screen.width/24), (Screen.height/12)), HelperMudFish);
			if (HasAParrot)
				GUI.DrawTexture(new Rect(200, 860, (Screen.width/24), (Screen.height/12)), HelperParrot);
			if (HasAMonkey)
				GUI.DrawTexture(new Rect(200, 860, (Screen.width/24), (Screen.height/12)), HelperMonkey);
		} 
		
		if (PlayerNum == 2)
		{
			GUI.DrawTexture(new Rect(410, 740, Screen.width/6, Screen.height/2.8f),PlayerBox);
			GUI.DrawTexture(new Rect(460, 880, (Screen.width/15), (Screen.height/8)), CharacterIcon);
			GUI.Label(new Rect(460, 850, Screen.width/6, (Screen.height/10)), "Score: " + Counter, style);
			GUI.DrawTexture(new Rect(600, 860, (Screen.width/24), (Screen.height/12)), HelperBox);
			if (Swimming)
			{
				GUI.backgroundColor = Color.cyan;
				GUI.VerticalScrollbar(new Rect(680, 800, 100, 200), 0, airpoints, 100F, 0);
			}
			if (HasAMudFish)
				GUI.DrawTexture(new Rect(600, 860, (Screen.width/24), (Screen.height/12)), HelperMudFish);
			if (HasAParrot)
				GUI.DrawTexture(new Rect(600, 860, (Screen.width/24), (Screen.height/12)), HelperParrot);
			if (HasAMonkey)
				GUI.DrawTexture(new Rect(600, 860, (Screen.width/24), (Screen.height/12)), HelperMonkey);
		} 
		
		if (PlayerNum == 3)
		{
			GUI.DrawTexture(new Rect(980, 740, Screen.width/6, Screen.height/2.8f),PlayerBox);
			GUI.DrawTexture(new Rect(1030, 880, (Screen.width/15), (Screen.height/8)), CharacterIcon);
			GUI.Label(new Rect(1060, 850, Screen.width/6, (Screen.height/10)), "Score: " + Counter, style);
			GUI.DrawTexture(new Rect(1170, 860, (Screen.width/24), (Screen.height/12)), HelperBox);
			if (Swimming)
			{
				GUI.backgroundColor = Color.cyan;
				GUI.VerticalScrollbar(new Rect(1280, 800, 100, 200), 0, airpoints, 100F, 0);
			}
			if (HasAMudFish)
				GUI.DrawTexture(new Rect(1170, 860, (Screen.width/24), (Screen.height/12)), HelperMudFish);
			if (HasAParrot)
				GUI.DrawTexture(new Rect(1170, 860, (Screen.width/24), (Screen.height/12)), HelperParrot);
			if (HasAMonkey)
				GUI.DrawTexture(new Rect(1170, 860, (Screen.width/24), (Screen.height/12)), HelperMonkey);
		}
		
		if (PlayerNum == 4)
		{
			GUI.DrawTexture(new Rect(1380, 740, Screen.width/6, Screen.height/2.8f),PlayerBox);
			GUI.DrawTexture(new Rect(1430, 880, (Screen.width/15), (Screen.height/8)), CharacterIcon);
			GUI.Label(new Rect(1460, 850, Screen.width/6, (Screen.height/10)), "Score: " + Counter, style);
			GUI.DrawTexture(new Rect(1570, 860, (Screen.width/24), (Screen.height/12)), HelperBox);
			if (Swimming)
			{
				GUI.backgroundColor = Color.cyan;
				GUI.VerticalScrollbar(new Rect(1680, 800, 100, 200), 0, airpoints, 100F, 0);
			}
			if (HasAMudFish)
				GUI.DrawTexture(new Rect(1570, 860, (Screen.width/24), (Screen.height/12)), HelperMudFish);
			if (HasAParrot)
				GUI.DrawTexture(new Rect(1570, 860, (Screen.width/24), (Screen.height/12)), HelperParrot);
			if (HasAMonkey)
				GUI.DrawTexture(new Rect(1570, 860, (Screen.width/24), (Screen.height/12)), HelperMonkey);
		}
	}//End of GUIDisabled check
		
		if (ShowingResults)
	{
		// GUI.color alpha follows transparency, which is kept in [0, 1] by the clamp below.
		float alphaValue = transparency; 
		Color resultsColour = GUI.color;
		resultsColour.a = alphaValue;
		GUI.color = resultsColour;
		fadeDir = 1; 
		transparency += fadeDir * 1 * Time.deltaTime;			
		transparency = Mathf.Clamp01(transparency);
		
		// The results area is split into PlayerCount columns, and PlayerNum picks which column
		// this player fills.
		if (PlayerCount == 1)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width/1,Screen.height/1),ResultBox);
			GUI.DrawTexture(new Rect(900, 250, (Screen.width/9), (Screen.height/4)), CharacterIcon);
		}
		
		
		if (PlayerCount == 2)
		{
			if (PlayerNum == 1)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width/2,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(350, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			} 
			if (PlayerNum == 2)
			{
				GUI.DrawTexture(new Rect(960,0,Screen.width/2,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(1350, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
		}
		
		if (PlayerCount == 3)
		{
			if (PlayerNum == 1)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width/3,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(200, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			} 
			
			if (PlayerNum == 2)
			{
				GUI.DrawTexture(new Rect(630,0,Screen.width/3,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(900, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
			if (PlayerNum == 3)
			{
				GUI.DrawTexture(new Rect(1270,0,Screen.width/3,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(1500, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
		}
		
		if (PlayerCount == 4)
		{
			if (PlayerNum == 1)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width/4,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(150, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
			if (PlayerNum == 2)
			{
				GUI.DrawTexture(new Rect(480,0,Screen.width/4,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(650, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
			if (PlayerNum == 3)
			{
				GUI.DrawTexture(new Rect(960,0,Screen.width/4,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(1150, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
			if (PlayerNum == 4)
			{
				GUI.DrawTexture(new Rect(1440,0,Screen.width/4,Screen.height/1),ResultBox);
				GUI.DrawTexture(new Rect(1650, 200, (Screen.width/12), (Screen.height/6)), CharacterIcon);
			}
		}//End of Player Count check
	} 
}


	/// <summary>
	/// Sent when something is overhead: a grounded, living player is forced into a crouch.
	/// </summary>
	public virtual void IsHittingRoof() 
{
		if (!Crouched && ch.isGrounded && !Dead)
		{
			Crouched = true;
		}
}
	
	public virtual void IsNotHittingRoof() 
	{
		if (Crouched && ch.isGrounded && !Dead)
		{
			
		}
	}



	/// <summary>
	/// The view messages only set PlayerCount: 1 for full screen, 2 for halves, 3 or 4 for the
	/// other splits. Update and OnGUI use it for camera and results layout.
	/// </summary>
	public virtual void FullView()
	{
		PlayerCount = 1;
	}
	
	public virtual void HalfView()
	{
		PlayerCount = 2;
	}

	public virtual void HalfView2()
	{
		PlayerCount = 2;
	}
	
	public virtual void FourthView()
	{
		PlayerCount = 4;
	}
	
	public virtual void FourthView2()
	{
		PlayerCount = 4;
	}
	
	public virtual void FourthView3()
	{
		PlayerCount = 4;
	}

	public virtual void FourthView4()
	{
		PlayerCount = 4;
	}

	public virtual void HalfView3()
	{
		PlayerCount = 3;
	}

	public virtual void FourthView33()
	{
		PlayerCount = 3;
	}

	public virtual void FourthView44()
	{
		PlayerCount = 3;
	}

	/// <summary>
	/// Network-callable slot assignment. PlayerNum changes every input name and HUD slot from the
	/// next frame on.
	/// </summary>
	[RPC]
	public virtual void Player1()
	{
		PlayerNum = 1;
	}
	
	[RPC]
	public virtual void Player2()
	{
		PlayerNum = 2;
	}
	
	[RPC]
	public virtual void Player3()
	{
		PlayerNum = 3;
	}
	
	[RPC]
	public virtual void Player4()
	{
		PlayerNum = 4;
	}
}
