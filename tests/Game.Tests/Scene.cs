// Test helper: lays out scenes as an inspector would, on a fresh engine and a fresh PlayerPrefs
// file for each test.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public abstract class SceneTest : IDisposable
	{
		readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");

		protected SceneTest()
		{
			Engine.Reset();
			PlayerPrefs.FilePath = prefs;
		}

		public void Dispose()
		{
			Engine.Reset();
			if (File.Exists(prefs)) File.Delete(prefs);
		}

		/// <summary>An object in the scene at that position, with a parent if given.</summary>
		protected static GameObject Obj(string name, Vector3 position = default(Vector3), Transform parent = null, string tag = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.position = position;
			if (tag != null) go.tag = tag;
			return go;
		}

		/// <summary>A prefab: an object out of the scene that Instantiate copies.</summary>
		protected static GameObject Prefab(string name, params Type[] components)
		{
			return Engine.Prefab(new GameObject(name, components));
		}

		/// <summary>Adds a script and fills what the inspector would: every AnimationClip field gets
		/// a clip of that name (length 1) in the object's Animation, every Texture and AudioClip
		/// field an asset of that name, every prefab field (GameObject, null) an empty prefab.</summary>
		protected static T Add<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
		{
			T c = go.AddComponent<T>();
			Fill(c);
			if (set != null) set(c);
			Clips(c);
			return c;
		}

		/// <summary>Fills the script's empty asset fields as Add does.</summary>
		protected static void Fill(MonoBehaviour c)
		{
			foreach (FieldInfo f in Fields(c))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name });
				else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
				else if (f.FieldType == typeof(Material)) f.SetValue(c, new Material { name = f.Name });
				else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Prefab(f.Name));
				else continue;
				if (f.GetValue(c) is UnityEngine.Object o && o.name == "") o.name = f.Name;
			}
		}

		/// <summary>Puts the script's clips in its object's Animation (made if missing).</summary>
		protected static void Clips(MonoBehaviour c)
		{
			Animation a = c.animation ?? c.gameObject.AddComponent<Animation>();
			foreach (FieldInfo f in Fields(c))
				if (f.GetValue(c) is AnimationClip clip && a[clip.name] == null) a.AddClip(clip, clip.name);
		}

		static FieldInfo[] Fields(MonoBehaviour c)
		{
			return c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>A solid box (a BoxCollider of that size) to stand on or run into.</summary>
		protected static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false)
		{
			GameObject go = Obj(name, position);
			BoxCollider b = go.AddComponent<BoxCollider>();
			b.size = size;
			b.isTrigger = trigger;
			return go;
		}

		/// <summary>Runs frames; fails on any exception a script threw.</summary>
		protected static void Run(float seconds)
		{
			Engine.Run(seconds);
			NoExceptions();
		}

		protected static void Frames(int n = 1)
		{
			Engine.Step(n);
			NoExceptions();
		}

		/// <summary>Runs frames for that many seconds; counts how often the condition turned true.</summary>
		protected static int Times(Func<bool> condition, float seconds)
		{
			int n = 0;
			for (bool was = condition(), now; seconds > 0; seconds -= Engine.FrameTime, was = now)
			{
				Frames();
				if ((now = condition()) && !was) n++;
			}
			return n;
		}

		protected static void NoExceptions()
		{
			Assert.True(Engine.Exceptions.Count == 0, Engine.Exceptions.Count == 0 ? "" : Engine.Exceptions[0].ToString());
		}

		/// <summary>Clicks a button by its text and runs the frame; fails if it wasn't on the screen.</summary>
		protected static void Click(string text, MonoBehaviour owner = null)
		{
			Assert.Contains(GUI.Controls, c => c.Text == text && (owner == null || c.Owner == owner));
			GUI.Click(text, owner);
			Frames();
		}

		protected static bool Drawn(string text, MonoBehaviour owner = null)
		{
			return GUI.Controls.Exists(c => c.Text == text && (owner == null || c.Owner == owner));
		}

		protected static bool Logged(string text)
		{
			return Debug.Messages.Exists(m => m.Contains(text));
		}
	}
}
