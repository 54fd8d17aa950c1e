/*
 * Draws an immediate-mode main menu on each GUI pass, with buttons that load scenes, quit, or open
 * two pop-out rows. Two private booleans keep their values between OnGUI calls, so a pop-out stays
 * open until its button is clicked again. While a pop-out is open, its extra buttons are drawn:
 * quality levels for one, game start for the other.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
    /// <summary>
    /// Flipped by the Quality button; while true, the four quality buttons are drawn to its right.
    /// </summary>
    private bool showGraphicsDropDown;

    /// <summary>
    /// Flipped by the Singleplayer button; while true, New Game and Load Game are drawn.
    /// </summary>
    private bool showGraphicsDropDown2;

    public virtual void OnGUI()
    {
        // Always true, so the later comparisons with it only test whether each toggle is set.
        var flag1 = true;
        // GUI.backgroundColor carries over to every later control, so it is reset before each
        // group.
        GUI.backgroundColor=Color.white;
        GUI.Box(new Rect(530f, 200f, 400f, 400f), "Main Menu");

        GUI.backgroundColor=Color.white;

        if (GUI.Button(new Rect(625f, 280f,200f, 70f), "Singleplayer"))
        {
            if ((!showGraphicsDropDown2))
            {
                showGraphicsDropDown2 = true;
            }
            else
            {
                showGraphicsDropDown2 = false;
            }
        }
        GUI.backgroundColor=Color.red;
        if (GUI.Button(new Rect(625f, 400f,200f, 70f), "Multiplayer"))
        {
            Application.LoadLevel(5);
        }

        GUI.backgroundColor=Color.blue;
        if (GUI.Button(new Rect(540f, 555f, 90f, 35f), "Controls"))
        {
            Application.LoadLevel(5);
        }

        GUI.backgroundColor=Color.gray;
        if (GUI.Button(new Rect(680f, 555f, 100f, 35f), "Quit Game"))
        {
            // Application.Quit has no effect when running inside the editor.
            Application.Quit();
        }

        GUI.backgroundColor=Color.yellow;
        if (GUI.Button(new Rect(830f, 555f, 80f, 35f), "Quality"))
        {
            if ((!showGraphicsDropDown))
            {
                showGraphicsDropDown = true;
            }
            else
            {
                showGraphicsDropDown = false;
            }
        }
        if (showGraphicsDropDown == (flag1))
        {
            if (GUI.Button(new Rect(910f, 555f, 80f, 35f), "Fastest"))
            {
                QualitySettings.currentLevel = QualityLevel.Fastest;
            }

            if (GUI.Button(new Rect(990f, 555f, 80f, 35f), "Good"))
            {
                QualitySettings.currentLevel = QualityLevel.Good;
            }

            if (GUI.Button(new Rect(1070f, 555f, 80f, 35f), "Great"))
            {
                // This level is the one step above Good.
                QualitySettings.currentLevel = QualityLevel.Beautiful;
            }

            if (GUI.Button(new Rect(1150f, 555f, 80f, 35f), "Best"))
            {
                QualitySettings.currentLevel = QualityLevel.Fantastic;
            }
        }
        // Clears the yellow left from the Quality group so the singleplayer buttons are untinted.
        GUI.backgroundColor=Color.white;
        if (showGraphicsDropDown2 == (flag1))
        {
            // New Game spans x 525 to 625 and Load Game spans 825 to 925, placing them on either
            // side of the Singleplayer button, which spans 625 to 825.
            if (GUI.Button(new Rect(525f, 290f, 100f, 50f), "New Game"))
            {
                Application.LoadLevel(1);
            }

            if (GUI.Button(new Rect(825f, 290f, 100f, 50f), "Load Game"))
            {
                Application.LoadLevel(1);
            }
        }
    }

    public Menu()
    {
    }

}
