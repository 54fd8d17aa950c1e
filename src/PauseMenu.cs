/*
 * Runs the single-player pause menu. The Pause button toggles pauseEnabled in Update, and while it
 * is set OnGUI draws either the pause screen or the options screen. The options screen applies and
 * stores volume, picks quality levels and writes preferences to disk, and Start reapplies the
 * stored volume. Leaving to Map or Menu uses the buffered LoadLevel RPC when this peer is the
 * server and a plain scene load otherwise. The view methods set PlayerCount, and Start checks it
 * to decide whether this component survives.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PauseMenu : MonoBehaviour
{
    public PauseMenu()
    {
        hSliderValue = 0.5f;
    }

    public virtual void Start()
    {
        // Restores the volume saved by the options slider; with no saved key the 0.5 set in the
        // constructor is kept.
        hSliderValue = PlayerPrefs.GetFloat("CurrentVolume", hSliderValue);
        AudioListener.volume = 1 * hSliderValue;

        pauseEnabled = false;
        // timeScale persists across scene loads, so this clears a 0 left by an earlier pause.
        Time.timeScale = 1f;

        // PlayerCount starts at 0 and only the view methods change it, so the menu removes itself
        // unless one of them set it to 1 before Start ran.
        if (PlayerCount != 1)
        {
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Update()
    {
        bool isOn = true;

        if (Input.GetButtonDown("Pause"))
        {
            if (pauseEnabled == isOn)
            {
                pauseEnabled = false;
                // In a network session, pausing only shows the menu, and game time keeps running
                // on every peer.
                if (!Network.isServer && !Network.isClient)
                {
                    Time.timeScale = 1f;
                }

            }
            else
            {
                if (!pauseEnabled)
                {
                    pauseEnabled = true;
                    if (!Network.isServer && !Network.isClient)
                    {
                        Time.timeScale = 0f;
                    }

                }

            }

        }

    }

    [RPC]
    public virtual IEnumerator LoadLevel(string level, int levelPrefix)
    {
        // The menu adds one to this value when it asks for the next load.
        lastLevelPrefix = levelPrefix;
        // Sending on group 0 and the incoming message queue stay off until the new scene is
        // loaded, so old-scene messages are neither sent nor applied mid-load.
        Network.SetSendingEnabled(0, false);
        Network.isMessageQueueRunning = false;
        // The prefix is stamped into network view IDs, which lets Unity drop messages tagged with
        // the previous level's prefix.
        Network.SetLevelPrefix(levelPrefix);
        Application.LoadLevel(level);
        // Two frames pass before networking resumes, which gives the scene load time to complete.
        yield return null;
        yield return null;
        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(0, true);
        int index = 0;
        GameObject[] objects = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
        for (int count = ((Array)objects).Length; index < count; index++)
        {
            // Every GameObject in the new scene gets OnNetworkLoadedLevel; objects without a
            // handler are skipped without error.
            objects[index].SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);
        }

    }

    [RPC]
    public virtual void OnGUI()
    {
        bool isOn = true;

        GUI.skin = mySkin;



        if (pauseEnabled == isOn)
        {
            if (!ShowOptions)
            {
                // Rects are centred by offset: on a 1920x1080 screen the box starts at (860, 440)
                // and is 250 wide and 200 tall.
                GUI.Box(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)200), "Pause Menu");

                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 50), (float)250, (float)50), "Return to Map"))
                {
                    if (Network.isServer)
                    {
                        Time.timeScale = 1f;
                        PlayerPrefs.Save();
                        // Buffered RPCs in groups 0 and 1 are cleared first, so players who join
                        // later do not replay older loads; the new load is then buffered for them.
                        Network.RemoveRPCsInGroup(0);
                        Network.RemoveRPCsInGroup(1);
                        // AllBuffered runs LoadLevel on every peer, this server included, with a
                        // prefix one above the last one this instance recorded.
                        networkView.RPC("LoadLevel", RPCMode.AllBuffered, new object[] { "Map", lastLevelPrefix + 1});
                    }
                    else
                    {
                        PlayerPrefs.Save();
                        Time.timeScale = 1f;
                        // A client or offline player loads only its own scene, and no RPC is sent.
                        Application.LoadLevel("Map");

                    }
                }
                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 0), (float)250, (float)50), "Main Menu"))
                {
                    if (Network.isServer)
                    {
                        Time.timeScale = 1f;
                        PlayerPrefs.Save();
                        Network.RemoveRPCsInGroup(0);
                        Network.RemoveRPCsInGroup(1);
                        networkView.RPC("LoadLevel", RPCMode.AllBuffered, new object[] { "Menu", lastLevelPrefix + 1});
                    }
                    else
                    {
                        PlayerPrefs.Save();
                        Time.timeScale = 1f;
                        Application.LoadLevel("Menu");

                    }

                }
                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 50), (float)250, (float)50), "Options"))
                {
                    if (!ShowOptions)
                    {
                        ShowOptions = true;
                    }
                    else
                    {
                        ShowOptions = false;
                    }

                }
            }
            if (ShowOptions)
            {
                GUI.Box(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 100), (float)250, (float)300), "Options");

                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 - 50), (float)250, (float)50), "Back"))
                {
                    if (!ShowOptions)
                    {
                        ShowOptions = true;
                    }
                    else
                    {
                        ShowOptions = false;


                    }

                }

                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 0), (float)250, (float)50), "Change Graphics Quality"))
                {
                    if (!showGraphicsDropDown)
                    {
                        showGraphicsDropDown = true;
                    }
                    else
                    {
                        showGraphicsDropDown = false;

                    }
                }
                // The slider runs from 0 to 1. Its value is applied to the listener and written to
                // PlayerPrefs on every GUI pass of the options screen, but it reaches disk only
                // through PlayerPrefs.Save.
                hSliderValue = GUI.HorizontalSlider(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 100), (float)250, (float)70), hSliderValue, (float)0, 1f);

                GUI.Label(new Rect((float)(Screen.width / 2), (float)(Screen.height / 2 + 60), (float)320, (float)100), "Volume");
                AudioListener.volume = 1 * hSliderValue;
                PlayerPrefs.SetFloat("CurrentVolume", hSliderValue);

                if (showGraphicsDropDown == isOn)
                {
                    if (GUI.Button(new Rect((float)(Screen.width / 2 + 150), (float)(Screen.height / 2 + 0), (float)250, (float)50), "Fastest"))
                    {
                        // The arguments are indices into the project's quality level list; false
                        // leaves expensive changes such as anti-aliasing unapplied for now.
                        QualitySettings.SetQualityLevel(1, false);


                    }
                    if (GUI.Button(new Rect((float)(Screen.width / 2 + 150), (float)(Screen.height / 2 + 50), (float)250, (float)50), "Good"))
                    {
                        QualitySettings.SetQualityLevel(2, false);


                    }
                    if (GUI.Button(new Rect((float)(Screen.width / 2 + 150), (float)(Screen.height / 2 + 100), (float)250, (float)50), "Great"))
                    {
                        QualitySettings.SetQualityLevel(3, false);


                    }
                    if (GUI.Button(new Rect((float)(Screen.width / 2 + 150), (float)(Screen.height / 2 + 150), (float)250, (float)50), "Best"))
                    {
                        QualitySettings.SetQualityLevel(4, false);


                    }
                    // Escape only closes the quality list while it is open, and it saves
                    // preferences at the same time.
                    if (Input.GetKeyDown("escape"))
                    {
                        showGraphicsDropDown = false;
                        PlayerPrefs.Save();
                    }

                }
                if (GUI.Button(new Rect((float)(Screen.width / 2 - 100), (float)(Screen.height / 2 + 150), (float)250, (float)50), "Save Changes"))
                {
                    PlayerPrefs.Save();
                }

            }

        }

    }

    /// <summary>
    /// Each view method records a player count that Start compares with 1, and only a count of 1
    /// keeps the menu.
    /// </summary>
    public virtual void FullView()
    {
        PlayerCount = 1;
    }

    public virtual void HalfView()
    {
        PlayerCount = 1;
    }

    public virtual void HalfView2()
    {
        PlayerCount = 2;
    }

    public virtual void FourthView()
    {
        PlayerCount = 1;
    }

    public virtual void FourthView2()
    {
        PlayerCount = 2;
    }

    public virtual void FourthView3()
    {
        PlayerCount = 3;
    }

    public virtual void FourthView4()
    {
        PlayerCount = 4;
    }

    public virtual void HalfView3()
    {
        PlayerCount = 1;
    }

    public virtual void FourthView33()
    {
        PlayerCount = 2;
    }

    public virtual void FourthView44()
    {
        PlayerCount = 3;
    }

    public GUISkin mySkin;

    public string mainMenuSceneName;

    public Font pauseMenuFont;

    private bool pauseEnabled;

    private int lastLevelPrefix;

    private float hSliderValue;

    private int PlayerCount;

    /// <summary>
    /// Selects the options screen over the pause screen while paused.
    /// </summary>
    private bool ShowOptions;

    private bool showGraphicsDropDown;

    public virtual void Main()
    {
    }
}
