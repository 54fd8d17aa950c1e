// Stand-in for the Unity engine's services: Time, Debug, Application, Screen, QualitySettings,
// RenderSettings, PlayerPrefs and the attributes the scripts carry. State that scripts set and read
// back; Engine (Engine.cs) drives time and level loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Reset()
		{
			time = deltaTime = 0f;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		/// <summary>Stand-in only: every line logged, errors prefixed "Error: ".</summary>
		public static readonly List<string> Messages = new List<string>();
		public static void Log(object message) { Messages.Add(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Messages.Add("Error: " + message); }
		/// <summary>
		/// DrawRay has an empty body here, so nothing is drawn; Unity draws the ray in the Scene
		/// view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		/// <summary>Stand-in only: set when a script calls Quit.</summary>
		public static bool HasQuit;
		public static bool isLoadingLevel { get { return Engine.LevelPending; } }
		public static void LoadLevel(int index) { Engine.RequestLevel(index, null); }
		public static void LoadLevel(string name) { Engine.RequestLevel(-1, name); }
		/// <summary>
		/// Quit only sets HasQuit here, and the run goes on; a Unity player closes.
		/// </summary>
		public static void Quit() { HasQuit = true; }
		internal static void Reset()
		{
			loadedLevel = 0;
			loadedLevelName = "";
			targetFrameRate = -1;
			HasQuit = false;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are plain fields fixed at 1280 by 720 here; Unity reports the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
		public static bool showCursor = true, lockCursor;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Good;
		/// <summary>
		/// applyExpensiveChanges is ignored here, unlike in Unity.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { currentLevel = (QualityLevel)index; }
	}

	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static float fogStartDistance, fogEndDistance = 300f;
		public static Material skybox;
		internal static void Reset()
		{
			fog = false;
			fogColor = Color.gray;
			fogMode = FogMode.ExponentialSquared;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
			skybox = null;
		}
	}

	/// <summary>Kept in memory and written to a file on Save, so progress outlasts a run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string path;

		/// <summary>Stand-in only: the file the values are read from and saved to.</summary>
		public static string FilePath
		{
			// Values are kept in a text file under the temp folder, and only Save writes them.
			// Unity keeps them in a platform store and also saves them when the application quits.
			get { return path ?? Path.Combine(Path.GetTempPath(), "unity-standin-playerprefs.txt"); }
			set { path = value; values = null; }
		}

		internal static void Reset() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else values[key] = v;
					}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (var kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(FilePath, b.ToString());
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>
	/// The constructor drops its argument. Unity's attribute keeps the type, so that adding the
	/// component also adds the one it requires.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }
}
