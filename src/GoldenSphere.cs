/*
 * Collectible sphere that, when a player touches it, stores its name as a PlayerPrefs key and
 * awards score. An ordinary sphere then spawns an effect, while a boss sphere runs the level-end
 * sequence. FixedUpdate polls PlayerPrefs on every physics step and removes a sphere whose key
 * exists, or swaps it for Replacement if it was collected in an earlier run. On pickup, MoveCam
 * only flips the four AtPos flags on a timer, and FixedUpdate reads those flags to glide
 * BossSphereCam between camera points.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class GoldenSphere : MonoBehaviour
{
    public GameObject Effect;

    public string SphereName2;

    public string SphereName;

    public bool PickedUp;

    public GameObject Replacement;

    public bool BossSphere;

    public string BossSpherePosName;

    public GameObject BossSpherePosObj;

    public Transform BossSpherePos;

    private GameObject PlayerSpawn;

    public GameObject[] Players;

    public GameObject Player1;

    public GameObject Player2;

    public GameObject Player3;

    public GameObject Player4;

    public Transform Player1Pos;

    public Transform Player2Pos;

    public Transform Player3Pos;

    public Transform Player4Pos;

    public Transform BossSphereCam;

    public Transform CamPosOrigin;

    public Transform CamPosBack;

    public Transform CamPosR;

    public Transform CamPosL;

    /// <summary>
    /// At most one of these four flags is true at a time, since MoveCam sets them in turn.
    /// FixedUpdate moves the camera only toward the point whose flag is set: at 6 units per second
    /// toward the origin, 8 toward the back point and 9 toward either side.
    /// </summary>
    private bool AtPosOrigin;

    private bool AtPosBack;

    private bool AtPosR;

    private bool AtPosL;

    public float BossSphereMoveSpeed;

    public bool KeepPlayersInPos;

    public int LevelNumber;

    public int Levelsunlocked;

    public AudioClip BossVictory;

    public bool TriggerCutscene;

    public float CutsceneDuration;

    private GameObject CutsceneOBJ;

    private Transform Cutscene;

    /// <summary>
    /// Initial values: a boss sphere glides at 7 units per second, and a cutscene runs for 10
    /// seconds before the Map scene loads.
    /// </summary>
    public GoldenSphere()
    {
        BossSphereMoveSpeed = 7;
        CutsceneDuration = 10;
    }

    public virtual void Start()
    {
        PlayerSpawn = GameObject.Find("Playerspawn");
    }

    public virtual void SetSphereName(string Newname)
    {
        SphereName = Newname;
    }

    /// <summary>
    /// Unity runs this as a coroutine because it returns IEnumerator, which lets the boss branch
    /// wait before loading a scene. PickedUp is set first, so any further contact during that wait
    /// does nothing.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(Collider other)
    {
        if (
            (other.tag == "Player"
            || other.tag == "InvisiblePlayer")
            && !PickedUp
        )
        {
            PickedUp = true;
            StartCoroutine(MoveCam());
            // Writes the key back with the value it already holds, which makes HasKey true for it.
            // FixedUpdate then removes this sphere, and in later runs swaps it for Replacement.
            PlayerPrefs.SetString(SphereName, PlayerPrefs.GetString(SphereName));
            PlayerPrefs.Save();
            other.gameObject.SendMessage("EarnDatSuperScore", 1, SendMessageOptions.DontRequireReceiver);
            if (BossSphere)
            {
                // Slots take tagged players at indices 0, 2, 4 and 6. With three Player-tagged
                // objects, Player1 is Players[0] and Player2 is Players[2], while Player3 and
                // Player4 keep their earlier values. With none, the touching object becomes
                // Player1.
                Player1 = Players.Length > 0 ? Players[0] : other.gameObject;
                if (Players.Length > 2)
                {
                    Player2 = Players[2];
                    if (Players.Length > 4)
                    {
                        Player3 = Players[4];
                        if (Players.Length > 6)
                        {
                            Player4 = Players[6];
                        }
                    }
                }
                var i = 0;
                while (i < Players.Length)
                {
                    Players[i].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
                    Players[i].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
                    Players[i].SendMessage("Win2", 1, SendMessageOptions.DontRequireReceiver);
                    i++;
                }
                // Players only holds "Player"-tagged objects, so invisible players are halted here.
                foreach (GameObject invisible in GameObject.FindGameObjectsWithTag("InvisiblePlayer"))
                {
                    invisible.SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
                    invisible.SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
                    invisible.SendMessage("Win2", 1, SendMessageOptions.DontRequireReceiver);
                }
                audio.clip = BossVictory;
                audio.Play();
                BossSphereCam.SendMessage("Turnoncam", 1);
                Player1.transform.position = Player1Pos.transform.position;
                if (Players.Length > 2)
                {
                    Player2.transform.position = Player2Pos.transform.position;
                    if (Players.Length > 4)
                    {
                        Player3.transform.position = Player3Pos.transform.position;
                        if (Players.Length > 6)
                        {
                            Player4.transform.position = Player4Pos.transform.position;
                        }
                    }
                }
                // Levelsunlocked is refreshed from PlayerPrefs on every physics step. Only
                // finishing the newest unlocked level raises the count: with LevelsUnlocked at 3
                // and LevelNumber 3 it becomes 4, while replaying level 2 leaves it at 3.
                if (Levelsunlocked == LevelNumber)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", PlayerPrefs.GetInt("LevelsUnlocked") + 1);
                }
                // Adds this level's ScoreCubeCount to the running total. The level's own count is
                // not reset here.
                PlayerPrefs.SetInt("TotalScoreCubeCount", PlayerPrefs.GetInt("TotalScoreCubeCount") + PlayerPrefs.GetInt("ScoreCubeCount"));
                // Cutscene is looked up by FixedUpdate on every step while TriggerCutscene is set,
                // so it is found well before this 14-second wait ends.
                yield return new WaitForSeconds(14);
                if (TriggerCutscene)
                {
                    Cutscene.SendMessage("StartCutscene", 1);
                    yield return new WaitForSeconds(CutsceneDuration);
                    Application.LoadLevel("Map");
                }
                else
                {
                    Application.LoadLevel("Map");
                }
            }
            else
            {
                Instantiate(Effect, gameObject.transform.position, Quaternion.identity);
            }
        }
        yield break;
    }

    /// <summary>
    /// Camera timeline from pickup: the right point from 1 s, the back point from 2.5 s, the left
    /// point from 4.5 s, and the origin from 6 s on. It stays at the origin because AtPosOrigin is
    /// never cleared.
    /// </summary>
    public virtual System.Collections.IEnumerator MoveCam()
    {
        yield return new WaitForSeconds(1);
        AtPosR = true;
        yield return new WaitForSeconds(1.5f);
        AtPosR = false;
        AtPosBack = true;
        yield return new WaitForSeconds(2);
        AtPosBack = false;
        AtPosL = true;
        yield return new WaitForSeconds(1.5f);
        AtPosL = false;
        AtPosOrigin = true;
    }

    public virtual void FixedUpdate()
    {
        PlayerPrefs.GetString(SphereName);
        Players = GameObject.FindGameObjectsWithTag("Player");
        Levelsunlocked = PlayerPrefs.GetInt("LevelsUnlocked");
        if (!BossSphere)
        {
            if (
                PlayerPrefs.HasKey(SphereName)
                && PickedUp
            )
            {
                UnityEngine.Object.Destroy(gameObject);
            }
            // A key that exists while this sphere was not picked up in this scene means it was
            // collected earlier. Destroy takes effect only after the current step, so the position
            // is still readable when Replacement is placed at the same spot.
            if (
                PlayerPrefs.HasKey(SphereName)
                && !PickedUp
            )
            {
                UnityEngine.Object.Destroy(gameObject);
                UnityEngine.Object.Instantiate(Replacement, gameObject.transform.position, Quaternion.identity);
            }
        }
        if (BossSphere)
        {
            // On each boss step this re-finds the target by name and keeps music and GUI off
            // through PlayerSpawn. It then moves the sphere at most BossSphereMoveSpeed times the
            // step length; at the default 7 and a 0.02 s step, that is 0.14 units.
            audio.volume = 0.3f;
            BossSpherePosObj = GameObject.Find(BossSpherePosName);
            BossSpherePos = BossSpherePosObj.transform;
            PlayerSpawn.SendMessage("StopMusic", 1);
            PlayerSpawn.SendMessage("DisableAllGUI");
            transform.position = Vector3.MoveTowards(transform.position, BossSpherePos.position, Time.deltaTime * BossSphereMoveSpeed);
            if (TriggerCutscene)
            {
                CutsceneOBJ = GameObject.Find("Cutscene");
                Cutscene = CutsceneOBJ.transform;
            }
            if (
                PickedUp
                && KeepPlayersInPos
            )
            {
                Player1.transform.position = Player1Pos.transform.position;
                if (Players.Length > 2)
                {
                    Player2.transform.position = Player2Pos.transform.position;
                    if (Players.Length > 4)
                    {
                        Player3.transform.position = Player3Pos.transform.position;
                        if (Players.Length > 6)
                        {
                            Player4.transform.position = Player4Pos.transform.position;
                        }
                    }
                }
            }
        }
        if (AtPosOrigin)
        {
            BossSphereCam.transform.position = Vector3.MoveTowards(BossSphereCam.transform.position, CamPosOrigin.position, Time.deltaTime * 6);
        }
        if (AtPosBack)
        {
            BossSphereCam.transform.position = Vector3.MoveTowards(BossSphereCam.transform.position, CamPosBack.position, Time.deltaTime * 8);
        }
        if (AtPosR)
        {
            BossSphereCam.transform.position = Vector3.MoveTowards(BossSphereCam.transform.position, CamPosR.position, Time.deltaTime * 9);
        }
        if (AtPosL)
        {
            BossSphereCam.transform.position = Vector3.MoveTowards(BossSphereCam.transform.position, CamPosL.position, Time.deltaTime * 9);
        }
    }

    public virtual void Main()
    {
    }
}
