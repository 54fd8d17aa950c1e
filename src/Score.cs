/*
 * Keeps a session score in a static counter, shows it on screen and adds it to a stored
 * "TotalScore" preference. Start loads the total and zeroes the counter, the add and remove
 * methods change it, and Finish saves the total plus the counter.
 */
using System;

[System.Serializable]
public class Score : UnityEngine.MonoBehaviour
{
    public int TotalPlayerscore;
    /// <summary>
    /// Static, so every Score instance shares one counter, and Start on any of them resets it.
    /// </summary>
    [NonSerialized]
    public static int Counter;

    public Score()
    {
    }

    public virtual void Start()
    {
        this.TotalPlayerscore = UnityEngine.PlayerPrefs.GetInt("TotalScore");
        Counter = 0;
    }

    /// <summary>
    /// Rereads the stored value rather than TotalPlayerscore, so a stored 2000 with Counter 300
    /// becomes 2300, and each further call adds Counter again.
    /// </summary>
    public virtual void Finish() => UnityEngine.PlayerPrefs.SetInt("TotalScore", UnityEngine.PlayerPrefs.GetInt("TotalScore") + Counter);

    public virtual void OnGUI() => UnityEngine.GUI.Label(new UnityEngine.Rect(60f, 720f, (float) (UnityEngine.Screen.width / 6), (float) (UnityEngine.Screen.height / 10)), Boo.Lang.Runtime.RuntimeServices.op_Addition("Score: ", Counter));

    public virtual void ScoreAdd() => Counter += 100;

    public virtual void ScoreAdd2() => Counter += 300;

    public virtual void ScoreAdd3() => Counter += 1000;

    public virtual void ScoreRemove() => Counter -= 500;

    public virtual void Main() => Counter--;
}
