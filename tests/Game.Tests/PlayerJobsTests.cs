/*
 * Play-mode tests for the player scripts. PlayerKit builds a level with the chosen characters, and
 * the tests add climb areas, water, items, shells and walls as boxes. They then drive the players
 * through Input axes and buttons and run frames. Assertions read CharacterController velocity and
 * height, animation clips, the parents of items, and prefs. Player 1 uses the inputs ending in 1
 * and player 2 those ending in 2. Most tests end with NoErrors, which fails on any logged message
 * starting with "Error"; the hammer-and-gloves test instead expects exactly one such message.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 14 to 17: spawning, moving, climbing and swimming, items; the scenes come from PlayerKit.</summary>
	public class PlayerJobsTests : SceneTest
	{
		/// <summary>
		/// The camera of the player that owns this body.
		/// </summary>
		static Camera Cam(RunandCrouch body) { return body.ThisPlayersCamera.camera; }

		/// <summary>
		/// Holds the button for one Frames call and then releases it. There is no trailing run, so
		/// the caller decides how long to wait afterwards.
		/// </summary>
		static void Press(string button)
		{
			Input.SetButton(button, true);
			Frames();
			Input.SetButton(button, false);
		}

		/// <summary>
		/// A trigger box carrying T, tagged "Trigger" unless another tag is given; the water areas
		/// pass "Water".
		/// </summary>
		static GameObject Area<T>(string name, Vector3 position, Vector3 size, string tag = "Trigger") where T : MonoBehaviour
		{
			GameObject go = Box(name, position, size, true);
			go.tag = tag;
			Add<T>(go);
			return go;
		}

		/// <summary>No message went without a receiver, no clip was missing.</summary>
		static void NoErrors()
		{
			Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job14_ChosenCharactersSpawnAtTheCheckpointSplitTheScreenAndGameOverOffersOnlyTheMap()
		{
			// HasReachedCheckPoint 2 matches the object named CheckPoint2, so both players spawn
			// at its x of 30.
			PlayerPrefs.SetInt("HasReachedCheckPoint", 2);
			Obj("CheckPoint2", new Vector3(30, 1, 0));
			// Level(1, 3) gives player 1 Matt and player 2 Aria, as the clones' parent names show.
			PlayerKit.Level(1, 3);
			Frames(2);
			RunandCrouch p1 = PlayerKit.Body(1), p2 = PlayerKit.Body(2);
			Assert.Equal("Matt(Clone)", p1.transform.parent.name);
			Assert.Equal("Aria(Clone)", p2.transform.parent.name);
			Assert.Equal(30f, p1.transform.position.x, 3);
			Assert.Equal(30f, p2.transform.position.x, 3);
			// Player 2 steers with the "2" axes.
			Input.SetAxis("Vertical2", 1);
			Run(0.5f);
			Assert.Equal(30f, p1.transform.position.x, 3);
			Assert.True(p2.transform.position.x > 32f);
			// Two players: the halves are set, the own cameras go off and the shared one frames both.
			Assert.Equal(new Rect(0, 0.5f, 1, 1), Cam(p1).rect);
			Assert.Equal(new Rect(0, 0, 1, 0.5f), Cam(p2).rect);
			Assert.False(Cam(p1).enabled || Cam(p2).enabled);
			GameObject shared = GameObject.Find("SharedCamera");
			Assert.True(shared.camera.enabled);
			// The shared camera's x is the mean of the two players' x, checked to one decimal.
			Assert.Equal((p1.transform.position.x + p2.transform.position.x) / 2, shared.transform.position.x, 1);

			// No lives left: both die, game over; only Back to Map is offered.
			p1.SendMessage("Kill");
			p2.SendMessage("Kill");
			Run(1);
			Assert.True(GameObject.Find("Playerspawn").GetComponent<SpawnPlayer>().GameOver);
			Assert.True(Drawn("The heroes are dead..."));
			Assert.False(Drawn("Restart Level") || Drawn("Restart from checkpoint"));
			NoErrors();
			Click("Back to Map");
			// Back to Map loads Map and clears the checkpoint pref.
			Assert.Equal("Map", Engine.LoadedLevels[0].Value);
			Assert.Equal(0, PlayerPrefs.GetInt("HasReachedCheckPoint"));
		}

		[Fact]
		public void Job14_OnePlayerWithLivesGetsTheFullViewAndRestartsFromTheCheckpoint()
		{
			PlayerPrefs.SetInt("TotalLives", 3);
			PlayerPrefs.SetInt("HasReachedCheckPoint", 1);
			// Level 4 is registered with a builder, so LoadLevel(4) creates the CheckPoint object
			// and the level; three frames then let the player spawn.
			Engine.RegisterLevel(4, "Forest", () => { Obj("CheckPoint", new Vector3(50, 1, 0)); PlayerKit.Level(4); });
			Application.LoadLevel(4);
			Frames(3);
			RunandCrouch p = PlayerKit.Body(1);
			// HasReachedCheckPoint 1 matches the object named CheckPoint, at x 50.
			Assert.Equal(50f, p.transform.position.x, 3);
			// With one player, the own camera is on with the full rect and the shared camera is
			// off.
			Assert.True(Cam(p).enabled);
			Assert.Equal(new Rect(0, 0, 1, 1), Cam(p).rect);
			Assert.False(GameObject.Find("SharedCamera").camera.enabled);
			// Huey's skill turns him invisible through PlayerMaterialChanger, then back.
			Input.SetButton("Character Skill1", true);
			Frames(2);
			Transform skin = PlayerKit.Part(p, "Body");
			Assert.Equal("InvisiblePlayer", p.tag);
			Assert.Equal("Invisible", skin.renderer.material.name);
			// After 2.5 s the tag and the material are back to normal.
			Run(2.5f);
			Assert.Equal("Player", p.tag);
			Assert.Equal("NormalMat", skin.renderer.material.name);

			p.SendMessage("Kill");
			Run(1);
			Assert.True(Drawn("Restart Level"));
			NoErrors();
			Click("Restart from checkpoint");
			// Two loads are recorded, the first LoadLevel and the restart. The player is back at
			// the checkpoint because the restart keeps the checkpoint pref.
			Assert.Equal(2, Engine.LoadedLevels.Count);
			Frames(2);
			Assert.Equal(50f, PlayerKit.Body(1).transform.position.x, 3);
		}

		[Fact]
		public void Job15_AxesWalkAndRunCrouchShrinksTheBodyRunningCrouchSlidesAndJumpsLandFromTheGround()
		{
			// Level(1) is Matt alone.
			PlayerKit.Level(1);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			// Vertical1 drives forward and back. Walking gives 7, holding Run1 gives 20, and
			// reversing turns the body to 270 degrees at −20.
			Input.SetAxis("Vertical1", 1);
			Run(0.5f);
			Assert.Equal(7f, ch.velocity.x, 1);
			Assert.True(p.animation.IsPlaying("WalkAnimation"));
			Input.SetButton("Run1", true);
			Run(0.5f);
			Assert.Equal(20f, ch.velocity.x, 1);
			Assert.True(p.animation.IsPlaying("RunAnimation"));
			Input.SetAxis("Vertical1", -1);
			Run(1);
			Assert.Equal(270f, p.transform.eulerAngles.y, 1);
			Assert.Equal(-20f, ch.velocity.x, 1);

			// Running with crouch pressed slides: a burst of 30 backwards and a flat body, then up again.
			Input.SetAxis("Horizontal1", 1);
			Frames(3);
			Input.SetAxis("Horizontal1", 0);
			Assert.True(ch.velocity.x < -25f);
			Assert.True(p.animation.IsPlaying("SlideAnimation"));
			// After 15 more frames the controller height is under 0.3. Releasing run and the axis
			// and waiting 2 s brings it back to 2.
			Frames(15);
			Assert.True(ch.height < 0.3f);
			Input.SetButton("Run1", false);
			Input.SetAxis("Vertical1", 0);
			Run(2);
			Assert.Equal(2f, ch.height, 1);

			// Crouch: the body shrinks to 0.8 and walks at 3; the other way stands up.
			Input.SetAxis("Horizontal1", 1);
			Frames();
			Input.SetAxis("Horizontal1", 0);
			Input.SetAxis("Vertical1", 1);
			Run(1);
			Assert.Equal(0.8f, ch.height, 2);
			Assert.Equal(3f, ch.velocity.x, 1);
			Assert.True(p.animation.IsPlaying("CrouchWalkAnimation"));
			Input.SetAxis("Vertical1", 0);
			Input.SetAxis("Horizontal1", -1);
			Frames();
			Input.SetAxis("Horizontal1", 0);
			Run(1);
			Assert.Equal(2f, ch.height, 2);

			// Jump from the ground; a second press in the air does nothing; landing plays its clip.
			float ground = p.transform.position.y;
			Input.SetButton("Jump1", true);
			Frames(3);
			Assert.True(p.animation.IsPlaying("JumpAnimation"));
			Input.SetButton("Jump1", false);
			// Ten frames later the body is in the air. A second jump press must not raise the
			// vertical speed, so it keeps falling below the value read before.
			Frames(10);
			float vy = ch.velocity.y;
			Input.SetButton("Jump1", true);
			Frames(2);
			Assert.True(ch.velocity.y < vy);
			Input.SetButton("Jump1", false);
			// Waits up to 3 s for the landing clip. The body must end at its starting height and
			// leave a Landingeffect clone.
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("LandingAnimation"), 3));
			Assert.Equal(ground, p.transform.position.y, 2);
			Assert.NotNull(GameObject.Find("Landingeffect(Clone)"));
			NoErrors();
		}

		[Fact]
		public void Job15_ChipsDashFliesItsWholeArc()
		{
			// Level(2) is Chip.
			PlayerKit.Level(2);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			Input.SetAxis("Vertical1", 1);
			// A short walk and a stop, so the dash starts from rest and its distance is measured
			// from there.
			Run(0.3f);
			Input.SetAxis("Vertical1", 0);
			float start = p.transform.position.x;
			Press("Character Skill1");
			Frames(3);
			Assert.False(ch.isGrounded);
			Assert.True(Engine.RunUntil(() => ch.isGrounded, 2));
			// 25 sideways for the 0.9 s that 9 up takes to come down at a gravity of 20.
			Assert.InRange(p.transform.position.x - start, 21.5f, 23.5f);
			NoErrors();
		}

		[Fact]
		public void Job16_WallsAndRoofsAreClimbedALowRoofForcesACrouchAndWallsAreJumpedOff()
		{
			PlayerKit.Level(1);
			// The climb wall spans x 4 to 6 up to y 10, and the roof zone spans x 13 to 23 at y 4
			// to 5. The low roof's underside is at 2.65 − 0.35 = 2.3, and the plain wall's face is
			// at x 55.
			Area<WallClimbArea>("ClimbWall", new Vector3(5, 5, 0), new Vector3(2, 10, 10));
			Area<RoofClimbArea>("Roof", new Vector3(18, 4.5f, 0), new Vector3(10, 1, 10));
			Box("LowRoof", new Vector3(35, 2.65f, 0), new Vector3(10, 0.7f, 10));
			Box("Wall", new Vector3(56, 5, 0), new Vector3(2, 10, 10));
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			Input.SetAxis("Vertical1", 1);
			// Walks until just before the climb wall, then jumps into it.
			Engine.RunUntil(() => p.transform.position.x > 1.5f, 2);
			Press("Jump1");
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("WallClimbAnimation"), 1));
			// Holding crouch's opposite climbs up; jump pushes off backwards.
			Input.SetAxis("Vertical1", 0);
			Input.SetAxis("Horizontal1", -1);
			Run(0.3f);
			// Climbing rises at 2.6. Jumping off the wall sends the body back at more than 20 and
			// up at more than 10, turned to face 270.
			Assert.Equal(2.6f, ch.velocity.y, 1);
			Assert.True(p.animation.IsPlaying("WallClimbMoveAnimation"));
			Input.SetAxis("Horizontal1", 0);
			Press("Jump1");
			Frames();
			Assert.True(ch.velocity.x < -20 && ch.velocity.y > 10);
			Run(0.2f);
			Assert.Equal(270f, p.transform.eulerAngles.y, 1);
			Assert.True(Engine.RunUntil(() => ch.isGrounded, 3));

			// The top area under the roof zone hangs the player there, moving at the roof speed.
			Input.SetAxis("Vertical1", 1);
			Engine.RunUntil(() => p.transform.position.x > 15f, 4);
			Press("Jump1");
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("RoofClimbMoveAnimation"), 1));
			Frames(3);
			// Hanging under the roof moves at 3.4 sideways and 0.6 upwards; a jump lets go, and
			// the body falls.
			Assert.Equal(3.4f, ch.velocity.x, 1);
			Assert.Equal(0.6f, ch.velocity.y, 1);
			Press("Jump1");
			Frames(5);
			Assert.True(ch.velocity.y < 0);

			// Under the low roof the player crouches and walks at crouch speed, and stays down after.
			Engine.RunUntil(() => p.transform.position.x > 33f, 5);
			Assert.True(p.animation.IsPlaying("CrouchWalkAnimation"));
			Assert.Equal(3f, ch.velocity.x, 1);
			Assert.True(ch.height < 1f);
			// At x 41 the roof is behind, yet the crouch holds until Horizontal1 at −1 stands the
			// body up.
			Engine.RunUntil(() => p.transform.position.x > 41f, 5);
			Assert.True(p.animation.IsPlaying("CrouchWalkAnimation"));
			Input.SetAxis("Horizontal1", -1);
			Frames();
			Input.SetAxis("Horizontal1", 0);

			// Pressing into a wall in the air slides down it; jump kicks off it the other way.
			Engine.RunUntil(() => p.transform.position.x > 51f, 5);
			Press("Jump1");
			// Sliding down the wall keeps the vertical speed between −1 and −2.
			Assert.True(Engine.RunUntil(() => ch.velocity.y < -1 && ch.velocity.y > -2, 1));
			Input.SetAxis("Vertical1", 0);
			Press("Jump1");
			Frames();
			Assert.True(p.animation.IsPlaying("WallJumpAnimation"));
			// The wall jump leaves at 19.6 back along x and 19.6 up.
			Assert.Equal(-19.6f, ch.velocity.x, 1);
			Assert.Equal(19.6f, ch.velocity.y, 1);
			NoErrors();
		}

		/// <summary>
		/// The air meter's value, read from the first vertical scrollbar GUI control. It is −1 when
		/// no scrollbar is drawn, which is how the test tells that the swimmer has left the water.
		/// </summary>
		static float Air()
		{
			GUIControl bar = GUI.Controls.Find(c => c.Kind == "VerticalScrollbar");
			return bar == null ? -1 : bar.Value;
		}

		[Fact]
		public void Job16_WaterSinksTheSwimmerStrokesLiftItAirDrainsABubbleRefillsAndJumpingOutAtTheSurface()
		{
			SpawnPlayer spawn = PlayerKit.Level(1);
			// The spawn moves to (20, 8), inside the water box spanning y 0 to 10, so the player
			// starts in the water.
			spawn.transform.position = new Vector3(20, 8, 0);
			GameObject water = Area<WaterArea>("Water", new Vector3(20, 5, 0), new Vector3(20, 10, 10), "Water");
			// WaterWaves gets two vertices to move; the test later checks that vertex 0 has left
			// the origin.
			water.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.one } };
			water.AddComponent<WaterWaves>();
			// The surface trigger spans y 9.5 to 10.5, at the top of the water.
			Area<WaterSurface>("Surface", new Vector3(20, 10, 0), new Vector3(20, 1, 10), "Water");
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			Assert.NotNull(GameObject.Find("Splash(Clone)"));
			Run(1);
			Assert.True(p.animation.IsPlaying("WaterAnimation"));
			// The body sinks at a steady −2.4.
			Assert.Equal(-2.4f, ch.velocity.y, 1);
			float y = p.transform.position.y;
			Press("Jump1");
			Run(0.3f);
			Assert.True(p.transform.position.y > y + 0.3f);
			Assert.True(p.animation.IsPlaying("WaterAnimation"));
			Assert.NotEqual(Vector3.zero, water.GetComponent<MeshFilter>().mesh.vertices[0]);
			// Air: 2.5 a second, shown while swimming; a bubble gives 70 back, up to 100.
			Run(8);
			// Time.time counts from the test's start, so after 8 s more the meter should read 100
			// minus 2.5 per elapsed second, within 0.2. At about 9.5 s that is near 76.
			Assert.InRange(Air(), 100 - 2.5f * Time.time, 100.2f - 2.5f * Time.time);
			NoErrors();
			Add<AirBubble>(Box("Bubble", p.transform.position, Vector3.one, true));
			Run(1.1f);
			// The bubble adds 70, so about 76 + 70 is capped at 100. Its collider is then switched
			// off, so the bubble works once.
			Assert.Equal(100f, Air(), 0);
			Assert.False(GameObject.Find("Bubble").collider.enabled);

			// Strokes reach the surface, where jump leaves the water.
			for (int i = 0; i < 40 && p.transform.position.y < 13; i++)
			{
				Press("Jump1");
				Run(0.2f);
			}
			Assert.True(p.transform.position.y >= 13);
			// Out of the water the meter is no longer drawn, and the body plays the in-air clip.
			Assert.Equal(-1f, Air());
			Assert.True(p.animation.IsPlaying("InAirSmoothingAnimation"));
		}

		/// <summary>
		/// Player 1's pick-up/drop and use buttons.
		/// </summary>
		const string PickUp = "Pick Up or Drop item1", Use = "Use Item1";

		/// <summary>An item as it lies in a level: a trigger box with its script (Item is itself), an
		/// AudioSource, the named clips, and a kinematic Rigidbody if it flies.</summary>
		static T Item<T>(string name, float x, bool flies, params string[] clips) where T : MonoBehaviour
		{
			GameObject go = Box(name, new Vector3(x, 0.5f, 0), Vector3.one, true);
			go.AddComponent<AudioSource>();
			if (flies) go.AddComponent<Rigidbody>().isKinematic = true;
			// T must declare a public field named Item. Otherwise GetField returns null and this
			// setup throws.
			T t = Add<T>(go, i => typeof(T).GetField("Item").SetValue(i, go.transform));
			foreach (string c in clips) go.animation.AddClip(new AnimationClip { name = c }, c);
			return t;
		}

		static void WalkTo(RunandCrouch p, float x)
		{
			// Walks toward x from either side and stops within 0.2 of it or after 10 s; the
			// RunUntil result is not checked. A further 0.3 s then runs with no input.
			Input.SetAxis("Vertical1", x > p.transform.position.x ? 1 : -1);
			Engine.RunUntil(() => System.Math.Abs(p.transform.position.x - x) < 0.2f, 10);
			Input.SetAxis("Vertical1", 0);
			Run(0.3f);
		}

		[Fact]
		public void Job17_ABombIsThrownAtACrateThenAStarAndASnowballArePickedUpAndThrown()
		{
			PlayerKit.Level(1);
			// The bomb lies in an empty whose Destroyable sets off the explosion that follows it.
			GameObject spot = Obj("BombEmpty", new Vector3(3, 0.5f, 0));
			// The relay is a Destroyable that sends "Activate" to ObjectToSendTo instead of using
			// its own effect, and it emits no particles.
			Destroyable relay = Add<Destroyable>(spot, d => { d.UseOtherFunction = true; d.TheFunction = "Activate"; d.EmitPS = false; });
			Bombpickup bomb = Item<Bombpickup>("Bomb", 3, true, "Bomb", "BombThrown");
			bomb.transform.parent = spot.transform;
			// The bomb starts as a child of the empty, which is also its Itemempty.
			bomb.Itemempty = spot.transform;
			GameObject boom = Obj("Explosion", new Vector3(3, 0.5f, 0), spot.transform);
			boom.AddComponent<ParticleEmitter>().emit = false;
			Add<Activateexplosion>(boom, a => { a.Item = bomb.transform; a.ItemEmpty = spot.transform; });
			// The link is set only once the explosion object exists.
			relay.ObjectToSendTo = boom.transform;
			// The crate stands at x 8, 5 units past the bomb, and is tagged so the blast destroys
			// it.
			Add<Destroyable>(Box("Crate", new Vector3(8, 2, 0), new Vector3(2, 4, 2))).tag = "Destroyable";
			Shurikenpickup star = Item<Shurikenpickup>("Shuriken", 14, false, "ShurikenThrown");
			Snowball ball = Item<Snowball>("Snowball", 30, true);
			Box("Wall", new Vector3(20, 2, 0), new Vector3(2, 4, 4));
			Box("Wall2", new Vector3(37, 2, 0), new Vector3(2, 4, 4));
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			Transform bone = PlayerKit.Part(p, "Itembone");

			WalkTo(p, 2.8f);
			Press(PickUp);
			// Pick-up reparents the bomb onto the hand bone and throwing detaches it. Within 2 s
			// the bomb and the crate are gone, the explosion emits and a PS clone appears.
			Assert.Same(bone, bomb.transform.parent);
			Press(Use);
			Frames();
			Assert.True(p.animation.IsPlaying("ItemthrowAnimation"));
			Assert.Null(bomb.transform.parent);
			Assert.True(Engine.RunUntil(() => bomb == null, 2));
			Assert.Null(GameObject.Find("Crate"));
			Assert.True(boom.particleEmitter.emit);
			Assert.NotNull(GameObject.Find("PS(Clone)"));
			Run(1);

			// Hands free again: the star is taken, thrown from the wall-jump area, and stops at the wall.
			WalkTo(p, 13.8f);
			Press(PickUp);
			Assert.Same(bone, star.transform.parent);
			Press(Use);
			// On Use the star appears at the WallJumpArea's x. It then flies until it stops
			// against Wall, whose face is at x 19.
			Assert.Equal(PlayerKit.Part(p, "WallJumpArea").position.x, star.transform.position.x, 1);
			Assert.True(Engine.RunUntil(() => star.Stopped, 3));
			Assert.InRange(star.transform.position.x, 18, 19);
			Run(1);

			WalkTo(p, 29.8f);
			Press(PickUp);
			Assert.Same(PlayerKit.Part(p, "Itembone"), ball.transform.parent);
			Press(Use);
			Assert.True(ball.Thrown);
			// The thrown snowball must be destroyed within 0.6 s.
			Assert.True(Engine.RunUntil(() => ball == null, 0.6f));
			NoErrors();
		}

		[Fact]
		public void Job17_ABombThrownTheAlternativeWayStopsAfterTwoSecondsAndBlowsUpAtItsFuse()
		{
			PlayerKit.Level(1);
			// The same bomb setup as the first bomb test, without the explosion or the crate.
			GameObject spot = Obj("BombEmpty", new Vector3(3, 0.5f, 0));
			Add<Destroyable>(spot, d => { d.UseOtherFunction = true; d.TheFunction = "Activate"; d.EmitPS = false; });
			Bombpickup bomb = Item<Bombpickup>("Bomb", 3, true, "Bomb", "BombThrown");
			bomb.transform.parent = spot.transform;
			bomb.Itemempty = spot.transform;
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			WalkTo(p, 2.8f);
			Press(PickUp);
			Press("Use Item Alternative1");
			Assert.True(bomb.Thrownalt);
			// The push ends after 2 s; the fuse still blows it up at 3 s.
			Run(2.1f);
			Vector3 at = bomb.transform.position;
			Run(0.7f);
			// Over the 0.7 s after the push ends, x does not change; the bomb is gone by about 3.3
			// s in total.
			Assert.Equal(at.x, bomb.transform.position.x, 3);
			Assert.True(Engine.RunUntil(() => bomb == null, 0.5f));
			NoErrors();
		}

		[Fact]
		public void Job17_AHammerAndAStaffAreUsedInHandThenGlovesLiftACrateThatIsThrownAtABox()
		{
			PlayerKit.Level(1);
			Hammer hammer = Item<Hammer>("Hammer", 3, false);
			// The head is a child trigger of the hammer, disabled at start and set to destroy what
			// it hits.
			GameObject head = Box("Head", new Vector3(3, 1.5f, 0), Vector3.one, true);
			head.transform.parent = hammer.transform;
			hammer.HammerHead = head.transform;
			Add<HammerHead>(head, h => { h.Disableatstart = true; h.DestroyStuff = true; });
			ElementStaff staff = Item<ElementStaff>("Staff", 10, false);
			ItemCarryOnly basket = Item<ItemCarryOnly>("Basket", 16, false);
			PowerGloves gloves = Item<PowerGloves>("Gloves", 22, false);
			// Joint1 is a child of the gloves. Each side gets a Wrist and a Hand under it, plus a
			// HandTip under the hand and a Thumb under the wrist, all stored into the R or L
			// fields by name through reflection.
			gloves.Joint1 = Obj("Joint1", new Vector3(22, 0.5f, 0), gloves.transform).transform;
			foreach (string side in new[] { "R", "L" })
			{
				Transform wrist = Obj(side + "Wrist", gloves.Joint1.position, gloves.Joint1).transform, hand = Obj(side + "Hand", wrist.position, wrist).transform;
				foreach (var f in new[] { "Wrist", "Hand", "HandTip", "Thumb" })
					typeof(PowerGloves).GetField(side + f).SetValue(gloves, f == "Wrist" ? wrist : f == "Hand" ? hand : Obj(side + f, hand.position, f == "Thumb" ? wrist : hand).transform);
			}
			// The crate lies under CrateSpot, and after the throw it is expected back under that
			// spot.
			GameObject spot = Obj("CrateSpot", new Vector3(28, 0.5f, 0));
			GameObject crate = Box("Crate", new Vector3(28, 0.5f, 0), Vector3.one, true);
			crate.transform.parent = spot.transform;
			crate.AddComponent<Rigidbody>().isKinematic = true;
			crate.AddComponent<AudioSource>();
			crate.AddComponent<ParticleEmitter>().emit = false;
			Add<HeavyObject>(crate, h => h.Item = crate.transform);
			Add<ThrowableObject>(crate, t => { t.SideSpeed = 1000; t.UpSpeed = 500; });
			Add<PlaySound>(crate);
			Add<EmitterControl>(crate);
			// Its solid body turns into a smashing trigger once thrown.
			GameObject body = Box("CrateBody", crate.transform.position, Vector3.one);
			body.transform.parent = crate.transform;
			Add<HeavyObjectCollider>(body, c => { c.ThisObject = body.transform; c.DestroyStuff = true; });
			Add<Triggercontrol>(body);
			// The box spans x 40 to 44 up to y 10; it is the target of the thrown crate.
			Add<Destroyable>(Box("Box", new Vector3(42, 5, 0), new Vector3(4, 10, 4))).tag = "Destroyable";
			ItemCarryOnly stone = Item<ItemCarryOnly>("Stone", 33, false);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();

			// The hammer swings from the hand and smashes what is below it, then goes back on the bone.
			WalkTo(p, 2.6f);
			Press(PickUp);
			Assert.Same(PlayerKit.Part(p, "Itembone"), hammer.transform.parent);
			Transform palm = PlayerKit.Part(p, "HandPlacement");
			// The rock is placed under the hand placement after pickup, so the swing lands on it.
			Add<Destroyable>(Box("Rock", new Vector3(palm.position.x, 0.5f, 0), Vector3.one)).tag = "Destroyable";
			Press(Use);
			// Use moves the hammer from Itembone to HandPlacement for the swing. After 1.5 s it is
			// back on Itembone and the rock is destroyed.
			Assert.Same(palm, hammer.transform.parent);
			Assert.True(p.animation.IsPlaying("HammerAnimation"));
			Run(1.5f);
			Assert.Null(GameObject.Find("Rock"));
			Assert.Same(PlayerKit.Part(p, "Itembone"), hammer.transform.parent);
			Press(PickUp);
			Assert.Null(hammer.transform.parent);

			WalkTo(p, 9.6f);
			Press(PickUp);
			Press(Use);
			Run(0.3f);
			Assert.True(p.animation.IsPlaying("StaffAnimation"));
			// The staff's use spawns a Projectile clone.
			Assert.NotNull(GameObject.Find("Projectile(Clone)"));
			Run(1);
			Press(PickUp);
			Assert.Null(staff.transform.parent);

			// A carry-only basket is held through Use and put down again.
			WalkTo(p, 15.6f);
			Press(PickUp);
			Press(Use);
			Run(0.5f);
			Assert.True(basket.Equipped);
			Press(PickUp);
			Assert.False(basket.Equipped);
			Assert.Null(basket.transform.parent);

			WalkTo(p, 21.6f);
			Press(PickUp);
			// Putting on the gloves parents each glove part to the matching hand placement on the
			// body.
			Assert.Same(PlayerKit.Part(p, "HandPlacementWrist"), gloves.RWrist.parent);
			Assert.Same(PlayerKit.Part(p, "HandPlacementThumbLeft"), gloves.LThumb.parent);

			// With gloves on, Use lifts the crate; carrying it walks slowly and cannot jump.
			WalkTo(p, 27.4f);
			Press(Use);
			Assert.True(p.animation.IsPlaying("HeavyPickupAnim"));
			Assert.True(crate.audio.isPlaying && crate.particleEmitter.emit);
			Run(1.2f);
			Assert.Same(PlayerKit.Part(p, "HandPlacementWrist"), crate.transform.parent);
			Input.SetAxis("Vertical1", 1);
			Press("Jump1");
			Run(0.5f);
			// While carrying, the body walks at 3 and stays grounded although jump was pressed.
			Assert.Equal(3f, ch.velocity.x, 1);
			Assert.True(ch.isGrounded);
			Input.SetAxis("Vertical1", 0);
			Run(0.3f);
			Press(Use);
			Assert.True(p.animation.IsPlaying("HeavyThrowAnim"));
			Run(0.5f);
			// After the throw the crate is back under CrateSpot, moves at more than 15 along x,
			// and breaks Box within 1.5 s.
			Assert.Same(spot.transform, crate.transform.parent);
			Assert.True(crate.rigidbody.velocity.x > 15);
			Assert.True(Engine.RunUntil(() => GameObject.Find("Box") == null, 1.5f));
			// The gloves stay on through the throw; the next press takes them off, then the next item is taken.
			Assert.True(gloves.Equipped);
			Press(PickUp);
			Assert.False(gloves.Equipped);
			// The test waits 0.6 s after taking the gloves off before the next pick-up, as the
			// last items test also does.
			Run(0.6f);
			WalkTo(p, 32.6f);
			Press(PickUp);
			Assert.True(stone.Equipped);
			// No script of the game has Play2, the heavy object's throw sound.
			Assert.Equal(new[] { "Error: SendMessage Play2 has no receiver! (Crate)" }, Debug.Messages.FindAll(m => m.StartsWith("Error")));
		}

		[Fact]
		public void Job17_APlayerCarriesAnotherAndThrowsIt()
		{
			// Level(1, 2) gives Matt to player 1 and Chip to player 2.
			PlayerKit.Level(1, 2);
			Frames(2);
			RunandCrouch p1 = PlayerKit.Body(1), p2 = PlayerKit.Body(2);
			// Player 2 steps into player 1's front area; empty-handed, player 1 lifts it.
			Input.SetAxis("Vertical2", 1);
			Engine.RunUntil(() => p2.transform.position.x > 0.5f, 1);
			Input.SetAxis("Vertical2", 0);
			Run(0.3f);
			Press(PickUp);
			Assert.Same(PlayerKit.Part(p1, "PlayerCarryPos"), p2.transform.parent);
			Assert.True(p1.animation.IsPlaying("HeavyPickupAnim"));
			// While carried, player 2 has no control. The 1.5 s that follows lets the lift finish
			// before player 1 walks.
			Assert.False(p2.GetComponent<CharacterMotor>().canControl);
			Run(1.5f);
			Input.SetAxis("Vertical1", 1);
			Run(0.5f);
			Input.SetAxis("Vertical1", 0);
			Assert.True(p1.animation.IsPlaying("HeavyWalkAnim"));
			// The carried body follows PlayerCarryPos within 0.5.
			Assert.True(Vector3.Distance(p2.transform.position, PlayerKit.Part(p1, "PlayerCarryPos").position) < 0.5f);
			Press(Use);
			Run(0.5f);
			Assert.Null(p2.transform.parent);
			Assert.True(p2.GetComponent<CharacterMotor>().canControl);
			// Once thrown, player 2 is unparented and regains control, leaves at more than 15
			// along x, and lands more than 6 units ahead of player 1.
			Assert.True(p2.GetComponent<CharacterController>().velocity.x > 15);
			Assert.True(Engine.RunUntil(() => p2.animation.IsPlaying("LandingAnimation"), 3));
			Assert.True(p2.transform.position.x > p1.transform.position.x + 6);
			NoErrors();
		}

		/// <summary>
		/// A child trigger box offset by (x, y) from the parent, tagged like the parent and
		/// carrying T.
		/// </summary>
		static GameObject Part<T>(GameObject parent, string name, float x, float y, Vector3 size) where T : MonoBehaviour
		{
			GameObject go = Box(name, parent.transform.position + new Vector3(x, y, 0), size, true);
			go.transform.parent = parent.transform;
			go.tag = parent.tag;
			Add<T>(go);
			return go;
		}

		[Fact]
		public void Job17_AShellKickedFromBehindSlidesAwayUntilThePlayerJumpsOnIt()
		{
			PlayerKit.Level(1);
			GameObject shell = Box("Shell", new Vector3(10, 0.5f, 0), Vector3.one);
			// An Enemy-tagged shell with a Rigidbody at x 10. Danger strips sit at ±0.6, kick
			// zones at ±0.8, and a stop zone 2.1 above.
			shell.tag = "Enemy";
			shell.AddComponent<Rigidbody>();
			KickAble kick = Add<KickAble>(shell);
			shell.animation.wrapMode = WrapMode.Loop;
			kick.DangerAreaLeft = Part<DamagePlayer>(shell, "DangerLeft", -0.6f, 0, new Vector3(0.2f, 1, 1)).transform;
			kick.DangerAreaRight = Part<DamagePlayer>(shell, "DangerRight", 0.6f, 0, new Vector3(0.2f, 1, 1)).transform;
			kick.LeftArea = Part<PlayerKick>(shell, "KickLeft", -0.8f, 0, new Vector3(0.6f, 1, 1)).transform;
			kick.RightArea = Part<PlayerKick>(shell, "KickRight", 0.8f, 0, new Vector3(0.6f, 1, 1)).transform;
			// Each kick zone is given the shell, its own side and the opposite zone.
			foreach (Transform side in new[] { kick.LeftArea, kick.RightArea })
			{
				PlayerKick k = side.GetComponent<PlayerKick>();
				k.MainObject = shell.transform;
				k.LeftSide = side == kick.LeftArea;
				k.RightSide = !k.LeftSide;
				k.OtherSide = k.LeftSide ? kick.RightArea : kick.LeftArea;
			}
			Part<KickAbleStop>(shell, "Stop", 0, 2.1f, new Vector3(1.2f, 1, 1.2f)).GetComponent<KickAbleStop>().MainObject = shell.transform;
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			Input.SetAxis("Vertical1", 1);
			// Walking from x 0, the player reaches the left kick zone first. The shell is marked
			// kicked from the left and moves at +10, and only the right danger strip, on the side
			// it moves toward, is on.
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("KickAnimation"), 3));
			Input.SetAxis("Vertical1", 0);
			Run(0.8f);
			Assert.True(kick.Kicked && kick.Left);
			Assert.Equal(10f, shell.rigidbody.velocity.x, 1);
			Assert.True(shell.animation.IsPlaying("KickedAnimation"));
			Assert.True(kick.DangerAreaRight.collider.enabled);
			Assert.False(kick.DangerAreaLeft.collider.enabled);

			// Running, the player catches up and jumps onto the stop zone above the shell. Kicked
			// clears and the shell's velocity is zero.
			Input.SetButton("Run1", true);
			Input.SetAxis("Vertical1", 1);
			Engine.RunUntil(() => p.transform.position.x > shell.transform.position.x - 3, 5);
			Press("Jump1");
			Assert.True(Engine.RunUntil(() => !kick.Kicked, 1));
			Frames();
			Assert.Equal(Vector3.zero, shell.rigidbody.velocity);
			NoErrors();
		}

		[Fact]
		public void Spawning_AMissingCheckpointObjectKeepsTheStartAndRestartLevelForgetsTheCheckpoint()
		{
			// Two lives and checkpoint 3, but the level has only an object named CheckPoint, which
			// matches checkpoint 1, so the start at x 0 is kept.
			PlayerPrefs.SetInt("TotalLives", 2);
			PlayerPrefs.SetInt("HasReachedCheckPoint", 3);
			Engine.RegisterLevel(2, "Cave", () => { Obj("CheckPoint", new Vector3(40, 1, 0)); PlayerKit.Level(6); });
			Application.LoadLevel(2);
			Frames(3);
			Assert.Equal(0f, PlayerKit.Body().transform.position.x, 3);
			// Level(6) is Drake.
			Assert.Equal("Drake(Clone)", PlayerKit.Body().transform.parent.name);
			PlayerKit.Body().SendMessage("Kill");
			Run(1);
			Assert.True(Drawn("Restart from checkpoint"));
			// Restart Level clears HasReachedCheckPoint, so the next death offers only Restart
			// Level.
			Click("Restart Level");
			Frames(3);
			Assert.Equal(0, PlayerPrefs.GetInt("HasReachedCheckPoint"));
			Assert.Equal(0f, PlayerKit.Body().transform.position.x, 3);
			Run(1);
			PlayerKit.Body().SendMessage("Kill");
			Run(1);
			Assert.True(Drawn("Restart Level"));
			Assert.False(Drawn("Restart from checkpoint"));
		}

		[Fact]
		public void Job15_TheHandWalksAndRunsTheSideMoverFollowsTheAxisAndFallsTheTurnerTurns()
		{
			GameObject hand = Obj("Hand");
			hand.AddComponent<AudioSource>();
			Animation a = hand.AddComponent<Animation>();
			a.AddClip(new AnimationClip { name = "HandWalking" });
			a.AddClip(new AnimationClip { name = "HandIdle" });
			// The hand has walk and idle clips, with a walk speed of 2 and a run speed of 3.
			Add<HandMovement>(hand, h => { h.Walkspeed = 2; h.Runspeed = 3; });
			GameObject mover = Obj("Mover");
			Add<Movement>(mover);
			// The ground spans x 0 to 40, with its top at y 0.
			Box("Ground", new Vector3(20, -0.5f, 0), new Vector3(40, 1, 4));
			GameObject lander = Obj("Lander", new Vector3(20, 1, 0));
			Add<Movement>(lander);
			GameObject turner = Obj("Turner");
			Add<Turncharacter>(turner, t => t.turnSpeed = 180);
			Frames();
			Assert.True(a.IsPlaying("HandIdle"));
			Input.SetButton("Vertical", true);
			Input.SetButton("Run", true);
			Input.SetAxis("Horizontal", 1);
			Frames();
			Assert.True(a.IsPlaying("HandWalking"));
			// With Run held, the walking clip plays at the run speed of 3.
			Assert.Equal(3f, a["HandWalking"].speed);
			Run(1);
			// In that second the mover passes 2.5 along x and drops below −1, while the lander
			// rests on the ground's top.
			Assert.True(mover.transform.position.x > 2.5f && mover.transform.position.y < -1f);
			// The side mover lands on the ground and jumps off it.
			Assert.InRange(lander.transform.position.y, 0f, 0.1f);
			Press("space");
			Run(0.2f);
			Assert.True(lander.transform.position.y > 0.5f);
			turner.SendMessage("Turnpos");
			Run(1);
			// At 180 degrees a second, Turnpos reaches 90 within a second. Turnneg then carries it
			// on to 270, another 180 degrees in one more second.
			Assert.Equal(90f, turner.transform.eulerAngles.y, 1);
			turner.SendMessage("Turnneg");
			Frames();
			Assert.InRange(turner.transform.eulerAngles.y, 91f, 100f);
			Run(1);
			Assert.Equal(270f, turner.transform.eulerAngles.y, 1);
		}

		[Fact]
		public void Moving_CrouchingWhileWalkingDoesNotSlideAndAWallJumpNeedsToBeOffTheGround()
		{
			PlayerKit.Level(1);
			Box("Wall", new Vector3(3, 5, 0), new Vector3(2, 10, 10));
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			// Crouching while walking back gives a crouch-walk at −3 rather than a slide, which
			// needs Run1 held.
			Input.SetAxis("Vertical1", -1);
			Run(0.3f);
			Input.SetAxis("Horizontal1", 1);
			Frames(2);
			Input.SetAxis("Horizontal1", 0);
			Run(0.5f);
			Assert.True(p.animation.IsPlaying("CrouchWalkAnimation"));
			Assert.Equal(-3f, ch.velocity.x, 1);
			Input.SetAxis("Horizontal1", -1);
			Frames();
			Input.SetAxis("Horizontal1", 0);
			// Standing against the wall, jump is a plain jump, not a kick off the wall.
			Input.SetAxis("Vertical1", 1);
			Engine.RunUntil(() => p.transform.position.x > 1.5f, 2);
			Press("Jump1");
			Frames();
			// Against the wall but still grounded, jump gives the normal 7 forward and 12 up.
			Assert.Equal(7f, ch.velocity.x, 1);
			Assert.Equal(12f, ch.velocity.y, 1);
		}

		[Fact]
		public void Items_ACrateNeedsGlovesAndAHeldItemIsDroppedBeforeAnotherIsTaken()
		{
			PlayerKit.Level(1);
			GameObject crate = Box("Crate", new Vector3(2, 0.5f, 0), Vector3.one, true);
			Add<HeavyObject>(crate, h => h.Item = crate.transform);
			ItemCarryOnly basket = Item<ItemCarryOnly>("Basket", 6, false);
			ItemCarryOnly pot = Item<ItemCarryOnly>("Pot", 7.5f, false);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			WalkTo(p, 1.8f);
			// Without gloves, Use neither equips nor lifts the crate.
			Press(Use);
			Run(1.2f);
			Assert.False(crate.GetComponent<HeavyObject>().Equipped);
			Assert.Null(crate.transform.parent);

			WalkTo(p, 5.8f);
			Press(PickUp);
			Assert.True(basket.Equipped);
			WalkTo(p, 7.3f);
			Run(0.3f);
			// With the basket held, pick-up near the pot only drops the basket. After 0.6 s the
			// next press takes the pot.
			Press(PickUp);
			Assert.False(basket.Equipped || pot.Equipped);
			Run(0.6f);
			Press(PickUp);
			Assert.True(pot.Equipped);
			NoErrors();
		}
	}
}
