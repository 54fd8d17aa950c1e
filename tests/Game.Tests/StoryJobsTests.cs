/*
 * Builds each cutscene or camera rig from the SceneTest helpers, wires the director's inspector
 * fields, runs frames, then checks the enabled cameras, poses, face materials, drawn labels, log
 * lines, played music and loaded level. Play is the shared driver: each frame it appends to the
 * said and shots lists, which belong to the test instance. Speeches must run after Add, because
 * Add's fill step only touches asset fields while Speeches overwrites the speech strings with
 * their own names so that drawn labels can be matched against them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// xUnit builds a new instance for every test and every InlineData row, so said and shots start
	/// empty each time.
	/// </summary>
	public class StoryJobsTests : SceneTest
	{
		// ---- helpers: a cutscene's cameras, actors, and a run that reads back what it showed ----

		readonly List<string> said = new List<string>(), shots = new List<string>();

		/// <summary>A scene camera, off unless said, that takes Turnoncam/Turnoffcam (Camcontrol).</summary>
		static Transform Cam(string name, bool on = false)
		{
			GameObject go = Obj(name);
			// Cameras start disabled unless asked; shots only records enabled cameras, so a
			// director has to switch each one on for it to count as a shot.
			go.AddComponent<Camera>().enabled = on;
			Add<Camcontrol>(go);
			return go.transform;
		}

		/// <summary>
		/// A bare marker transform, used as a target position or a spot an actor should end at.
		/// </summary>
		static Transform At(string name, float x, float y = 0, float z = 0) { return Obj(name, new Vector3(x, y, z)).transform; }

		/// <summary>A face part with its renderer and material script.</summary>
		static Transform Part<T>(string name, GameObject parent) where T : MonoBehaviour
		{
			// Parented to the actor so it moves with it; the renderer is what Mat reads the
			// material name from.
			GameObject go = Obj(name, default(Vector3), parent.transform);
			go.AddComponent<Renderer>();
			Add<T>(go);
			return go.transform;
		}

		/// <summary>An actor whose poses loop, so the last one crossfaded is still playing.</summary>
		static GameObject Actor(string name, float x = 0)
		{
			GameObject go = Obj(name, new Vector3(x, 0, 0));
			// With looping clips the last crossfaded state stays enabled after it ends, so Pose
			// still reports it.
			go.AddComponent<Animation>().wrapMode = WrapMode.Loop;
			return go;
		}

		/// <summary>
		/// HitPos sits 5 along z and OldPos at x = 3 in world space; Add runs the callback after
		/// filling assets and before moving clips into the Animation.
		/// </summary>
		static IntroPlayer Player(string name)
		{
			GameObject go = Actor(name);
			return Add<IntroPlayer>(go, p =>
			{
				p.EyeL = Part<ChangeMaterialPlayerEyes>("EyeL", go);
				p.EyeR = Part<ChangeMaterialPlayerEyes>("EyeR", go);
				p.Mouth = Part<ChangeMaterialPlayerMouth>("Mouth", go);
				p.HitPos = At(name + "HitPos", 0, 0, 5);
				p.OldPos = At(name + "OldPos", 3);
			});
		}

		static string Pose(Component c)
		{
			// Returns the first enabled state in the Animation's enumeration order, or null when
			// no state is enabled.
			foreach (AnimationState s in c.animation) if (s.enabled) return s.name;
			return null;
		}

		static string Mat(Transform part) { return part.renderer.material.name; }

		/// <summary>
		/// Tolerance is 0.05 units: (0, 0, 0.04) counts as near the origin, (0, 0, 0.06) does not.
		/// </summary>
		static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.05f; }

		/// <summary>
		/// A dot product above 0.999 means within about 2.56 degrees. When p equals the position,
		/// the normalized zero vector gives a dot of 0, so the result is false.
		/// </summary>
		static bool Faces(Transform t, Vector3 p) { return Vector3.Dot(t.forward, (p - t.position).normalized) > 0.999f; }

		/// <summary>Fills every speech string field with its own name; returns them in declaration order.</summary>
		static List<string> Speeches(MonoBehaviour c)
		{
			List<string> names = new List<string>();
			// GetFields() with no flags returns public fields, static included; the order of the
			// returned names is the order said has to match.
			foreach (FieldInfo f in c.GetType().GetFields())
				if (f.FieldType == typeof(string) && f.Name.StartsWith("Speech")) { f.SetValue(c, f.Name); names.Add(f.Name); }
			return names;
		}

		/// <summary>Runs the scene until a level loads or the time is up, noting each line the
		/// director first draws and each change of the enabled cameras.</summary>
		void Play(MonoBehaviour director, float seconds)
		{
			// One iteration per assumed 0.02 s frame, so 4 seconds gives 200 frames. The loop
			// stops as soon as any level has loaded, and once one has, later calls run no frames.
			for (int i = 0; i < seconds / 0.02f && Engine.LoadedLevels.Count == 0; i++)
			{
				Frames();
				foreach (GUIControl c in GUI.Controls)
					if (c.Kind == "Label" && c.Owner == director && !said.Contains(c.Text)) said.Add(c.Text);
				// Cameras enabled together join as "A+B". Frames with none are skipped and repeats
				// are dropped, so A, nothing, A records one shot.
				string cams = string.Join("+", Camera.allCameras.Select(c => c.name));
				if (cams != "" && (shots.Count == 0 || shots[shots.Count - 1] != cams)) shots.Add(cams);
			}
		}

		// ---- job 51 ----

		[Theory]
		[InlineData("Legend")]
		[InlineData("WizardDefeated")]
		[InlineData("SanctumIntro")]
		[InlineData("Golem")]
		[InlineData("TalkingAndTurning")]
		public void Job51_EachCutscenePlaysFromItsStartToItsEnd(string scene)
		{
			// Each InlineData row runs only its own branch on a fresh engine.
			if (scene == "Legend")
			{
				GameObject dir = Obj("Legend");
				dir.AddComponent<AudioSource>();
				// Fill named the texture asset after its field, so the fade starts on the asset
				// named OriginalfadeOutTexture; 262 expects a swap to the new texture within 4 s,
				// and 273 expects it reverted.
				FadeInOut fade = Add<FadeInOut>(dir, f => f.fadeOutTexture = f.OriginalfadeOutTexture);
				IntroPlayer master = Player("Master"), matt = Player("Matt"), ben = Player("Ben");
				LegendCutscene legend = Add<LegendCutscene>(dir, l =>
				{
					l.FrontCam = Cam("FrontCam"); l.LCam = Cam("LCam"); l.RCam = Cam("RCam"); l.BackCam = Cam("BackCam");
					l.MattCam = Cam("MattCam"); l.BenCam = Cam("BenCam");
					l.Master = master.transform; l.Matt = matt.transform; l.Ben = ben.transform;
				});
				List<string> speech = Speeches(legend);
				// Set so that 274 can show the cutscene leaves the unlock count at 5.
				PlayerPrefs.SetInt("LevelsUnlocked", 5);
				Play(legend, 4);
				Assert.True(Drawn("NewfadeOutTexture"));
				Play(legend, 120);
				Assert.Equal(new[] { "RCam", "BackCam", "MattCam", "LCam", "BenCam" }, shots);
				Assert.Equal(new[] { "Surpriseanim", "Confused", "Confused", "Ziggy" }, new[] { Pose(matt), Mat(matt.EyeL), Mat(matt.EyeR), Mat(matt.Mouth) });
				Assert.Equal("Angryanim", Pose(master));
				Assert.True(Near(master.transform.position, master.OldPos.position));
				Assert.Equal("Stalkanim", Pose(ben));
				Assert.Equal("legendmusic", dir.audio.Played.Single().name);
				// A negative volume shows the music was being faded down when the check ran.
				Assert.True(legend.MusicVolume < 0);
				Play(legend, 10);
				Assert.Equal(speech, said);
				Assert.Equal("OriginalfadeOutTexture", fade.fadeOutTexture.name);
				Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
				Assert.Equal("Map", Engine.LoadedLevels.Single().Value);
			}
			if (scene == "WizardDefeated")
			{
				GameObject dir = Obj("WizardDefeatedCutscene");
				dir.AddComponent<AudioSource>();
				GameObject master = Actor("Master");
				DojoMasterReveal reveal = Add<DojoMasterReveal>(master, m =>
				{
					m.InAirPos = At("InAirPos", 0, 10); m.LandPos = At("LandPos", 0, 0, 10); m.HasBeenHitPos = At("HasBeenHitPos", 0, 0, 20);
				});
				GameObject shade = Actor("RevealCutsceneShade", 30);
				Add<ShadeReveal>(shade, s => s.This = shade.transform);
				GameObject artifact = Box("Artifact", Vector3.zero, Vector3.one, true);
				Add<ArtifactPickup>(artifact);
				GameObject hero = Box("Hero", new Vector3(0, 0, -5), Vector3.one);
				hero.tag = "Player";
				hero.AddComponent<Rigidbody>().useGravity = false;
				WizardDefeatedCutscene wiz = Add<WizardDefeatedCutscene>(dir, w =>
				{
					w.Cam1 = Cam("Cam1"); w.Cam2 = Cam("Cam2"); w.Cam3 = Cam("Cam3"); w.Cam4 = Cam("Cam4"); w.Cam5 = Cam("Cam5");
					w.Master = master.transform; w.Shade = shade.transform; w.PortalPos = At("PortalPos", 5);
				});
				List<string> speech = Speeches(wiz);
				// The hero starts at z = -5, outside the unit trigger box, so the first frame runs
				// with the artifact untouched; moving him to the origin is the touch that starts
				// the cutscene.
				Frames();
				// The hero walks into the artifact.
				hero.transform.position = Vector3.zero;
				Play(wiz, 130);
				Assert.Equal(new[] { "Cam1", "Cam2", "Cam3", "Cam4", "Cam3", "Cam5", "Cam3", "Cam5" }, shots);
				Assert.Equal("Talkanim", Pose(master.transform));
				Assert.True(Near(master.transform.position, reveal.HasBeenHitPos.position));
				Assert.Equal("Idleanim2", Pose(shade.transform));
				// ChangeMat has no receiver in this scene, so the engine is expected to log that
				// rather than throw, which Frames would fail on.
				Assert.True(Logged("SendMessage ChangeMat has no receiver"));
				Assert.True(Near(artifact.transform.position, shade.transform.position));
				// Instantiate names the copy after the prefab Fill made for the field, with
				// "(Clone)" added.
				Assert.True(Near(GameObject.Find("Portalprefab(Clone)").transform.position, wiz.PortalPos.position));
				Assert.Equal("sadmusic", dir.audio.Played.Single().name);
				Play(wiz, 10);
				Assert.Equal(speech, said);
				Assert.Equal("Ultimate Evil", Engine.LoadedLevels.Single().Value);
			}
			if (scene == "SanctumIntro")
			{
				GameObject dir = Obj("Intro");
				dir.AddComponent<AudioSource>();
				// The only camera enabled at the start, standing in for the level's gameplay
				// camera.
				Transform shared = Cam("SharedCamera", true);
				GameObject spawn = Obj("Spawn");
				spawn.AddComponent<AudioSource>();
				Add<SpawnPlayer>(spawn);
				GameObject citizens = Obj("Citizens");
				Add<Destroyable>(citizens);
				INTROWizard wizard = Add<INTROWizard>(Actor("Wizard"), w =>
				{
					w.Intro = dir.transform; w.speed = 4;
					w.Pos1 = At("WizPos1", 20); w.Pos2 = At("WizPos2", 0, 0, 10); w.Pos3 = At("WizPos3", 0, 0, 30);
					w.WallPos = At("WallPos", 5); w.RoofPos = At("RoofPos", 20, 10);
					// A prefab carrying a ParticleEmitter; 365 finds its clone and expects
					// emission to have been switched off.
					w.WallEffect = Prefab("Wall", typeof(ParticleEmitter), typeof(EmitterControl));
				});
				INTRONecklace necklace = Add<INTRONecklace>(Actor("Necklace"), n => { n.Intro = dir.transform; n.Pos1 = At("NecklacePos", 0, 5); });
				MonoBehaviour[] heroes =
				{
					Add<IntroMatt>(Actor("Matt"), a => { a.Pos1 = At("M1", 1); a.Pos2 = At("M2", 10); }),
					Add<IntroChip>(Actor("Chip"), a => { a.Pos1 = At("C1", 1); a.Pos2 = At("C2", 11); }),
					Add<IntroAria>(Actor("Aria"), a => { a.Pos1 = At("A1", 1); a.Pos2 = At("A2", 12); }),
					Add<IntroHuey>(Actor("Huey"), a => { a.Pos1 = At("H1", 1); a.Pos2 = At("H2", 13); }),
				};
				IntroPlayer dojoMaster = Player("DojoMaster");
				PlayAnimation door = Add<PlayAnimation>(Actor("Door"));
				Transform cam4 = Cam("IntroCam4");
				Add<CameraLookAt>(cam4.gameObject, l => l.Target = wizard.transform);
				Transform cam2 = Cam("IntroCam2");
				Add<FadeInOut>(cam2.gameObject);
				SANCTUMINTROSCENE intro = Add<SANCTUMINTROSCENE>(dir, s =>
				{
					s.Citizens = citizens.transform; s.Wizard = wizard.transform; s.Necklace = necklace.transform; s.DojoMaster = dojoMaster.transform;
					s.Matt = heroes[0].transform; s.Chip = heroes[1].transform; s.Aria = heroes[2].transform; s.Huey = heroes[3].transform;
					s.Door = door.transform; s.DMPos = At("DMPos", 7, 0, 7); s.Spawn = spawn.transform;
					s.IntroCam = Cam("IntroCam"); s.IntroCam2 = cam2; s.IntroCam3 = Cam("IntroCam3"); s.IntroCam4 = cam4;
					s.IntroCam5 = Cam("IntroCam5"); s.IntroCam6 = Cam("IntroCam6");
				});
				// Put in place asleep, the master gets up, then stalks.
				Play(intro, 45);
				Assert.Equal("GetUpanim", Pose(dojoMaster));
				// The master is already stalking at this point, so the extra 7 s only lets the
				// rest of the scene settle before the checks.
				Play(intro, 7);
				Assert.Equal(new[] { "IntroCam", "IntroCam2", "IntroCam3", "IntroCam4", "IntroCam5", "IntroCam4", "IntroCam6" }, shots);
				Assert.Null(GameObject.Find("Citizens"));
				// No timer label may be drawn during the intro.
				Assert.DoesNotContain(GUI.Controls, c => c.Text.StartsWith("Time:"));
				Assert.Equal("music", dir.audio.Played.Single().name);
				Assert.NotNull(GameObject.Find("RoofDestroyEffect(Clone)"));
				Assert.True(Near(necklace.transform.position, necklace.Pos1.position));
				Assert.True(Near(wizard.transform.position, wizard.Pos3.position) && Faces(cam4, wizard.transform.position));
				Assert.False(GameObject.Find("Wall(Clone)").particleEmitter.emit);
				// Hero i should end at x = 10 + i, its Pos2, playing "hit"; its name is the
				// failure message.
				for (int i = 0; i < 4; i++)
					Assert.True(Pose(heroes[i]) == "hit" && Near(heroes[i].transform.position, new Vector3(10 + i, 0, 0)), heroes[i].name);
				Assert.Equal("Animationthing2", Pose(door));
				Assert.Equal("Stalkanim", Pose(dojoMaster));
				Assert.True(Near(dojoMaster.transform.position, intro.DMPos.position));
				Play(intro, 5);
				// Speeches is never called here, so these are literal lines the director draws, in
				// order.
				Assert.Equal(new[] { "Quick, inside.", "You'll catch up to him later." }, said);
				// The intro marks itself as seen; SanctumIntroPlaysOnlyOnTheFirstRun covers a
				// second run with this flag already set.
				Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
				Assert.Equal("Intro", Engine.LoadedLevels.Single().Value);
			}
			if (scene == "Golem")
			{
				Cam("Camera", true);
				Transform cut = Cam("CutsceneCam");
				Add<FadeInOut>(cut.gameObject);
				GameObject benObj = Actor("Ben");
				GolemSceneBen ben = Add<GolemSceneBen>(benObj, b =>
				{
					b.EyeL = Part<ChangeMaterialPlayerEyes>("EyeL", benObj); b.EyeR = Part<ChangeMaterialPlayerEyes>("EyeR", benObj);
					b.Mouth = Part<ChangeMaterialPlayerMouth>("Mouth", benObj);
				});
				GolemSceneWizard wizard = Add<GolemSceneWizard>(Actor("Wizard"));
				GolemSceneSpanner spanner = Add<GolemSceneSpanner>(Obj("EvilSpanner"), s => s.Pos1 = At("SpannerPos", 2));
				GolemScene golem = Add<GolemScene>(Obj("GolemScene"), g => { g.Ben = ben.transform; g.Wizard = wizard.transform; g.EvilSpanner = spanner.transform; g.CutsceneCam = cut; });
				// 0.02 s is one frame, letting Start run before the message arrives.
				Play(golem, 0.02f);
				// The finish line starts it by message.
				golem.SendMessage("StartCutscene", 1);
				Play(golem, 10);
				// Fully faded out 10 s after the start; 399 expects the fade back near full after
				// another 11 s.
				Assert.Equal(0f, GUI.color.a);
				Play(golem, 11);
				Assert.Equal(new[] { "Camera", "CutsceneCam" }, shots);
				Assert.Equal(new[] { "Surpriseanim2", "Stalkanim2", "Happy" }, new[] { Pose(ben), Pose(wizard), Mat(ben.Mouth) });
				Assert.True(Near(spanner.transform.position, spanner.Pos1.position));
				Assert.True(GUI.color.a > 0.9f);
			}
			if (scene == "TalkingAndTurning")
			{
				TalkingCharacter npc = Add<TalkingCharacter>(Actor("Npc"), t => t.MaxTalkNum = 1);
				npc.gameObject.AddComponent<BoxCollider>().isTrigger = true;
				// The filled names make the speech labels readable as "Speech", "Speechline" and
				// "Speechline_".
				Speeches(npc);
				// The hero starts 10 units off on z, outside the NPC's default-size trigger
				// collider, so nothing is said until he is moved to the origin.
				GameObject hero = Box("Hero", new Vector3(0, 0, 10), Vector3.one);
				hero.tag = "Player";
				hero.AddComponent<Rigidbody>().useGravity = false;
				SlowTurning turner = Add<SlowTurning>(Obj("Turner"), s => { s.TurnDelay = 1; s.TurnDelay2 = 2; s.LeftAtFirstTurn = true; });
				Frames(2);
				Assert.Equal("IdleAnim", Pose(npc));
				Assert.False(Drawn("SpeechBubble"));
				hero.transform.position = Vector3.zero;
				Frames(2);
				Assert.True(Drawn("SpeechBubble") && Drawn("Speech") && Drawn("Speechline") && Drawn("Speechline_"));
				Assert.Equal("TalkAnim", Pose(npc));
				hero.transform.position = new Vector3(0, 0, 10);
				Frames(2);
				Assert.False(Drawn("SpeechBubble"));
				Assert.Equal("IdleAnim", Pose(npc));
				Run(2.2f);
				// A yaw of 270 is a quarter turn to the left, as LeftAtFirstTurn asks, reached
				// within 2.2 s with TurnDelay 1.
				Assert.Equal(270f, turner.transform.eulerAngles.y, 1);
				Run(2);
				// LerpAngle(0, y, 1) maps y to its signed angle from 0, so 359.95 reads as -0.05
				// and passes as facing forward again.
				Assert.True(System.Math.Abs(Mathf.LerpAngle(0, turner.transform.eulerAngles.y, 1)) < 0.1f);
			}
		}
			// ---- job 52 ----

		/// <summary>Notes whether fog is on while its camera renders.</summary>
		public class FogProbe : MonoBehaviour
		{
			/// <summary>
			/// Sampled inside OnPreRender, so it holds the fog state during this camera's render,
			/// which can differ from RenderSettings after the frame.
			/// </summary>
			public bool Fog;
			public void OnPreRender() { Fog = RenderSettings.fog; }
		}

		[Fact]
		public void Job52_CamerasFollowFaceStickCullFogFadeAndShake()
		{
			GameObject target = Obj("Target");
			// With the target's yaw at 90 its forward is +x, so the follow camera expected at
			// (-10, 5, 0) sits 10 behind it and 5 above.
			target.transform.eulerAngles = new Vector3(0, 90, 0);
			CameraLookAt look = Add<CameraLookAt>(Obj("LookCam", new Vector3(10, 0, -10)), l => l.Target = target.transform);
			SmoothFollow follow = Add<SmoothFollow>(Obj("FollowCam", new Vector3(0, 20, -30)), f => f.target = target.transform);
			GameObject smooth = Obj("SmoothCam", new Vector3(10, 3, 0));
			smooth.AddComponent<Rigidbody>().useGravity = false;
			Add<SmoothLookAt>(smooth, l => l.target = target.transform);
			CamTarget stick = Add<CamTarget>(Obj("StickCam"), c => { c.Pos1 = At("Pos1", 0, 0, 5); c.Pos2 = At("Pos2", 10); });
			GameObject main = Obj("Main", tag: "MainCamera");
			main.AddComponent<Camera>();
			// The value set for layer 8 should end up in the main camera's layerCullDistances,
			// checked at 459.
			Add<CullLayers>(main, c => c.Distances[8] = 50);
			Add<UnderWaterCam>(main);
			FogProbe under = main.AddComponent<FogProbe>(), above = Obj("Other").AddComponent<FogProbe>();
			above.gameObject.AddComponent<Camera>();
			Transform shaker = Cam("Shaker", true);
			Camcontrol shake = shaker.GetComponent<Camcontrol>();
			shake.Posdown = At("Down", 0, -1); shake.Posup = At("Up", 0, 1); shake.Originpos = At("Origin", 0);
			FadeInOut fade = Add<FadeInOut>(Obj("Fader"), f => f.fadeOutTexture = f.OriginalfadeOutTexture);
			Frames();
			Assert.True(GUI.color.a > 0.9f && Drawn("OriginalfadeOutTexture"));
			Assert.Equal(50, Camera.main.layerCullDistances[8]);
			// Fog is only on while Main renders, off for the other camera and off again
			// afterwards, with the colour left cyan.
			Assert.True(under.Fog && !above.Fog && !RenderSettings.fog && RenderSettings.fogColor == Color.cyan);

			stick.SendMessage("Move1");
			Run(4);
			// LookCam has had no Look message yet, so it must not have turned to the target; 488
			// checks it after the message.
			Assert.False(Faces(look.transform, Vector3.zero));
			Assert.True(Near(follow.transform.position, new Vector3(-10, 5, 0)) && Faces(follow.transform, Vector3.zero));
			Assert.True(smooth.rigidbody.freezeRotation && Faces(smooth.transform, Vector3.zero));
			// With no fade message sent, the fader has faded in by itself within these 4 seconds.
			Assert.Equal(0f, GUI.color.a);
			// CamTarget sticks to Pos1 and rides along with it, its yaw held at 90.
			stick.Pos1.position = new Vector3(0, 4, 5);
			Frames();
			Assert.Same(stick.Pos1, stick.transform.parent);
			Assert.Equal(90f, stick.transform.eulerAngles.y, 1);
			Assert.Equal(4f, stick.transform.position.y, 1);
			stick.SendMessage("Move2");
			Run(1);
			Assert.Same(stick.Pos2, stick.transform.parent);

			look.SendMessage("Look");
			fade.SendMessage("ChangeTexture");
			fade.SendMessage("fadeOut");
			shake.SendMessage("Shake");
			// The Shake message moves the camera at once, before any frame runs; the following
			// heights are read after 0.14 s and then after 0.34 s in total.
			Assert.Equal(-0.4f, shaker.position.y, 3);
			Run(0.14f);
			Assert.Equal(0.16f, shaker.position.y, 3);
			Run(0.2f);
			Assert.Equal(0.096f, shaker.position.y, 3);
			Run(4);
			Assert.True(Faces(look.transform, Vector3.zero));
			Assert.True(GUI.color.a == 1f && Drawn("NewfadeOutTexture"));
			fade.SendMessage("RevertTexture");
			fade.SendMessage("fadeIn");
			Run(4);
			Assert.True(GUI.color.a == 0f && Drawn("OriginalfadeOutTexture"));
		}

		[Fact]
		public void LookAtPlayerTurnsToThePlayerWhileEnabledAndDropsHimOnlyIfAllowed()
		{
			// The trigger box spans -5 to 5 on each axis: the hero is inside at x = 3 and x = -3,
			// outside at z = 20.
			LookAtPlayer watcher = Add<LookAtPlayer>(Box("Watcher", Vector3.zero, new Vector3(10, 10, 10), true));
			GameObject hero = Box("Hero", new Vector3(3, 0, 0), Vector3.one);
			hero.tag = "Player";
			hero.AddComponent<Rigidbody>().useGravity = false;
			Run(2);
			Assert.True(watcher.Following && Faces(watcher.transform, hero.transform.position));
			hero.transform.position = new Vector3(0, 0, 20);
			Run(2);
			// Without CanLoseTarget it keeps turning to him out of the zone.
			Assert.True(watcher.Following && Faces(watcher.transform, hero.transform.position));
			watcher.CanLoseTarget = true;
			// Two frames inside and then out: with CanLoseTarget on, Following drops, and 515
			// checks the watcher is not left facing the spot the hero passed.
			hero.transform.position = new Vector3(-3, 0, 0);
			Frames(2);
			hero.transform.position = new Vector3(0, 0, 20);
			Run(1);
			Assert.False(watcher.Following);
			Assert.False(Faces(watcher.transform, new Vector3(-3, 0, 0)));
			// After Disable, walking back into the zone must not start following again.
			watcher.SendMessage("Disable");
			hero.transform.position = new Vector3(-3, 0, 0);
			Run(1);
			Assert.False(watcher.Following);
		}

		[Fact]
		public void SanctumIntroPlaysOnlyOnTheFirstRun()
		{
			// With the flag already set the intro removes its own object, leaves its camera off
			// and plays no music.
			PlayerPrefs.SetInt("FirstTime", 1);
			GameObject dir = Obj("Intro");
			AudioSource music = dir.AddComponent<AudioSource>();
			Transform cam = Cam("IntroCam");
			Add<SANCTUMINTROSCENE>(dir, s => s.IntroCam = cam);
			Run(3);
			Assert.Null(GameObject.Find("Intro"));
			Assert.False(cam.camera.enabled);
			Assert.Empty(music.Played);
		}
	}
}
