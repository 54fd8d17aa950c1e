/*
 * Builds small level scenes from the game's mechanic components and checks what each one does.
 * Props are parked at Away, then moved into trigger boxes with MoveTo, and simulated time is
 * advanced with Frames, Run or Engine.RunUntil before checking animations, audio, colliders,
 * clones and transforms. Every object the mechanics send messages to carries a Heard log, so tests
 * can check both how many messages arrived and in what order. Helpers add the parts a mechanic
 * needs, such as an AudioSource, a ParticleEmitter or a trigger box, before adding the mechanic.
 * Chase wires the fields that the three chase types share.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MechanicsJobsTests : SceneTest
	{
		/// <summary>The receivers a scene's player (or player spawn) holds for the messages the
		/// level mechanics send; each records what it heard.</summary>
		public class Heard : MonoBehaviour
		{
			/// <summary>
			/// Names are appended in arrival order, so tests either compare the whole list with an
			/// expected sequence or read its last entry for the most recent message.
			/// </summary>
			public readonly List<string> Got = new List<string>();
			/// <summary>
			/// Filters the whole log on every call; after five frames in the wind area,
			/// Count("InAirZone") is 5.
			/// </summary>
			public int Count(string name) { return Got.FindAll(g => g == name).Count; }
			/// <summary>
			/// Each receiver only logs its own name, so a component reaching one of these by name
			/// shows up in Got; a message with no matching method here leaves no entry.
			/// </summary>
			public void ApplyDamage() { Got.Add("ApplyDamage"); }
			public void softBounce() { Got.Add("softBounce"); }
			public void softSuperBounce() { Got.Add("softSuperBounce"); }
			public void InAirZone() { Got.Add("InAirZone"); }
			public void NotInAirZone() { Got.Add("NotInAirZone"); }
			public void Disableallmovement() { Got.Add("Disableallmovement"); }
			public void Enableallmovement() { Got.Add("Enableallmovement"); }
			public void Turnoncam() { Got.Add("Turnoncam"); }
			public void Turnoffcam() { Got.Add("Turnoffcam"); }
			public void StopMusic() { Got.Add("StopMusic"); }
			public void StartMusic() { Got.Add("StartMusic"); }
		}

		/// <summary>
		/// Parking point 100 units below the origin, clear of every trigger in these scenes.
		/// Objects start here and return here, so their enter and exit events happen only when a
		/// test moves them. Offsets along x keep parked props apart from one another.
		/// </summary>
		static readonly Vector3 Away = new Vector3(0, -100, 0);

		/// <summary>
		/// Tags the object Player and gives it a CharacterController, which the go-through check
		/// moves directly. Returns the Heard log rather than the GameObject, so callers reach the
		/// object through player.transform or player.gameObject.
		/// </summary>
		static Heard Player(Vector3 at)
		{
			GameObject p = Obj("Player", at, tag: "Player");
			p.AddComponent<CharacterController>();
			return p.AddComponent<Heard>();
		}

		/// <summary>
		/// The true argument makes the box a trigger; the three-argument Box calls elsewhere in
		/// this file make solid blocks. A size of 2 gives a cube reaching one unit each way from
		/// at.
		/// </summary>
		static GameObject Trigger(string name, Vector3 at, float size = 2f)
		{
			return Box(name, at, Vector3.one * size, true);
		}

		/// <summary>The player's attack area, tagged PlayerAttack, waiting out of the way.</summary>
		static GameObject Attack(float x)
		{
			// Size 1 keeps the attack small. The x offset keeps it apart from other parked props,
			// such as the hammer head at x 20 and the fireball at x 10 + 10.
			GameObject a = Trigger("Attack", Away + Vector3.right * x, 1);
			a.tag = "PlayerAttack";
			return a;
		}

		/// <summary>
		/// Creates a bare object and adds T to it, with set, when given, adjusting its fields; a
		/// null set leaves the defaults.
		/// </summary>
		static T With<T>(string name, Vector3 at, System.Action<T> set = null) where T : MonoBehaviour
		{
			return Add(Obj(name, at), set);
		}

		/// <summary>
		/// PlaySound needs an AudioSource on its own object, so one is added first; tests later
		/// read audio.Played to see which clips were played.
		/// </summary>
		static PlaySound Sound(string name, Vector3 at, System.Action<PlaySound> set = null)
		{
			GameObject go = Obj(name, at);
			go.AddComponent<AudioSource>();
			return Add(go, set);
		}

		/// <summary>
		/// Teleports the component's object, then runs frames so the physics step can report enter
		/// or exit. Leaving usually takes 2 frames, so the exit is seen before the next entry.
		/// </summary>
		static void MoveTo(Component c, Vector3 at, int frames = 1)
		{
			c.transform.position = at;
			Frames(frames);
		}

		static float Signed(float angle)
		{
			// Maps a 0..360 Euler reading into -180..180 so a negative tilt can be compared
			// directly: 350 becomes -10, 10 stays 10, and 180 stays 180.
			return angle > 180 ? angle - 360 : angle;
		}

		static int Clones(string name)
		{
			// Counts live objects whose name has the instance suffix "(Clone)", so
			// Clones("Effect") counts spawned copies of Effect and not the source object.
			return Engine.Objects().FindAll(o => o.name == name + "(Clone)").Count;
		}

		/// <summary>
		/// One setup per switch type at separate positions, then a single walk through them in
		/// order. Later checks depend on how much time earlier steps used up: the fan's 1 s off, 1
		/// s on cycle is read at about 0, 1.7 and 2.5 seconds.
		/// </summary>
		[Fact]
		public void Job24_SwitchesAndTriggersSendTheirMessagesOnTheirEvents()
		{
			Heard player = Player(Away);
			// TriggerFunction: a player standing in the zone rings the bell once, TriggerDelay2 later.
			PlaySound bell = Sound("Bell", new Vector3(0, 50, 0));
			// With TriggerDelay2 at 0.5 s the bell is still silent after Run(0.3); after a further
			// 0.4 s (0.7 s in all) it has played exactly one clip, named Sound.
			Add<TriggerFunction>(Trigger("Zone", Vector3.zero), t => { t.TheFunction = bell.transform; t.FunctionName = "Play"; t.TriggerDelay2 = 0.5f; });
			// PlaySound on a trigger of its own: plays TriggerDelay after a player enters, once.
			PlaySound chime = Sound("Chime", new Vector3(10, 0, 0), s => s.TriggerDelay = 0.2f);
			// The chime listens on its own trigger collider, so the player is moved onto the
			// chime's position rather than into a separate zone.
			chime.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			// SendMessageOnObjectEnter: a player passing the sensor opens the door.
			PlayAnimation door = With<PlayAnimation>("Door", new Vector3(0, 60, 0));
			// SendToOther sends Play to the door's PlayAnimation instead of the sensor's own
			// object; no delay is set, so a single frame of overlap starts the clip.
			Add<SendMessageOnObjectEnter>(Trigger("Sensor", new Vector3(20, 0, 0)), s => { s.TagToLookFor = "Player"; s.TheFunction = "Play"; s.SendToOther = true; s.Other = door.transform; });
			// GroundTrigger: an untagged object landing on the plate strikes the gong.
			PlaySound gong = Sound("Gong", new Vector3(0, 70, 0));
			// The plate is a 4-unit trigger, wide enough to catch both the player and the crate
			// dropped onto its centre.
			Add<GroundTrigger>(Trigger("Plate", new Vector3(30, 0, 0), 4), g => { g.TheFunction = gong.transform; g.FunctionName = "Play"; g.TriggerDelay = 0.2f; });
			// Button hit by the player's attack shuts the gate (Triggercontrol) and opens it again later.
			GameObject gate = Box("Gate", new Vector3(0, 80, 0), Vector3.one);
			Add<Triggercontrol>(gate);
			// Disable switches off both the gate's and the button's colliders at the hit. After
			// RevertTimer (2 s), Activate restores them and the press clip is set to run backwards
			// at speed -1.
			Button button = Add<Button>(Box("Button", new Vector3(40, 0, 0), Vector3.one), b => { b.FunctionObject = gate.transform; b.FunctionName = "Disable"; b.ReverseFunctionLater = true; b.RevertTimer = 2; b.FunctionNameReverted = "Activate"; });
			GameObject attack = Attack(10);
			// HammerButton struck by a HammerHead turns the gate into a trigger.
			GameObject hb = Box("HammerButton", new Vector3(50, 0, 0), Vector3.one);
			hb.tag = "HammerButton";
			// The HammerButton's object is tagged HammerButton before the head touches it; the
			// test expects the hit to make the gate's collider a trigger and to switch off the
			// button's own collider.
			HammerButton hammerButton = Add<HammerButton>(hb, h => { h.FunctionObject = gate.transform; h.FunctionName = "TurnIntoTrigger"; });
			HammerHead head = Add<HammerHead>(Trigger("Head", Away + Vector3.right * 20, 1));
			// Triggercontrol switching a fan's collider off and on; PlayAnimation playing at start and deleting itself.
			GameObject fan = Box("Fan", new Vector3(0, 90, 0), Vector3.one);
			// OnAndOff with OffTime and OnTime of 1 starts in the off state: the collider is off
			// on the first frame, on when the bell checks finish (about 1.7 s) and off again after
			// the chime checks (about 2.5 s).
			Add<Triggercontrol>(fan, t => { t.OnAndOff = true; t.OffTime = 1; t.OnTime = 1; });
			// After its 0.5 s Delay, Show is playing by 0.7 s. With DeleteAfterPlay and EndTimer 1
			// it is gone by about 1.7 s; Assert.False(show) relies on a destroyed
			// UnityEngine.Object comparing as false.
			PlayAnimation show = With<PlayAnimation>("Show", new Vector3(0, 100, 0), p => { p.PlayAtStart = true; p.Delay = 0.5f; p.DeleteAfterPlay = true; p.EndTimer = 1; });
			// One frame lets the components start, so initial states, such as the fan's collider
			// being off, can be checked before anything moves.
			Frames();
			Assert.False(fan.collider.enabled);

			MoveTo(player, Vector3.zero);
			Run(0.3f);
			Assert.Empty(bell.audio.Played);
			Run(0.4f);
			Assert.Equal("Sound", Assert.Single(bell.audio.Played).name);
			Assert.True(show.animation.IsPlaying("Animationthing"));
			// Two frames away and one back re-enter the zone. The bell still has a single play, so
			// a TriggerFunction without ReUseable fires once.
			MoveTo(player, Away, 2);
			MoveTo(player, Vector3.zero);
			Run(1);
			Assert.Single(bell.audio.Played);
			Assert.False(show);
			Assert.True(fan.collider.enabled);

			MoveTo(player, chime.transform.position);
			// Chime's TriggerDelay is 0.2 s: nothing after 0.1 s, and the re-entry that follows
			// adds no second play, so only one clip is heard.
			Run(0.1f);
			Assert.Empty(chime.audio.Played);
			Run(0.2f);
			MoveTo(player, Away, 2);
			MoveTo(player, chime.transform.position);
			Run(0.5f);
			Assert.Single(chime.audio.Played);
			Assert.False(fan.collider.enabled);

			Assert.False(door.animation.isPlaying);
			MoveTo(player, new Vector3(20, 0, 0));
			Assert.True(door.animation.IsPlaying("Animationthing"));

			// The player on the plate does nothing; a falling crate does, once.
			MoveTo(player, new Vector3(30, 0, 0), 20);
			Assert.Empty(gong.audio.Played);
			GameObject crate = Box("Crate", new Vector3(30, 4, 0), Vector3.one);
			crate.AddComponent<Rigidbody>();
			Run(2);
			Assert.Single(gong.audio.Played);

			// The press also spawns exactly one Effect clone. Moving the attack away for 2 frames
			// and running 2 s reaches RevertTimer and undoes the press.
			MoveTo(attack.transform, button.transform.position);
			Assert.True(button.PressedDown && button.animation.IsPlaying("HammeredAnim"));
			Assert.False(gate.collider.enabled || button.collider.enabled);
			Assert.Equal(1, Clones("Effect"));
			MoveTo(attack.transform, Away, 2);
			Run(2);
			Assert.False(button.PressedDown);
			Assert.True(gate.collider.enabled && button.collider.enabled);
			Assert.Equal(-1, button.animation["HammeredAnim"].speed);

			// Five frames let the parked hammer head register its overlap with the button before
			// the result is checked.
			MoveTo(head, hb.transform.position, 5);
			Assert.True(hammerButton.PressedDown && hammerButton.animation.IsPlaying("HammeredAnim"));
			Assert.True(gate.collider.isTrigger);
			Assert.False(hb.collider.enabled);
		}

		/// <summary>
		/// Breaks, falls, tilts, a raised lift and a go-through platform, all placed apart along x
		/// and visited in order by the same player.
		/// </summary>
		[Fact]
		public void Job25_PlatformsBreakTiltRaiseAndLetPlayersThrough()
		{
			Heard player = Player(Away);
			// A TriggerFunction on the platform names PlatformBreak; the platform's Destroyable takes "Destroy".
			GameObject breakable = Box("Breakable", Vector3.zero, new Vector3(4, 1, 4));
			BreakablePlatform bp = Add<BreakablePlatform>(breakable);
			Add<Destroyable>(breakable);
			// The trigger sits 1.5 above the 1-unit-thick platform, where a standing player's body
			// overlaps it, and names PlatformBreak on the platform object.
			Add<TriggerFunction>(Trigger("OnBreakable", new Vector3(0, 1.5f, 0)), t => { t.TheFunction = breakable.transform; t.FunctionName = "PlatformBreak"; });
			// The falling kind drops once kinematic is off.
			GameObject falling = Box("Falling", new Vector3(10, 0, 0), new Vector3(4, 1, 4));
			// Kinematic at first, so it stays put until PlatformFall. It is then expected below y
			// -1 within 2 s and destroyed 6.5 s later.
			falling.AddComponent<Rigidbody>().isKinematic = true;
			Add<BreakablePlatform>(falling);
			Add<TriggerFunction>(Trigger("OnFalling", new Vector3(10, 1.5f, 0)), t => { t.TheFunction = falling.transform; t.FunctionName = "PlatformFall"; });
			// A see-saw tilted by standing on its left or right trigger.
			TiltablePlatform tilt = With<TiltablePlatform>("Tilt", new Vector3(20, 0, 0), t => { t.RotateSpeed = 40; t.RotateLimitMax = 10; t.RotateLimitMin = -10; });
			Add<TiltablePlatformTrigger>(Trigger("TiltLeft", new Vector3(18, 1.5f, 0)), t => { t.L = true; t.Platform = tilt.transform; });
			Add<TiltablePlatformTrigger>(Trigger("TiltRight", new Vector3(22, 1.5f, 0)), t => { t.R = true; t.Platform = tilt.transform; });
			// A lift raised by hitting its button, lowered when the button springs back.
			Transform up = Obj("Up", new Vector3(30, 4, 0)).transform, down = Obj("Down", new Vector3(30, 0, 0)).transform;
			// The lift travels from Down at y 0 to Up at y 4. With Movesteady it is about halfway
			// (1.9 to 2.1) after 1 s and at the top by 2.5 s. RevertTimer 3 then calls GetDown,
			// and it is back at the bottom by 5 s.
			RaisablePlatform lift = With<RaisablePlatform>("Lift", down.position, r => { r.UpPos = up; r.DownPos = down; r.Movesteady = true; });
			Add<Button>(Box("LiftButton", new Vector3(34, 0, 0), Vector3.one), b => { b.FunctionObject = lift.transform; b.FunctionName = "GetUp"; b.ReverseFunctionLater = true; b.RevertTimer = 3; b.FunctionNameReverted = "GetDown"; });
			GameObject attack = Attack(10);
			// A platform with a go-through trigger around it.
			GameObject thin = Box("Thin", new Vector3(40, 5, 0), new Vector3(4, 0.5f, 4));
			// The 4-unit trigger centred at y 5 spans 3 to 7 and encloses the 0.5-thick platform,
			// whose top face is at 5.25. It is parented to the platform after it is created.
			Add<GoThroughPlatformTrigger>(Trigger("GoThrough", new Vector3(40, 5, 0), 4)).transform.parent = thin.transform;
			Frames();

			// Three frames on the platform start BreakAnimation. After a further 1.1 s the
			// platform is destroyed and one PSDestroy clone exists.
			MoveTo(player, new Vector3(0, 1.5f, 0), 3);
			Assert.True(bp.animation.IsPlaying("BreakAnimation"));
			Run(1.1f);
			Assert.False(breakable);
			Assert.Equal(1, Clones("PSDestroy"));

			// Leaving after 3 frames still leaves the fall going: the platform drops once it is no
			// longer kinematic.
			MoveTo(player, new Vector3(10, 1.5f, 0), 3);
			MoveTo(player, Away);
			Assert.True(falling.animation.IsPlaying("BreakAnimation"));
			Run(2);
			Assert.True(falling.transform.position.y < -1);
			Run(6.5f);
			Assert.False(falling);

			MoveTo(player, new Vector3(18, 1.5f, 0), 25);
			Assert.Equal(10, tilt.transform.eulerAngles.z, 3);
			// Twenty-five frames off both triggers bring the tilt back to 0 within a degree before
			// the right side is tried.
			MoveTo(player, Away, 25);
			Assert.Equal(0, Signed(tilt.transform.eulerAngles.z), 0);
			MoveTo(player, new Vector3(22, 1.5f, 0), 25);
			Assert.Equal(-10, Signed(tilt.transform.eulerAngles.z), 3);

			// One frame of attack on the lift button is enough; the timings below count from this
			// press.
			MoveTo(attack.transform, new Vector3(34, 0, 0));
			MoveTo(attack.transform, Away);
			Run(1);
			Assert.InRange(lift.transform.position.y, 1.9f, 2.1f);
			Run(1.5f);
			Assert.Equal(up.position, lift.transform.position);
			Run(2.5f);
			Assert.Equal(down.position, lift.transform.position);

			// Inside the trigger the player falls through the platform; above it, lands on it.
			CharacterController cc = player.GetComponent<CharacterController>();
			MoveTo(player, new Vector3(40, 6.5f, 0));
			cc.Move(Vector3.down);
			Assert.False(cc.isGrounded);
			MoveTo(player, new Vector3(40, 9.5f, 0));
			cc.Move(Vector3.down * 3.5f);
			Assert.True(cc.isGrounded);
			Assert.Equal(6.25f, player.transform.position.y, 3);
		}

		/// <summary>
		/// Every mover is created up front and then the scene runs for 2 s in total. Rotations and
		/// the lift's height are checked after that; followers, parenting and bouncing are checked
		/// after the player moves.
		/// </summary>
		[Fact]
		public void Job25_MoversMoveAndHoldWhatTheirCodeSays()
		{
			Heard player = Player(Away);
			// UpandDown: a kinematic lift rising turnSpeed seconds, then sinking.
			GameObject bob = Obj("Bob", Vector3.zero);
			bob.AddComponent<Rigidbody>().isKinematic = true;
			// Rising with turnSpeed 2 puts the lift at y 2 after 2 s; one second later it has sunk
			// to y 1.
			Add<UpandDown>(bob, u => { u.movingup = true; u.turnSpeed = 2; });
			// Rotate: a wheel spinning on -z, a rigidbody drum turning on MoveRotation.
			Rotate wheel = With<Rotate>("Wheel", new Vector3(10, 0, 0), r => { r.SpinToRight = true; r.SpinSpeed = 45; });
			GameObject drum = Obj("Drum", new Vector3(10, 10, 0));
			drum.AddComponent<Rigidbody>().isKinematic = true;
			// With RigidBody set, the drum turns through MoveRotation at eulerAngleVelocityL, 45
			// degrees per second on y, reaching 90 after 2 s.
			Add<Rotate>(drum, r => { r.RigidBody = true; r.SpinToLeft = true; r.eulerAngleVelocityL = new Vector3(0, 45, 0); });
			// rotater: on its own about the up axis, or by the Horizontal axis.
			rotater spinner = With<rotater>("Spinner", new Vector3(20, 0, 0), r => { r.xSpeed = 45; r.ySpeed = 0; r.zSpeed = 0; });
			// Manual mode turns only while the Horizontal axis is held: 1 for 1 s gives 45, and 0
			// for the next second leaves it there.
			rotater knob = With<rotater>("Knob", new Vector3(20, 10, 0), r => { r.manual = true; r.xSpeed = 45; });
			// KeepParent holds a lamp on the spinner; KeepRotation keeps it from yawing on it.
			GameObject lamp = Obj("Lamp", new Vector3(20, 2, 0));
			// The lamp starts at a yaw of 30 so KeepRotation's effect shows: once parented to the
			// spinner, its local y angle is 0.
			lamp.transform.eulerAngles = new Vector3(0, 30, 0);
			Add<KeepParent>(lamp, k => k.Parent = spinner.transform);
			Add<KeepRotation>(lamp);
			// StayAtObject and FollowObject keep to the player; one with no target stays put.
			StayAtObject halo = With<StayAtObject>("Halo", new Vector3(30, 0, 0), h => h.Objectthing = player.transform);
			// Stray has no Objectthing, so it is expected to stay at (31, 0, 0) while Halo and
			// Shadow follow the player.
			StayAtObject stray = With<StayAtObject>("Stray", new Vector3(31, 0, 0));
			// Shadow sits at the player's position with Offsety -1: the player at (44, 0, 0) puts
			// it at (44, -1, 0).
			FollowObject shadow = With<FollowObject>("Shadow", new Vector3(32, 0, 0), f => { f.Pos = player.transform; f.Offsety = -1; });
			// ParentObject: cargo put on the lift by one sensor and taken off by another.
			ParentObject cargo = With<ParentObject>("Cargo", new Vector3(0, 5, 0), c => c.TheParent = bob.transform);
			Add<SendMessageOnObjectEnter>(Trigger("GetOn", new Vector3(40, 0, 0)), m => { m.TagToLookFor = "Player"; m.TheFunction = "Parent"; m.SendToOther = true; m.Other = cargo.transform; });
			Add<SendMessageOnObjectEnter>(Trigger("GetOff", new Vector3(44, 0, 0)), m => { m.TagToLookFor = "Player"; m.TheFunction = "UnParent"; m.SendToOther = true; m.Other = cargo.transform; });
			// RigidBodyControl: a crate dropped into a WaterArea floats at the surface.
			GameObject crate = Box("Crate", new Vector3(50, 5, 0), Vector3.one);
			crate.AddComponent<Rigidbody>().mass = 2;
			// FloatValue 1 on a 2-mass crate; floater.Mass is expected to report the rigidbody's
			// 2, and the crate to float between y 2 and 3 over the 4-unit water trigger.
			RigidBodyControl floater = Add<RigidBodyControl>(crate, r => r.FloatValue = 1);
			Add<WaterArea>(Trigger("Water", new Vector3(50, 0, 0), 4));
			// ForceDown: a platform sinking until it meets a GroundTrigger naming Disableforce.
			GameObject sinker = Box("Sinker", new Vector3(60, 5, 0), new Vector3(2, 0.5f, 2));
			// Without gravity, only ForceDown moves the sinker. When the floor trigger calls
			// Disableforce, the component is removed and the sinker stays at its resting height
			// (0.5 to 1.3) from then on.
			sinker.AddComponent<Rigidbody>().useGravity = false;
			Add<ForceDown>(sinker);
			Add<GroundTrigger>(Trigger("Floor", new Vector3(60, 0, 0)), g => { g.TheFunction = sinker.transform; g.FunctionName = "Disableforce"; });
			// BounceArea: the player's jump attack (PlayerJumpAttack) is bounced after Delay.
			Add<BounceArea>(Trigger("Spring", new Vector3(70, 0, 0)), b => b.Delay = 0.1f);
			Add<BounceArea>(Trigger("SuperSpring", new Vector3(74, 0, 0)), b => b.Super = true);
			Add<BounceArea>(Trigger("BadSpring", new Vector3(78, 0, 0)), b => { b.Super = true; b.Hyper = true; });
			GameObject attack = Attack(10);
			// PlayerJumpAttack links the attack box back to the player, which is where the bounce
			// messages arrive.
			Add<PlayerJumpAttack>(attack, j => j.Player = player.transform);

			// The axis is held for the first second only, so every time-based mover runs for 2 s
			// in all while the knob turns for just 1.
			Input.SetAxis("Horizontal", 1);
			Run(1);
			Input.SetAxis("Horizontal", 0);
			Run(1);
			Assert.Equal(2, bob.transform.position.y, 1);
			Assert.Equal(270, wheel.transform.eulerAngles.z, 0);
			Assert.Equal(90, drum.transform.eulerAngles.y, 0);
			Assert.Equal(90, spinner.transform.eulerAngles.y, 0);
			Assert.Equal(45, knob.transform.eulerAngles.y, 0);
			Assert.Same(spinner.transform, lamp.transform.parent);
			Assert.Equal(0, lamp.transform.localEulerAngles.y, 3);
			Assert.Equal(2, floater.Mass);
			Assert.InRange(crate.transform.position.y, 2, 3);
			Assert.Null(sinker.GetComponent<ForceDown>());
			float rest = sinker.transform.position.y;
			Assert.InRange(rest, 0.5f, 1.3f);

			MoveTo(player, new Vector3(40, 0, 0));
			Assert.Same(bob.transform, cargo.transform.parent);
			Run(1);
			Assert.Equal(1, bob.transform.position.y, 1);
			Assert.Equal(4, cargo.transform.position.y, 1);
			// Two frames in GetOff take the cargo off the lift; the followers are read at the
			// player's new position at the same moment.
			MoveTo(player, new Vector3(44, 0, 0), 2);
			Assert.Null(cargo.transform.parent);
			Assert.Equal(new Vector3(44, 0, 0), halo.transform.position);
			Assert.Equal(new Vector3(44, -1, 0), shadow.transform.position);
			Assert.Equal(new Vector3(31, 0, 0), stray.transform.position);
			Assert.Equal(rest, sinker.transform.position.y);
			Assert.InRange(crate.transform.position.y, 2, 3);

			// Each spring gets 10 frames of overlap, then the attack is parked again so the next
			// spring sees a fresh entry.
			foreach (float x in new[] { 70f, 74f, 78f })
			{
				MoveTo(attack.transform, new Vector3(x, 0, 0), 10);
				MoveTo(attack.transform, Away);
			}
			Assert.Equal(new[] { "softBounce", "softSuperBounce" }, player.Got);
		}

		/// <summary>
		/// Same as With, but first adds the ParticleEmitter the emitter-based components use.
		/// </summary>
		static T Emitter<T>(string name, Vector3 at, System.Action<T> set = null) where T : MonoBehaviour
		{
			GameObject go = Obj(name, at);
			go.AddComponent<ParticleEmitter>();
			return Add(go, set);
		}

		/// <summary>
		/// Wind, lightning, torches melting ice, ice and dissolve areas, a blinking geyser,
		/// particle bursts and a widening beam. The melt's later stages are timed from the moment
		/// the second torch is lit.
		/// </summary>
		[Fact]
		public void Job26_HazardsAndElementsAct()
		{
			Heard player = Player(Away);
			Add<WindArea>(Trigger("Wind", Vector3.zero, 4));
			GameObject sky = Obj("Sky", new Vector3(0, 50, 0));
			sky.AddComponent<AudioSource>();
			sky.AddComponent<Light>().enabled = false;
			// MinDelay and MaxDelay are both 1, so the first flash comes within RunUntil's
			// 1-second window.
			Add<Lightning>(sky, l => { l.MinDelay = 1; l.MaxDelay = 1; });
			// Two torches; lighting both melts the ice (TorchIceBlock): the blocks play, then Puzzle2 plays and emits.
			PlayAnimation block = With<PlayAnimation>("IceBlock", new Vector3(0, 60, 0));
			PlayAnimation block2 = With<PlayAnimation>("IceBlock2", new Vector3(0, 61, 0));
			// StopAtStart keeps the steam from emitting until the melt. A PlayAnimation on the
			// same object lets Puzzle2's animation be checked.
			EmitterControl steam = Emitter<EmitterControl>("Steam", new Vector3(0, 62, 0), e => e.StopAtStart = true);
			Add<PlayAnimation>(steam.gameObject);
			TorchIceBlock puzzle = With<TorchIceBlock>("Puzzle", new Vector3(0, 63, 0), p => { p.Puzzle = block.transform; p.IceBlock2 = block2.transform; p.Puzzle2 = steam.transform; p.TorchCount = 2; });
			EmitterControl[] flames = new EmitterControl[2];
			// The lambda reads flames[i] through the loop's shared i, so this relies on Add
			// running set during the same iteration.
			for (int i = 0; i < 2; i++)
			{
				GameObject torch = Trigger("Torch" + i, new Vector3(10 + 4 * i, 0, 0));
				flames[i] = Emitter<EmitterControl>("Flame", torch.transform.position);
				flames[i].transform.parent = torch.transform;
				Add<Torch>(torch, t => { t.Flame = flames[i].transform; t.Puzzle = puzzle.transform; });
			}
			GameObject fire = Box("Fireball", Away + Vector3.right * 10, Vector3.one), ice = Box("Iceball", Away + Vector3.right * 20, Vector3.one);
			fire.tag = "Fire";
			ice.tag = "Ice";
			// Ice spawns on water; DissolveArea dissolves what is tagged Dissolve.
			Add<Ice>(Trigger("IceMaker", new Vector3(20, 0, 0)));
			GameObject water = Box("Splash", Away + Vector3.right * 30, Vector3.one);
			water.tag = "Water";
			Add<DissolveArea>(Trigger("Dissolver", new Vector3(30, 0, 0), 4));
			Dissolveable magic = Add<Dissolveable>(Box("Magic", new Vector3(29, 0, 0), Vector3.one));
			magic.tag = "Dissolve";
			// Plain has no Dissolve tag, so after two frames in the area it survives, while Magic
			// is destroyed and one Effect clone appears.
			Dissolveable plain = Add<Dissolveable>(Box("Plain", new Vector3(31, 0, 0), Vector3.one));
			// An empty EmitterControl switching a child jet and a lamp (LightControl) off and on.
			EmitterControl jet = Emitter<EmitterControl>("Jet", new Vector3(40, 0, 0));
			LightControl lamp = With<LightControl>("Lamp", new Vector3(40, 5, 0));
			lamp.gameObject.AddComponent<Light>();
			// IsEmpty with OnAndOff and 1 s phases switches the jet's emitting and the lamp's
			// light together: both off at first, on after the lightning checks, off again one
			// second after the melt.
			With<EmitterControl>("Geyser", new Vector3(40, 0, 0), e => { e.IsEmpty = true; e.OnAndOff = true; e.OffTime = 1; e.OnTime = 1; e.Children = new[] { jet.gameObject }; e.HasLight = true; e.Lights = new[] { lamp.gameObject }; });
			// findcollideparticles bursts particles above burstEnergy; a beam's collider widens for DestroyTimer.
			GameObject boom = Prefab("Boom");
			findcollideparticles sparks = Emitter<findcollideparticles>("Sparks", new Vector3(50, 0, 0), f => f.explosionObject = boom.transform);
			// Three particles with energies 5, 10 and 15; only the 15-energy particle bursts,
			// which leaves 2 particles and one Boom clone at its position (1, 2, 3).
			sparks.particleEmitter.particles = new[] { new Particle { energy = 5 }, new Particle { energy = 10 }, new Particle { energy = 15, position = new Vector3(1, 2, 3) } };
			GameObject beam = Box("Beam", new Vector3(60, 0, 0), Vector3.one);
			Add<BeamColliderWiden>(beam);
			Frames();
			Assert.Equal(2, sparks.particleEmitter.particleCount);
			Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Boom(Clone)").transform.position);
			Assert.False(flames[0].particleEmitter.emit || jet.particleEmitter.emit || lamp.light.enabled);

			// Five frames in the wind area give five InAirZone messages, and leaving ends the log
			// with NotInAirZone.
			MoveTo(player, Vector3.zero, 5);
			MoveTo(player, Away);
			Assert.Equal(5, player.Count("InAirZone"));
			Assert.Equal("NotInAirZone", player.Got[player.Got.Count - 1]);

			MoveTo(water.transform, new Vector3(20, 0, 0));
			Assert.Equal(new Vector3(20, 0, 0), GameObject.Find("Spawn(Clone)").transform.position);
			MoveTo(magic.transform, new Vector3(30, 0, 0), 2);
			MoveTo(plain.transform, new Vector3(30, 0, 0), 2);
			Assert.False(magic);
			Assert.True(plain);
			Assert.Equal(1, Clones("Effect"));

			// One torch lit, then put out by ice: no melt.
			MoveTo(fire.transform, new Vector3(10, 0, 0));
			// Fire on torch 0 sets its flame emitting; the ice that follows stops it and removes
			// that torch from the count.
			Assert.True(flames[0].particleEmitter.emit);
			MoveTo(fire.transform, Away);
			MoveTo(ice.transform, new Vector3(10, 0, 0));
			MoveTo(ice.transform, Away);
			Assert.False(flames[0].particleEmitter.emit);
			// The first flash plays one LightningSound clip; the light goes off 0.25 s later and
			// flashes again after another 0.1 s.
			Assert.True(Engine.RunUntil(() => sky.light.enabled, 1));
			Assert.Equal("LightningSound", Assert.Single(sky.audio.Played).name);
			Run(0.25f);
			Assert.False(sky.light.enabled);
			Run(0.1f);
			Assert.True(sky.light.enabled);
			Assert.True(jet.particleEmitter.emit && lamp.light.enabled);
			// A torch already burning counts once, however often fire touches it.
			for (int i = 0; i < 2; i++)
			{
				// Two touches on the burning torch 1 still count once, so the count stays at 1 of
				// TorchCount 2.
				MoveTo(fire.transform, new Vector3(14, 0, 0));
				MoveTo(fire.transform, Away);
			}
			// Ice on the unlit torch takes nothing off the count.
			MoveTo(ice.transform, new Vector3(10, 0, 0));
			MoveTo(ice.transform, Away);
			Assert.False(block.animation.isPlaying);
			// Relighting torch 0 reaches the count of 2: both ice blocks play, and one MeltEffect
			// clone is spawned.
			MoveTo(fire.transform, new Vector3(10, 0, 0));
			Assert.True(block.animation.IsPlaying("Animationthing") && block2.animation.IsPlaying("Animationthing"));
			Assert.Equal(1, Clones("MeltEffect"));
			Run(1);
			Assert.False(jet.particleEmitter.emit || lamp.light.enabled);
			// After 7.5 s in all since the melt, the steam's animation is playing but it is not
			// emitting; 7.2 s later it emits, and 1.7 s after that it stops.
			Run(6.5f);
			Assert.True(steam.animation.IsPlaying("Animationthing"));
			Assert.False(steam.particleEmitter.emit);
			Run(7.2f);
			Assert.True(steam.particleEmitter.emit);
			Run(1.7f);
			Assert.False(steam.particleEmitter.emit);
			// By the end of the test the beam's box collider has widened to about 7 units in z.
			Assert.InRange(((BoxCollider)beam.collider).size.z, 6.9f, 7.1f);
		}

		/// <summary>
		/// Cameras start disabled with Camcontrol added; the chase turns the intro and chase
		/// cameras on and off.
		/// </summary>
		static Camera Cam(string name)
		{
			GameObject go = Obj(name, new Vector3(0, 20, -20));
			go.AddComponent<Camera>().enabled = false;
			Add<Camcontrol>(go);
			return go.camera;
		}

		/// <summary>A chase scene: the chaser behind StartPos, its damage area, the front block that
		/// rides with it (ParentObject, Triggercontrol), the two cameras, the player spawn, and a
		/// TriggerFunction at the player's start naming StartChase.</summary>
		static T Chase<T>(Heard player, out Camera intro, out Camera cam, out GameObject block, out GameObject dmg) where T : MonoBehaviour
		{
			// The spawn's Heard is created first, so that GameObject.Find inside the set lambda
			// below can locate it.
			Obj("Playerspawn").AddComponent<Heard>();
			GameObject chaser = Obj("Chaser", new Vector3(0, 0, -10));
			chaser.AddComponent<AudioSource>();
			block = Box("FrontBlock", new Vector3(0, 0, -5), new Vector3(6, 4, 1));
			Add<Triggercontrol>(block);
			Add<ParentObject>(block, p => p.TheParent = chaser.transform);
			// The damage area follows the chaser because it is parented to it, so a chase carries
			// its hazard along.
			dmg = Trigger("DMGAREA", chaser.transform.position, 4);
			dmg.transform.parent = chaser.transform;
			Add<DamagePlayer>(dmg);
			// C# lambdas cannot use out parameters, so the cameras, block and damage area are
			// copied into locals that the lambda can capture.
			Camera a = intro = Cam("ChaseCamIntro"), b = cam = Cam("ChaseCam");
			GameObject d = dmg, f = block;
			T chase = Add<T>(chaser, c =>
			{
				// dynamic lets one lambda set the same-named fields on W1Chase, W3Chase and
				// W8Chase. If T lacks any of them, a RuntimeBinderException is thrown at run time.
				dynamic set = c;
				set.ChaseCamIntro = a.transform; set.ChaseCam = b.transform; set.FrontChaseBlock = f.transform; set.DMGAREA = d.transform;
				set.StartPos = Obj("StartPos").transform; set.Playerspawn = GameObject.Find("Playerspawn").transform;
			});
			// The start trigger is placed at z 30, where Job27 puts its player, so a few frames
			// are enough to call StartChase.
			Add<TriggerFunction>(Trigger("ChaseStart", new Vector3(0, 0, 30)), t => { t.TheFunction = chaser.transform; t.FunctionName = "StartChase"; });
			return chase;
		}

		/// <summary>
		/// Runs three chases in sequence, calling Engine.Reset between them and rebuilding the
		/// player and scene each time.
		/// </summary>
		[Fact]
		public void Job27_ChasesStartCatchAndStop()
		{
			Heard player = Player(new Vector3(0, 0, 30));
			W1Chase w1 = Chase<W1Chase>(player, out Camera intro, out Camera cam, out GameObject block, out GameObject dmg);
			var hazards = new List<PlayAnimation>();
			// Each name must match a public field on W1Chase, because GetField looks it up by this
			// string; a missing name would return null and SetValue would throw.
			foreach (string h in new[] { "Seadinohazard1", "Seadinohazard2", "Seadinohazard3", "Seadinohazard4", "Seadinohazard5", "Seadino2hazard1", "Seadino2hazard2", "Seadino2hazard3", "Seadino2hazard4", "SeadinoEND" })
			{
				PlayAnimation hazard = With<PlayAnimation>(h, new Vector3(50, 0, 0));
				// Clip lengths of 1000 keep every hazard playing until the final check that all
				// ten are playing.
				hazard.Animationthing.length = hazard.Animationthing2.length = 1000;
				typeof(W1Chase).GetField(h).SetValue(w1, hazard.transform);
				hazards.Add(hazard);
			}
			// Three frames start the chase. The player gets Disableallmovement then Turnoffcam,
			// and the spawn gets one StopMusic.
			Frames(3);
			Assert.True(w1.audio.isPlaying && w1.animation.IsPlaying("Intro") && intro.enabled);
			Assert.Equal("chasemusic", w1.audio.clip.name);
			Assert.Equal(new[] { "Disableallmovement", "Turnoffcam" }, player.Got);
			Assert.Equal("StopMusic", Assert.Single(GameObject.Find("Playerspawn").GetComponent<Heard>().Got));
			// After 10 s the intro is over: both chase flags are set, Chase plays and movement is
			// given back.
			Run(10);
			Assert.True(w1.Chasing && w1.Chasing2 && w1.animation.IsPlaying("Chase"));
			Assert.Equal("Enableallmovement", player.Got[2]);
			Run(3);
			Assert.False(w1.Chasing || intro.enabled);
			Assert.True(cam.enabled);
			Assert.Same(w1.transform, block.transform.parent);
			// Seventeen more seconds of chase produce exactly one ApplyDamage.
			Run(17);
			Assert.Equal("ApplyDamage", Assert.Single(player.Got, g => g == "ApplyDamage"));
			// A 0.1 s frame gives up to 4200 frames within RunUntil's 420 s limit, instead of
			// 21000 at 0.02 s.
			Engine.FrameTime = 0.1f; // a slower frame rate for the long middle of the run
			Assert.True(Engine.RunUntil(() => hazards[9].animation.isPlaying, 420));
			Engine.FrameTime = 0.02f;
			Assert.True(hazards.TrueForAll(h => h.animation.isPlaying));
			// By the time the end hazard plays, Movespeed is expected to be 3.2.
			Assert.Equal(3.2f, w1.Movespeed, 3);
			// About 8.1 s after the last hazard the damage area, front block and second chase flag
			// are off. About 3.1 s later the chase camera is off, and the player's last message is
			// Turnoncam.
			Run(8.1f);
			Assert.False(dmg.collider.enabled || block.collider.enabled || w1.Chasing2);
			Assert.True(cam.enabled);
			Run(3.1f);
			Assert.False(cam.enabled);
			Assert.Equal("Turnoncam", player.Got[player.Got.Count - 1]);
			Assert.True(w1.audio.volume < 1);

			// W3: the player reaching the finish (a TriggerFunction naming StopChase) knocks the chaser out.
			Engine.Reset();
			player = Player(new Vector3(0, 0, 30));
			W3Chase w3 = Chase<W3Chase>(player, out intro, out cam, out block, out dmg);
			// KOspeed 0.5 is the speed the KO clip is expected to play at once the finish is
			// reached.
			w3.KOspeed = 0.5f;
			Add<TriggerFunction>(Trigger("Finish", new Vector3(0, 0, 100)), t => { t.TheFunction = w3.transform; t.FunctionName = "StopChase"; });
			Frames(3);
			Assert.True(w3.Chasing && intro.enabled);
			Run(11);
			Assert.True(w3.Chasing2 && cam.enabled && !w3.Chasing);
			MoveTo(player, new Vector3(0, 0, 100), 3);
			Assert.True(w3.animation.IsPlaying("KO"));
			Assert.Equal(0.5f, w3.animation["KO"].speed);
			// After the KO the chaser no longer moves along z: its position 3 s later is
			// unchanged.
			float z = w3.transform.position.z;
			Run(3);
			Assert.Equal(z, w3.transform.position.z);
			Assert.False(dmg.collider.enabled || cam.enabled);
			Assert.Equal("Turnoncam", player.Got[player.Got.Count - 1]);

			// W8: the animation stops at start, fireballs fly every 6 s of the chase, and the KO clip plays at KOspeed.
			Engine.Reset();
			player = Player(Away);
			W8Chase w8 = Chase<W8Chase>(player, out intro, out cam, out block, out dmg);
			w8.KOspeed = 2;
			w8.FireballSpawn = Obj("FireballSpawn", new Vector3(0, 5, 0)).transform;
			Add<TriggerFunction>(Trigger("Finish", new Vector3(0, 0, 100)), t => { t.TheFunction = w8.transform; t.FunctionName = "StopChase"; });
			// The test starts Chase by hand, and W8 is expected to stop it within 0.1 s.
			w8.animation.Play("Chase");
			Run(0.1f);
			Assert.False(w8.animation.isPlaying);
			MoveTo(player, new Vector3(0, 0, 30));
			// After 22.6 s the first fireball is at the spawn point; 6 s later there are two.
			// After StopChase no more appear, even over a further 6 s.
			Run(22.6f);
			Assert.True(w8.Chasing2 && cam.enabled);
			Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("FireBallPrefab(Clone)").transform.position);
			Run(6);
			Assert.Equal(2, Clones("FireBallPrefab"));
			// Twelve frames at the finish leave the KO clip running at KOspeed 2 with more than
			// 0.3 s of its time played.
			MoveTo(player, new Vector3(0, 0, 100), 12);
			Assert.Equal(2, w8.animation["KO"].speed);
			Assert.True(w8.animation["KO"].time > 0.3f);
			Run(6);
			Assert.Equal(2, Clones("FireBallPrefab"));
			Assert.False(dmg.collider.enabled || cam.enabled);
		}

		/// <summary>
		/// A mine cart started by a boarding trigger, then a rope cut by a sharp shuriken. The cart
		/// is checked first because the rope test destroys objects.
		/// </summary>
		[Fact]
		public void Job27_MineCartGoesAndRopeSwingsAndIsCut()
		{
			Heard player = Player(Away);
			// The bystander is a second Player at z 8, within reach of the cart's damage area once
			// the cart has moved.
			Heard bystander = Player(new Vector3(0, 0, 8));
			// The cart starts when a player boards it (a TriggerFunction naming Go); its damage area rides in front.
			GameObject cart = Obj("Cart", Vector3.zero);
			cart.AddComponent<Rigidbody>().isKinematic = true;
			GameObject front = Trigger("CartDMG", new Vector3(0, 0, 2));
			front.transform.parent = cart.transform;
			Add<DamagePlayer>(front, d => d.Disableatstart = true);
			// Looping wrap modes keep Idle and Move playing through the timed checks; StopTimer 2
			// ends the run after 2 s.
			MineCart mc = Add<MineCart>(cart, m => { m.DMGArea = front.transform; m.StopTimer = 2; m.Idle.wrapMode = m.Move.wrapMode = WrapMode.Loop; });
			Add<TriggerFunction>(Trigger("Board", new Vector3(0, 0, -20)), t => { t.TheFunction = cart.transform; t.FunctionName = "Go"; });
			// A rope holding a crate on its last joint; a sharp shuriken cuts a segment.
			GameObject rope = Obj("Rope", new Vector3(20, 10, 0));
			Transform[] joints = new Transform[3];
			// Joints hang at y 8, 6 and 4 as children of the rope; the crate at y 3 is expected to
			// be parented to Joint3 on the first frame.
			for (int i = 0; i < 3; i++) joints[i] = Obj("Joint" + (i + 1), new Vector3(20, 8 - 2 * i, 0), rope.transform).transform;
			GameObject crate = Box("Crate", new Vector3(20, 3, 0), Vector3.one);
			Rigidbody body = crate.AddComponent<Rigidbody>();
			body.isKinematic = true;
			// Kinematic and without gravity while it hangs; the cut is expected to turn both back
			// on so the crate falls below y 0 within 1 s.
			body.useGravity = false;
			Add<RigidBodyControl>(crate);
			Rope main = Add<Rope>(rope, r => { r.MainRope = true; r.Joint1 = joints[0]; r.Joint2 = joints[1]; r.Joint3 = joints[2]; r.AttachedObj = crate.transform; });
			// The segment is tagged Rope and points back to the main rope; it sits at y 7, between
			// Joint1 and Joint2.
			GameObject segment = Trigger("Segment", new Vector3(20, 7, 0), 1);
			segment.tag = "Rope";
			segment.transform.parent = rope.transform;
			Add<Rope>(segment, r => r.TheMainRope = rope.transform);
			GameObject shuriken = Trigger("Shuriken", Away + Vector3.right * 10, 0.5f);
			Add<Dangerous>(shuriken, d => { d.Sharp = true; d.ThisObject = shuriken.transform; });
			Frames();
			Assert.True(mc.animation.IsPlaying("Idle"));
			Assert.False(front.collider.enabled);
			Assert.Same(joints[2], crate.transform.parent);

			// Four frames on the board trigger start the cart and switch its damage area on.
			MoveTo(player, new Vector3(0, 0, -20), 4);
			Assert.True(mc.Moving && front.collider.enabled && mc.animation.IsPlaying("Move"));
			Run(1);
			// In 1 s the cart moves 5 units, carrying its front area from z 2 to about 7, where it
			// reaches the bystander at z 8 exactly once.
			Assert.Equal(5, cart.transform.position.z, 0);
			Assert.Equal("ApplyDamage", Assert.Single(bystander.Got));
			Run(1);
			Assert.False(mc.Moving || front.collider.enabled);
			float z = cart.transform.position.z;
			Run(1);
			Assert.Equal(z, cart.transform.position.z);
			Assert.True(mc.animation.IsPlaying("Idle"));

			// BroadcastMessage reaches the components on the rope and on all its children, so both
			// rope components receive Swing.
			rope.BroadcastMessage("Swing");
			Frames();
			Assert.True(main.animation.IsPlaying("Swinganim"));
			// Five frames of shuriken contact destroy the whole rope, spawn three CutEffect clones
			// and free the crate.
			MoveTo(shuriken.transform, segment.transform.position, 5);
			Assert.False(rope);
			Assert.Equal(3, Clones("CutEffect"));
			Assert.Null(crate.transform.parent);
			Assert.True(body.useGravity && !body.isKinematic);
			Run(1);
			Assert.True(crate.transform.position.y < 0);
		}

		/// <summary>
		/// Gates run between y 0 and y 4 at the given x and start at the top or bottom. At speed 10
		/// a 4-unit move takes well under the 3.1 s the alarm test waits.
		/// </summary>
		static RaisablePlatform Gate(string name, Transform parent, float x, bool up)
		{
			Transform top = Obj(name + "Up", new Vector3(x, 4, 0)).transform, bottom = Obj(name + "Down", new Vector3(x, 0, 0)).transform;
			return Add(Obj(name, up ? top.position : bottom.position, parent), (RaisablePlatform r) => { r.UpPos = top; r.DownPos = bottom; r.Movesteady = true; r.speed = 10; });
		}

		static GameObject Lamp(string name, Vector3 at, Transform parent, bool trigger = false)
		{
			// A trigger lamp (the camera cone) gets a 4-unit box so it can detect the player;
			// every lamp starts white.
			GameObject go = trigger ? Trigger(name, at, 4) : Obj(name, at);
			go.transform.parent = parent;
			go.AddComponent<Light>();
			Add<LightControl>(go, l => l.color = Color.white);
			return go;
		}

		/// <summary>
		/// A player entering the camera cone raises an alarm that drives lights, materials, gates,
		/// spawners and turrets, holds while he is seen, and resets after he leaves for long
		/// enough.
		/// </summary>
		[Fact]
		public void Job28_ASeenPlayerRaisesTheAlarmUntilItRunsOut()
		{
			Heard player = Player(Away);
			Heard spawn = Obj("Playerspawn").AddComponent<Heard>();
			// A security camera whose light cone (SecurityCamLight, LightControl) watches the floor.
			GameObject cameras = Obj("Cameras"), secCam = Obj("SecCam", new Vector3(0, 5, 0), cameras.transform);
			secCam.AddComponent<Renderer>();
			Add<ChangeMaterial>(secCam);
			// The cone is a 4-unit trigger at the origin, child of the camera, and
			// SecurityCamLight reports to that camera.
			GameObject cone = Lamp("Cone", Vector3.zero, secCam.transform, true);
			Add<SecurityCamLight>(cone, c => c.ThisCamera = secCam.transform);
			GameObject lights = Obj("Lights"), lamp = Lamp("Lamp", new Vector3(10, 5, 0), lights.transform);
			lamp.AddComponent<Renderer>();
			Add<ChangeMaterial>(lamp);
			// Gate starts up and comes down when the alarm rises; GateBack and Reward start down
			// and rise. Gate and GateBack return when the alarm ends.
			RaisablePlatform gate = Gate("Gate", null, 20, true), back = Gate("GateBack", null, 24, false), reward = Gate("Reward", null, 28, false);
			GameObject spawners = Obj("Spawners"), hatch = Obj("Hatch", new Vector3(40, 0, 0), spawners.transform);
			Add<Spawner>(hatch, s => { s.SpawnAtStart = false; s.ReSpawndelay = 0; s.SpawnPos = hatch.transform; });
			PlayAnimation hatchAnim = Add<PlayAnimation>(hatch);
			// Two turrets: one near the floor, one beyond its maxdistance of 20.
			GameObject turrets = Obj("Turrets");
			W6Turret[] guns = new W6Turret[2];
			// Turret 0 at (5, 0, 5) is about 7.07 from a player at the origin; turret 1 at (35, 0,
			// 5) is about 35.4 away, beyond a maxdistance of 20.
			for (int i = 0; i < 2; i++)
			{
				GameObject turret = Obj("Turret" + i, new Vector3(5 + 30 * i, 0, 5), turrets.transform);
				turret.AddComponent<Renderer>();
				Add<ChangeMaterial>(turret);
				Transform head = Obj("Head", turret.transform.position + Vector3.up, turret.transform).transform;
				// The muzzle is one unit in front of the head and moves with it, which is why a
				// shot is found one unit from the head.
				guns[i] = Add<W6Turret>(turret, t => { t.Target = null; t.Head = head; t.SpawnPos = Obj("Muzzle", head.position + Vector3.forward, head).transform; });
			}
			GameObject alarm = Obj("Alarm");
			alarm.AddComponent<AudioSource>().clip = new AudioClip { name = "Siren" };
			Add<W6SecurityPerilAlarm>(alarm, a => { a.Cameras = cameras; a.Lights = lights; a.Gates = gate.gameObject; a.GatesReversed = back.gameObject; a.Spawners = spawners; a.Turrets = turrets; a.Reward = reward.gameObject; });
			GameObject crate = Box("Crate", Away + Vector3.right * 10, Vector3.one);
			// After 1.2 s with nothing in view the siren is playing and the alarm readout shows
			// 0.00.
			Run(1.2f);
			Assert.True(alarm.audio.isPlaying);
			Assert.True(Drawn("Alarm: 0.00"));

			// Something that is not a player in the cone does nothing.
			MoveTo(crate.transform, Vector3.zero, 5);
			Assert.Equal(Color.white, lamp.light.color);
			// The spawn's first message other than StartMusic must be StopMusic. The first
			// sighting spawns one SpawnObject and plays the hatch animation.
			MoveTo(player, Vector3.zero);
			Assert.Equal("StopMusic", spawn.Got.Find(g => g != "StartMusic"));
			Assert.Equal(1, Clones("SpawnObject"));
			Assert.True(hatchAnim.animation.IsPlaying("Animationthing"));
			// Seen again within 3 s, the alarm's lock keeps the spawners from spawning again.
			MoveTo(player, Away, 2);
			MoveTo(player, Vector3.zero);
			Assert.Equal(1, Clones("SpawnObject"));
			Assert.True(Drawn("Alarm: 7.00"));
			Assert.Equal(Color.red, lamp.light.color);
			Assert.Equal(Color.red, cone.light.color);
			Assert.Equal("NewMat", lamp.renderer.material.name);
			Assert.Equal("NewMat", secCam.renderer.material.name);
			// After 3.1 s the gates have moved, turret 0 targets the player while turret 1 does
			// not, and two shots have been fired.
			Run(3.1f);
			Assert.Equal(new Vector3(20, 0, 0), gate.transform.position);
			Assert.Equal(new Vector3(24, 4, 0), back.transform.position);
			Assert.Equal(new Vector3(28, 4, 0), reward.transform.position);
			Assert.True(hatchAnim.animation.IsPlaying("Animationthing2"));
			Assert.Same(player.gameObject, guns[0].Target);
			Assert.Null(guns[1].Target);
			Assert.Equal(2, Clones("Shot"));
			Transform aim = guns[0].Head;
			// A dot product above 0.99 means the head points within about 8 degrees of the player.
			Assert.True(Vector3.Dot(aim.forward, (player.transform.position - aim.position).normalized) > 0.99f);
			Assert.Equal(1, Vector3.Distance(GameObject.Find("Shot(Clone)").transform.position, aim.position), 3);
			Assert.Equal("NewMat", guns[0].renderer.material.name);
			Assert.True(alarm.audio.volume > 0.3f);
			// Seen again after more than 3 s, the spawners spawn a second time.
			MoveTo(player, Away, 2);
			MoveTo(player, Vector3.zero);
			Assert.Equal(2, Clones("SpawnObject"));
			// While he stays in the light, the alarm holds at full.
			Run(8);
			Assert.True(Drawn("Alarm: 7.00"));
			Assert.Equal(Color.red, lamp.light.color);

			// Out of sight, the alarm counts down from AlarmDuration and switches everything back.
			MoveTo(player, Away);
			Run(4);
			Assert.Equal(Color.red, lamp.light.color);
			Run(4);
			Assert.Equal(Color.white, lamp.light.color);
			Assert.Equal(Color.white, cone.light.color);
			Assert.Equal("OldMat", secCam.renderer.material.name);
			Assert.Equal("OldMat", guns[0].renderer.material.name);
			Assert.Equal(new Vector3(20, 4, 0), gate.transform.position);
			Assert.Equal(new Vector3(24, 0, 0), back.transform.position);
			Assert.Equal("StartMusic", spawn.Got[spawn.Got.Count - 1]);
			Assert.True(Drawn("Alarm: 0.00"));
			// Shots are counted once the alarm is off; no new ones appear over the next 3 s.
			int shots = Clones("Shot");
			Run(3);
			Assert.Equal(shots, Clones("Shot"));
		}

		/// <summary>
		/// Each zone calls the jukebox's Heard; the three flag sets sit 10 units apart so each is
		/// entered on its own.
		/// </summary>
		[Fact]
		public void TriggerFunctionReusesTriggersOnAnythingCallsOnExitAndDisablesAsFlagged()
		{
			Heard player = Player(Away), box = Obj("Jukebox").AddComponent<Heard>();
			// Builds a trigger at x whose TriggerFunction targets the jukebox, then applies set
			// for the flags under test.
			System.Func<string, float, System.Action<TriggerFunction>, GameObject> zone = (name, x, set) =>
			{
				GameObject go = Trigger(name, new Vector3(x, 0, 0));
				Add<TriggerFunction>(go, t => { t.TheFunction = box.transform; set(t); });
				return go;
			};
			zone("Again", 0, t => { t.FunctionName = "StopMusic"; t.ReUseable = true; t.TriggerDelay = 1; });
			zone("Any", 10, t => { t.FunctionName = "StartMusic"; t.TriggerOnAnything = true; t.CallOnExit = true; t.FunctionName2 = "Turnoffcam"; });
			GameObject door = zone("Door", 20, t => { t.FunctionName = "Turnoncam"; t.DisableOnEnter = true; t.DisableOnEnterNoEnable = true; t.DisableDelay = 0.5f; });
			GameObject crate = Box("Crate", Away + Vector3.right * 10, Vector3.one);
			Frames();

			// Reusable: again each TriggerDelay while the player stays.
			MoveTo(player, Vector3.zero);
			Run(2.5f);
			// ReUseable with a 1 s delay: one call on entry and one a second later, twice over,
			// gives three calls in 2.5 s.
			Assert.Equal(3, box.Count("StopMusic"));
			// Anything sets it off, once; leaving calls FunctionName2.
			MoveTo(crate.transform, new Vector3(10, 0, 0), 3);
			MoveTo(player, new Vector3(10, 0, 0), 3);
			Assert.Equal(1, box.Count("StartMusic"));
			MoveTo(crate.transform, Away, 2);
			Assert.Equal(1, box.Count("Turnoffcam"));
			// DisableOnEnter: the collider goes off DisableDelay later and, with NoEnable, stays off.
			MoveTo(player, new Vector3(20, 0, 0), 3);
			Assert.Equal(1, box.Count("Turnoncam"));
			Assert.True(door.collider.enabled);
			Run(0.6f);
			Assert.False(door.collider.enabled);
			Run(2);
			Assert.False(door.collider.enabled);
		}

		/// <summary>
		/// Strict keeps the default, so only player-tagged hits count; Loose has
		/// OnlyTriggerByPlayers off, so it takes the untagged crate.
		/// </summary>
		[Fact]
		public void ButtonsPressOncePerPressAndOnlyForTheirTags()
		{
			Heard box = Obj("Jukebox").AddComponent<Heard>();
			Button strict = Add<Button>(Box("Strict", Vector3.zero, Vector3.one), b => { b.FunctionObject = box.transform; b.FunctionName = "StopMusic"; });
			Button loose = Add<Button>(Box("Loose", new Vector3(10, 0, 0), Vector3.one), b => { b.FunctionObject = box.transform; b.FunctionName = "StartMusic"; b.OnlyTriggerByPlayers = false; });
			GameObject crate = Trigger("Crate", Away, 1), attack = Attack(10);
			Frames();

			MoveTo(crate.transform, Vector3.zero, 3);
			Assert.False(strict.PressedDown);
			MoveTo(crate.transform, new Vector3(10, 0, 0), 3);
			Assert.True(loose.PressedDown);
			// Without ReverseFunctionLater the press holds: hit again, the message went once.
			for (int i = 0; i < 3; i++)
			{
				MoveTo(attack.transform, Vector3.zero, 3);
				MoveTo(attack.transform, Away, 3);
			}
			Run(2);
			Assert.True(strict.PressedDown);
			Assert.False(strict.collider.enabled);
			Assert.Equal(new[] { "StartMusic", "StopMusic" }, box.Got);
		}
	}
}
