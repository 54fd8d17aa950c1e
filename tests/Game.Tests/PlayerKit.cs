// PlayerKit: the game's character prefab and its level as the scenes held them (read from SpawnPlayer,
// Player, RunandCrouch, FPSInputController, CharacterMotor, DamageReceiver, PlayerItemIdentifier,
// PlayerMaterialChanger, Camcontrol, Camerafollow, CamTarget). Use from any SceneTest:
// PlayerKit.Level(1, 3) spawns Character 1 and 3 for two players on the next frame; PlayerKit.Body(n)
// is player n's character (RunandCrouch), PlayerKit.Part(body, "WallJumpArea") one of its parts.
using UnityEngine;

namespace Game.Tests
{
	public abstract class PlayerKit : SceneTest
	{
		public static readonly string[] Names = { "Matt", "Chip", "Aria", "Huey", "Ben", "Drake" };

		/// <summary>A character prefab: the root (Player, AudioSource) holding the character (tag
		/// Player), its camera and its camera target; the character's parts are its children.</summary>
		public static GameObject Character(string name = "Matt")
		{
			GameObject root = new GameObject(name);
			root.AddComponent<AudioSource>();
			GameObject body = Obj("Character", Vector3.zero, root.transform, "Player");
			Transform b = body.transform;
			// Hand, carry and item points; the trigger areas sit in front of and above the body.
			foreach (string p in new[] { "Itembone", "HandPlacementWrist", "HandPlacementTip", "HandPlacementThumb", "HandPlacementThumbTip", "HandPlacement",
				"HandPlacementWristLeft", "HandPlacementTipLeft", "HandPlacementThumbLeft", "HandPlacementThumbTipLeft", "HandPlacementLeft",
				"Hipplacement", "Hipplacementrotated", "Datassplacement", "Backplacement", "HelperPos", "Effectpos", "SpawnFront", "Pos1", "Pos2" })
				Obj(p, new Vector3(0, 0.3f, 0.4f), b);
			Obj("PlayerCarryPos", new Vector3(0, 2.2f, 0), b);
			Area(b, "WallJumpArea", new Vector3(0, 0, 1f), new Vector3(0.6f, 1.2f, 0.6f)).AddComponent<WallJump>().Player = b;
			Area(b, "TOPAREA", new Vector3(0, 1.4f, 0), new Vector3(0.8f, 0.6f, 0.8f)).AddComponent<PlayerTopArea>().Player = b;
			GameObject area = Area(b, "PlayerArea", Vector3.zero, new Vector3(3, 3, 3));
			area.tag = "Untagged";
			area.AddComponent<PlayerArea>().Player = b;
			GameObject skin = Obj("Body", Vector3.zero, b);
			skin.AddComponent<Renderer>();
			Add<PlayerMaterialChanger>(skin, m => m.Bodypart = true);
			Face<ChangeMaterialPlayerEyes>(b, "EyeL");
			Face<ChangeMaterialPlayerEyes>(b, "EyeR");
			Face<ChangeMaterialPlayerMouth>(b, "Mouth");
			GameObject target = Obj("CamTarget", new Vector3(0, 2, 0), b);
			Add<CamTarget>(target, t => { t.Pos1 = b.Find("Pos1"); t.Pos2 = b.Find("Pos2"); });
			GameObject cam = Obj("Camera", new Vector3(0, 4, -25), root.transform);
			cam.AddComponent<Camera>();
			Add<Camcontrol>(cam, c => c.Posdown = c.Originpos = c.Posup = cam.transform);
			Add<Camerafollow>(cam, f => f.target = target.transform);

			Add<RunandCrouch>(body, r =>
			{
				typeof(RunandCrouch).GetField(name).SetValue(r, true);
				r.Thisplayer = b;
				r.ThisPlayersCamera = cam.transform;
				r.ThisPlayersCameraTarget = target.transform;
				foreach (var f in typeof(RunandCrouch).GetFields())
					if (f.FieldType == typeof(Transform) && f.GetValue(r) == null && b.Find(f.Name) != null) f.SetValue(r, b.Find(f.Name));
			});
			body.animation.wrapMode = WrapMode.Loop;
			body.AddComponent<CharacterMotor>();
			body.AddComponent<FPSInputController>();
			body.AddComponent<CharacterController>();
			Add<DamageReceiver>(body, d => { d.PlayerObj = root.transform; d.PlayerArea = area.transform; });
			PlayerItemIdentifier id = body.AddComponent<PlayerItemIdentifier>();
			foreach (var f in typeof(PlayerItemIdentifier).GetFields())
				if (f.FieldType == typeof(Transform)) f.SetValue(id, b.Find(f.Name));
			id.Player = b;
			id.TopArea = b.Find("TOPAREA");
			body.AddComponent<NetworkView>();
			body.AddComponent<AudioSource>();
			body.AddComponent<Renderer>();
			Add<PlayerMaterialChanger>(body, m => m.Bodyparts = new[] { skin.transform });
			Add<Player>(root, p => { p.czg = b; p.PlayerCamera = cam.transform; p.TakePlayerCountingMessages = true; p.UseMusic = false; });
			return Engine.Prefab(root);
		}

