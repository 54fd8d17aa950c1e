// Stand-in for the Unity engine's immediate-mode GUI: GUI, GUILayout, GUIStyle, GUISkin,
// GUIUtility. Nothing is drawn: every control of a frame's OnGUI calls is recorded (kind, rect,
// text or texture name, value, the script that drew it) so the host can print or read the screen,
// and the host's clicks, typing and slider moves are answered by the matching control.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>One control drawn in a frame.</summary>
	public sealed class GUIControl
	{
		public string Kind, Text;
		public Rect Rect;
		public float Value;
		public MonoBehaviour Owner;
		public override string ToString()
		{
			string v = Kind == "HorizontalScrollbar" || Kind == "VerticalScrollbar" || Kind == "HorizontalSlider" ? " = " + Value : "";
			return Kind + " \"" + Text + "\"" + v;
		}
	}

	public class GUIStyleState { public Color textColor = Color.black; }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			fontSize = other.fontSize;
			font = other.font;
			normal.textColor = other.normal.textColor;
		}
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object { }

	public sealed class GUILayoutOption { }

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class GUI
	{
		public static Color color = Color.white, backgroundColor = Color.white;
		public static int depth;
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Stand-in only: the controls of the last frame, in the order drawn.</summary>
		public static List<GUIControl> Controls = new List<GUIControl>();
		static List<GUIControl> drawing = new List<GUIControl>();
		static readonly List<Func<GUIControl, bool>> clicks = new List<Func<GUIControl, bool>>();
		static readonly List<KeyValuePair<string, string>> typing = new List<KeyValuePair<string, string>>();
		static readonly Dictionary<int, float> slides = new Dictionary<int, float>();
		static int slidersThisFrame;
		internal static float layoutY;

		/// <summary>Host: clicks, in the next frame, the first button or toggle with this text (or
		/// texture name), drawn by that script if one is given.</summary>
		public static void Click(string text, MonoBehaviour owner = null)
		{
			clicks.Add(c => c.Text == text && (owner == null || c.Owner == owner));
		}
		/// <summary>Host: clicks, in the next frame, the first button or toggle under that point.</summary>
		public static void ClickAt(float x, float y) { clicks.Add(c => c.Rect.Contains(new Vector2(x, y))); }
		/// <summary>Host: the text field now showing that text returns the new text, once.</summary>
		public static void Type(string current, string text) { typing.Add(new KeyValuePair<string, string>(current, text)); }
		/// <summary>Host: the n-th slider or scrollbar of the next frame returns that value, once.</summary>
		public static void Slide(int index, float value) { slides[index] = value; }

		internal static void Reset()
		{
			color = backgroundColor = Color.white;
			depth = 0;
			skin = null;
			matrix = Matrix4x4.identity;
			Controls = new List<GUIControl>();
			drawing = new List<GUIControl>();
			clicks.Clear(); typing.Clear(); slides.Clear();
		}

		internal static void BeginFrame()
		{
			drawing = new List<GUIControl>();
			slidersThisFrame = 0;
		}

		internal static void EndFrame()
		{
			Controls = drawing;
			clicks.Clear(); typing.Clear(); slides.Clear();
		}

		internal static GUIControl Record(string kind, Rect r, string text, float value)
		{
			GUIControl c = new GUIControl { Kind = kind, Rect = r, Text = text ?? "", Value = value, Owner = Engine.Current };
			drawing.Add(c);
			return c;
		}

		static string Name(Texture t) { return t == null ? "" : t.name; }

		static bool Clicked(GUIControl c)
		{
			for (int i = 0; i < clicks.Count; i++)
				if (clicks[i](c)) { clicks.RemoveAt(i); return true; }
			return false;
		}

		static float Slid(float value)
		{
			float v;
			int i = slidersThisFrame++;
			if (slides.TryGetValue(i, out v)) { slides.Remove(i); return v; }
			return value;
		}

		internal static string Typed(string text)
		{
			for (int i = 0; i < typing.Count; i++)
				if (typing[i].Key == text) { string t = typing[i].Value; typing.RemoveAt(i); return t; }
			return text;
		}

		public static void Label(Rect r, string text) { Record("Label", r, text, 0); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text, 0); }
		public static void Label(Rect r, Texture image) { Record("Label", r, Name(image), 0); }
		public static void Label(Rect r, Texture image, GUIStyle style) { Record("Label", r, Name(image), 0); }
		public static void Box(Rect r, string text) { Record("Box", r, text, 0); }
		public static void Box(Rect r, Texture image) { Record("Box", r, Name(image), 0); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, Name(image), 0); }
		public static bool Button(Rect r, string text) { return Clicked(Record("Button", r, text, 0)); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked(Record("Button", r, text, 0)); }
		public static bool Button(Rect r, Texture image) { return Clicked(Record("Button", r, Name(image), 0)); }
		public static string TextField(Rect r, string text, int maxLength)
		{
			Record("TextField", r, text, 0);
			string t = Typed(text);
			return t.Length > maxLength ? t.Substring(0, maxLength) : t;
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			Record("HorizontalSlider", r, "", value);
			return Slid(value);
		}
		public static float HorizontalScrollbar(Rect r, float value, float size, float left, float right)
		{
			Record("HorizontalScrollbar", r, "", size);
			return Slid(value);
		}
		public static float VerticalScrollbar(Rect r, float value, float size, float top, float bottom)
		{
			Record("VerticalScrollbar", r, "", size);
			return Slid(value);
		}
	}

	public static class GUILayout
	{
		static Rect Next(float height)
		{
			Rect r = new Rect(0, GUI.layoutY, 200, height);
			GUI.layoutY += height;
			return r;
		}
		public static GUILayoutOption MinWidth(float width) { return new GUILayoutOption(); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("Label", Next(20), text, 0); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(Next(20), text); }
		public static string TextField(string text, params GUILayoutOption[] options)
		{
			GUI.Record("TextField", Next(20), text, 0);
			return GUI.Typed(text);
		}
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
	}
}
