// The start: does the engine's host part for the game's first scene, the main menu. It lays the
// scene out from code, runs the frames, prints what each frame draws when that changes, clicks the
// buttons named on the command line in order, and prints each level that loads.
//   dotnet run --project example -- Singleplayer "New Game"
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Example
{
	public static class MenuStart
	{
		/// <summary>The main menu scene: a camera object with Menu, MainMenu and an AudioSource, and
		/// MainMenu's position markers.</summary>
		public static GameObject Build()
		{
			GameObject cam = null;
			Engine.Build(() =>
			{
				cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				cam.AddComponent<AudioSource>();
				cam.AddComponent<Menu>();
				MainMenu menu = cam.AddComponent<MainMenu>();
				menu.speed = 90f;
				menu.Menu = new AudioClip { name = "Menu", length = 120f };
				menu.NormalPos = Marker("NormalPos", new Vector3(0, 1, -10));
				menu.ExtrasPos = Marker("ExtrasPos", new Vector3(20, 1, -10));
				menu.ExtrasGalleryPos = Marker("ExtrasGalleryPos", new Vector3(40, 1, -10));
				menu.ExtrasSoundPos = Marker("ExtrasSoundPos", new Vector3(60, 1, -10));
				menu.OptionsPos = Marker("OptionsPos", new Vector3(-20, 1, -10));
				menu.OptionsControlsPos = Marker("OptionsControlsPos", new Vector3(-40, 1, -10));
				cam.transform.position = new Vector3(0, 5, -20);
			});
			return cam;
		}

		static Transform Marker(string name, Vector3 position)
		{
			GameObject go = new GameObject(name);
			go.transform.position = position;
			return go.transform;
		}

		static string Describe(GUIControl c)
		{
			return "  " + c + " at (" + c.Rect.x + ", " + c.Rect.y + ", " + c.Rect.width + ", " + c.Rect.height + ")";
		}

		public static int Main(string[] args)
		{
			Engine.Reset();
			Build();
			Queue<string> clicks = new Queue<string>(args);
			string last = null;
			int loaded = 0, idle = 0;
			for (int frame = 1; frame <= 10000; frame++)
			{
				Engine.Step();
				string screen = string.Join("\n", GUI.Controls.Select(Describe));
				if (screen != last)
				{
					Console.WriteLine("frame " + frame + ":");
					Console.WriteLine(screen.Length == 0 ? "  (nothing drawn)" : screen);
					last = screen;
				}
				for (; loaded < Engine.LoadedLevels.Count; loaded++)
					Console.WriteLine("level loaded: " + Engine.LoadedLevels[loaded].Key + " " + Engine.LoadedLevels[loaded].Value);
				if (Application.HasQuit)
				{
					Console.WriteLine("the game quit");
					return 0;
				}
				if (clicks.Count > 0)
				{
					string text = clicks.Dequeue();
					if (!GUI.Controls.Any(c => c.Kind == "Button" && c.Text == text))
					{
						Console.WriteLine("no button \"" + text + "\" on the screen");
						return 1;
					}
					Console.WriteLine("click \"" + text + "\"");
					GUI.Click(text);
				}
				else if (++idle > 10) return 0;
			}
			return 0;
		}
	}
}
