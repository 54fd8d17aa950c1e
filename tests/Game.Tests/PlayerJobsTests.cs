using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 14 to 17: spawning, moving, climbing and swimming, items; the scenes come from PlayerKit.</summary>
	public class PlayerJobsTests : SceneTest
	{
		static Camera Cam(RunandCrouch body) { return body.ThisPlayersCamera.camera; }

		static void Press(string button)
		{
			Input.SetButton(button, true);
			Frames();
			Input.SetButton(button, false);
		}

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
			PlayerPrefs.SetInt("HasReachedCheckPoint", 2);
			Obj("CheckPoint2", new Vector3(30, 1, 0));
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
			Assert.True(GameObject.Find("SharedCamera").camera.enabled);

			// No lives left: both die, game over; only Back to Map is offered.
			p1.SendMessage("Kill");
			p2.SendMessage("Kill");
			Run(1);
			Assert.True(GameObject.Find("Playerspawn").GetComponent<SpawnPlayer>().GameOver);
			Assert.True(Drawn("The heroes are dead..."));
			Assert.False(Drawn("Restart Level") || Drawn("Restart from checkpoint"));
			NoErrors();
			Click("Back to Map");
			Assert.Equal("Map", Engine.LoadedLevels[0].Value);
			Assert.Equal(0, PlayerPrefs.GetInt("HasReachedCheckPoint"));
		}

		[Fact]
		public void Job14_OnePlayerWithLivesGetsTheFullViewAndRestartsFromTheCheckpoint()
		{
			PlayerPrefs.SetInt("TotalLives", 3);
			PlayerPrefs.SetInt("HasReachedCheckPoint", 1);
			Engine.RegisterLevel(4, "Forest", () => { Obj("CheckPoint", new Vector3(50, 1, 0)); PlayerKit.Level(4); });
			Application.LoadLevel(4);
			Frames(3);
			RunandCrouch p = PlayerKit.Body(1);
			Assert.Equal(50f, p.transform.position.x, 3);
			Assert.True(Cam(p).enabled);
			Assert.Equal(new Rect(0, 0, 1, 1), Cam(p).rect);
			Assert.False(GameObject.Find("SharedCamera").camera.enabled);
			// Huey's skill turns him invisible through PlayerMaterialChanger, then back.
			Input.SetButton("Character Skill1", true);
			Frames(2);
			Transform skin = PlayerKit.Part(p, "Body");
			Assert.Equal("InvisiblePlayer", p.tag);
			Assert.Equal("Invisible", skin.renderer.material.name);
			Run(2.5f);
			Assert.Equal("Player", p.tag);
			Assert.Equal("NormalMat", skin.renderer.material.name);

			p.SendMessage("Kill");
			Run(1);
			Assert.True(Drawn("Restart Level"));
			NoErrors();
			Click("Restart from checkpoint");
			Assert.Equal(2, Engine.LoadedLevels.Count);
			Frames(2);
			Assert.Equal(50f, PlayerKit.Body(1).transform.position.x, 3);
		}

		[Fact]
		public void Job15_AxesWalkAndRunCrouchShrinksTheBodyRunningCrouchSlidesAndJumpsLandFromTheGround()
		{
			PlayerKit.Level(1);
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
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
			Frames(10);
			float vy = ch.velocity.y;
			Input.SetButton("Jump1", true);
			Frames(2);
			Assert.True(ch.velocity.y < vy);
			Input.SetButton("Jump1", false);
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("LandingAnimation"), 3));
			Assert.Equal(ground, p.transform.position.y, 2);
			Assert.NotNull(GameObject.Find("Landingeffect(Clone)"));
			NoErrors();
		}

		[Fact]
		public void Job16_WallsAndRoofsAreClimbedALowRoofForcesACrouchAndWallsAreJumpedOff()
		{
			PlayerKit.Level(1);
			Area<WallClimbArea>("ClimbWall", new Vector3(5, 5, 0), new Vector3(2, 10, 10));
			Area<RoofClimbArea>("Roof", new Vector3(18, 4.5f, 0), new Vector3(10, 1, 10));
			Box("LowRoof", new Vector3(35, 2.65f, 0), new Vector3(10, 0.7f, 10));
			Box("Wall", new Vector3(56, 5, 0), new Vector3(2, 10, 10));
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			Input.SetAxis("Vertical1", 1);
			Engine.RunUntil(() => p.transform.position.x > 1.5f, 2);
			Press("Jump1");
			Assert.True(Engine.RunUntil(() => p.animation.IsPlaying("WallClimbAnimation"), 1));
			// Holding crouch's opposite climbs up; jump pushes off backwards.
			Input.SetAxis("Vertical1", 0);
			Input.SetAxis("Horizontal1", -1);
			Run(0.3f);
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
			Engine.RunUntil(() => p.transform.position.x > 41f, 5);
			Assert.True(p.animation.IsPlaying("CrouchWalkAnimation"));
			Input.SetAxis("Horizontal1", -1);
			Frames();
			Input.SetAxis("Horizontal1", 0);

			// Pressing into a wall in the air slides down it; jump kicks off it the other way.
			Engine.RunUntil(() => p.transform.position.x > 51f, 5);
			Press("Jump1");
			Assert.True(Engine.RunUntil(() => ch.velocity.y < -1 && ch.velocity.y > -2, 1));
			Input.SetAxis("Vertical1", 0);
			Press("Jump1");
			Frames();
			Assert.True(p.animation.IsPlaying("WallJumpAnimation"));
			Assert.Equal(-19.6f, ch.velocity.x, 1);
			Assert.Equal(19.6f, ch.velocity.y, 1);
			NoErrors();
		}

		static float Air()
		{
			GUIControl bar = GUI.Controls.Find(c => c.Kind == "VerticalScrollbar");
			return bar == null ? -1 : bar.Value;
		}

		[Fact]
		public void Job16_WaterSinksTheSwimmerStrokesLiftItAirDrainsABubbleRefillsAndJumpingOutAtTheSurface()
		{
			SpawnPlayer spawn = PlayerKit.Level(1);
			spawn.transform.position = new Vector3(20, 8, 0);
			GameObject water = Area<WaterArea>("Water", new Vector3(20, 5, 0), new Vector3(20, 10, 10), "Water");
			water.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.one } };
			water.AddComponent<WaterWaves>();
			Area<WaterSurface>("Surface", new Vector3(20, 10, 0), new Vector3(20, 1, 10), "Water");
			Frames(2);
			RunandCrouch p = PlayerKit.Body();
			CharacterController ch = p.GetComponent<CharacterController>();
			Assert.NotNull(GameObject.Find("Splash(Clone)"));
			Run(1);
			Assert.True(p.animation.IsPlaying("WaterAnimation"));
			Assert.Equal(-2.4f, ch.velocity.y, 1);
			float y = p.transform.position.y;
			Press("Jump1");
			Run(0.3f);
			Assert.True(p.transform.position.y > y + 0.3f);
			Assert.True(p.animation.IsPlaying("WaterAnimation"));
			Assert.NotEqual(Vector3.zero, water.GetComponent<MeshFilter>().mesh.vertices[0]);
			// Air: 2.5 a second, shown while swimming; a bubble gives 70 back, up to 100.
			Run(8);
			Assert.InRange(Air(), 100 - 2.5f * Time.time, 100.2f - 2.5f * Time.time);
			NoErrors();
			Add<AirBubble>(Box("Bubble", p.transform.position, Vector3.one, true));
			Run(1.1f);
			Assert.Equal(100f, Air(), 0);
			Assert.False(GameObject.Find("Bubble").collider.enabled);

			// Strokes reach the surface, where jump leaves the water.
			for (int i = 0; i < 40 && p.transform.position.y < 13; i++)
			{
				Press("Jump1");
				Run(0.2f);
			}
			Assert.True(p.transform.position.y >= 13);
			Assert.Equal(-1f, Air());
			Assert.True(p.animation.IsPlaying("InAirSmoothingAnimation"));
		}
	}
}