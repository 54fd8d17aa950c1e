// Stand-in for the Unity engine's Input: the host sets keys, buttons and axes for each frame (with
// the scripts' names, player number suffix included) and the scripts read them back.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, A = 97, D = 100, S = 115, W = 119 }

	public sealed class Input
	{
		Input() { }

		static readonly HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();
		static readonly HashSet<string> buttons = new HashSet<string>(), lastButtons = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>Host: holds a key down ("return", "up", "e"...) or lets it go.</summary>
		public static void SetKey(string name, bool down) { if (down) keys.Add(name); else keys.Remove(name); }
		/// <summary>Host: holds a virtual button down ("Jump1", "Run2", "Pause"...) or lets it go.</summary>
		public static void SetButton(string name, bool down) { if (down) buttons.Add(name); else buttons.Remove(name); }
		/// <summary>Host: sets an axis ("Horizontal1", "Vertical"...), -1 to 1; it stays until set again.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }
		/// <summary>Host: lets go of every key, button and axis.</summary>
		public static void Reset()
		{
			keys.Clear(); lastKeys.Clear(); buttons.Clear(); lastButtons.Clear(); axes.Clear();
		}

		internal static void EndFrame()
		{
			lastKeys.Clear(); lastKeys.UnionWith(keys);
			lastButtons.Clear(); lastButtons.UnionWith(buttons);
		}

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string name) { return keys.Contains(name) && !lastKeys.Contains(name); }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static bool GetButtonDown(string name) { return buttons.Contains(name) && !lastButtons.Contains(name); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool anyKey { get { return keys.Count > 0 || buttons.Count > 0; } }
	}
}
