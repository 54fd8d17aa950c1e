/*
 * Drives the main menu built by MenuStart.Build through its button flow and its first-run setup.
 * One test checks button flow: Singleplayer, Quality, Quit Game and Multiplayer. The other checks
 * the PlayerPrefs defaults written on first run, the menu music, and the camera easing between the
 * positions chosen by the AtNormalPos and AtOptionsPos flags.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : SceneTest
	{
		[Fact]
		public void Job01_MainMenuButtonsLoadLevelsSetQualityAndQuit()
		{
			MenuStart.Build();
			Frames();
			Assert.False(Drawn("New Game"));
			Click("Singleplayer");
			Frames();
			Assert.True(Drawn("New Game") && Drawn("Load Game"));
			Click("Load Game");
			Assert.Equal(1, Application.loadedLevel);

			// Load Game has loaded a level, so the engine is reset before the menu is rebuilt.
			Engine.Reset();
			MenuStart.Build();
			Frames();
			Click("Quality");
			Frames();
			Click("Fastest");
			Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
			Click("Best");
			// The "Best" button maps to QualityLevel.Fantastic.
			Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
			Click("Quality");
			Frames();
			Assert.False(Drawn("Great"));
			// After Quit Game the test keeps going: Multiplayer still loads level 5.
			Click("Quit Game");
			Assert.True(Application.HasQuit);
			Click("Multiplayer");
			Assert.Equal(5, Application.loadedLevel);
		}

		[Fact]
		public void Job02_FirstRunWritesSettingsAndTheCameraEasesToTheFlaggedPosition()
		{
			GameObject cam = MenuStart.Build();
			MainMenu menu = cam.GetComponent<MainMenu>();
			Frames();
			Assert.Equal(1, PlayerPrefs.GetInt("FirstRun"));
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("CurrentVolume"));
			Assert.Equal(0.5f, AudioListener.volume);
			Assert.True(cam.audio.isPlaying);
			Assert.Equal("Menu", cam.audio.clip.name);
			Run(5);
			Assert.True(Vector3.Distance(cam.transform.position, menu.NormalPos.position) < 0.1f);
			// Switching the flags sends the camera to OptionsPos, where it settles within 0.1
			// after five seconds.
			menu.AtNormalPos = false;
			menu.AtOptionsPos = true;
			Run(5);
			Assert.True(Vector3.Distance(cam.transform.position, menu.OptionsPos.position) < 0.1f);

			// A later run keeps the saved volume.
			PlayerPrefs.SetFloat("CurrentVolume", 0.8f);
			PlayerPrefs.Save();
			Engine.Reset();
			MenuStart.Build();
			Frames();
			// The saved 0.8 survives the reset, so a run after the first does not overwrite the
			// volume.
			Assert.Equal(0.8f, AudioListener.volume, 3);
		}
	}
}