		static GameObject Area(Transform parent, string name, Vector3 local, Vector3 size)
		{
			GameObject go = Obj(name, local, parent, "Trigger");
			BoxCollider c = go.AddComponent<BoxCollider>();
			c.size = size;
			c.isTrigger = true;
			return go;
		}

		static void Face<T>(Transform parent, string name) where T : MonoBehaviour
		{
			GameObject go = Obj(name, new Vector3(0, 0.8f, 0.3f), parent);
			go.AddComponent<Renderer>();
			Add<T>(go);
		}

		/// <summary>The level around the players: the ground (top at y 0), SharedCamera, and the
		/// Playerspawn (SpawnPlayer with Character1prefab to Character6prefab, feet on the ground).
		/// Given characters, writes LocalPlayerCount and Character, Character2... for them first.</summary>
		public static SpawnPlayer Level(params int[] characters)
		{
			if (characters.Length > 0) PlayerPrefs.SetInt("LocalPlayerCount", characters.Length);
			for (int i = 0; i < characters.Length; i++) PlayerPrefs.SetInt(i == 0 ? "Character" : "Character" + (i + 1), characters[i]);
			Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 40));
			GameObject shared = Obj("SharedCamera", new Vector3(0, 5, -20));
			shared.AddComponent<Camera>();
			Add<Camcontrol>(shared);
			Add<SharedCamera>(shared, s => { s.theCamera = shared.camera; s.Listener = Obj("Listener", Vector3.zero, shared.transform).transform; });
			GameObject spawn = Obj("Playerspawn", new Vector3(0, 1, 0));
			spawn.AddComponent<AudioSource>();
			return Add<SpawnPlayer>(spawn, s =>
			{
				GameObject[] prefabs = new GameObject[6];
				for (int i = 0; i < 6; i++)
				{
					prefabs[i] = Character(Names[i]);
					typeof(SpawnPlayer).GetField("Character" + (i + 1) + "prefab").SetValue(s, prefabs[i]);
				}
			});
		}

		/// <summary>Player n's character, once spawned (SpawnPlayer's Player1 to Player4).</summary>
		public static RunandCrouch Body(int n = 1)
		{
			SpawnPlayer s = (SpawnPlayer)Object.FindObjectsOfType(typeof(SpawnPlayer))[0];
			Transform t = (Transform)typeof(SpawnPlayer).GetField("Player" + n).GetValue(s);
			return t == null ? null : t.GetComponent<RunandCrouch>();
		}

		/// <summary>A named part of a character, e.g. "WallJumpArea", "Itembone", "PlayerCarryPos".</summary>
		public static Transform Part(Component body, string name)
		{
			return body.transform.Find(name);
		}
	}
}
