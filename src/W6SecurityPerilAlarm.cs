/*
 * Runs a security alarm from a single Triggered flag that FixedUpdate turns into a countdown.
 * While the countdown is above zero, each physics step broadcasts alarm-on messages to the
 * cameras, turrets, lights, gates and reward, and raises the audio volume; at zero it broadcasts
 * the reverse messages and fades the audio. AlarmTriggered sends the one-off music and spawner
 * messages, and a three-second lock keeps them from repeating. StillTriggered keeps the flag up
 * only while calls keep arriving, and OnGUI shows the remaining time in a colour for each state.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class W6SecurityPerilAlarm : MonoBehaviour
{
	public float MaxVolume;

	private float Volume;

	private bool Triggered;

	private bool Triggerlock;

	/// <summary>
	/// StillTriggered increments this and each coroutine keeps its own snapshot, so a mismatch
	/// after the wait means a newer call has taken over.
	/// </summary>
	private int StillTriggeredCalls;

	public float AlarmDuration;

	/// <summary>
	/// Reset to AlarmDuration on every step while Triggered, then counted down and pinned to
	/// exactly 0, which OnGUI tests with equality.
	/// </summary>
	private float AlarmDurationLeft;

	private GameObject Spawn;

	public GameObject Cameras;

	public GameObject Lights;

	public GameObject Gates;

	public GameObject GatesReversed;

	public GameObject Spawners;

	public GameObject Turrets;

	public GameObject Reward;

	public Texture AlarmFrame;

	public Font TheFont;

	public W6SecurityPerilAlarm()
	{
		MaxVolume = 0.7f;
		AlarmDuration = 7;
	}

	public virtual IEnumerator Start()
	{
		// Looked up by name once; the StopMusic and StartMusic broadcasts go through this object.
		Spawn = GameObject.Find("Playerspawn");
		yield return new WaitForSeconds(0.5f);
		audio.Play();
	}

	public virtual IEnumerator AlarmTriggered()
	{
		Triggered = true;
		if (!Triggerlock)
		{
			// Started before the yield, so any call in the next 3 s sets Triggered but skips these
			// spawner messages.
			StartCoroutine_Auto(TriggerLock());
			Spawn.BroadcastMessage("StopMusic");
			Spawners.BroadcastMessage("Spawn");
			Spawners.BroadcastMessage("Play");
			yield return new WaitForSeconds((float)3);
			Spawners.BroadcastMessage("Play2");
			Spawners.BroadcastMessage("Play2");
		}
	}

	public virtual IEnumerator TriggerLock()
	{
		Triggerlock = true;
		yield return new WaitForSeconds((float)3);
		Triggerlock = false;
	}

	public virtual IEnumerator StillTriggered()
	{
		// Each call holds the countdown at full until 0.3 s after the newest call, so callers must
		// keep repeating it to keep the alarm up.
		StillTriggeredCalls++;
		int call = StillTriggeredCalls;
		Triggered = true;
		yield return new WaitForSeconds(0.3f);
		if (call != StillTriggeredCalls) yield break;
		Triggered = false;
	}

	public virtual void FixedUpdate()
	{
		audio.volume = Volume;
		if (!Triggered)
		{
			// Counts down only once Triggered is false; with AlarmDuration 7 the alarm stays on
			// for about 7 s after the last trigger.
			AlarmDurationLeft -= 1 * Time.deltaTime;
		}
		else
		{
			AlarmDurationLeft = AlarmDuration;
		}
		if (!(AlarmDurationLeft > 0))
		{
			Cameras.BroadcastMessage("AlarmIsOff");
			Turrets.BroadcastMessage("DoNotTargetPlayers");
			Lights.BroadcastMessage("NormalLight");
			Lights.BroadcastMessage("ChangeMatback");
			Gates.BroadcastMessage("GetUp");
			GatesReversed.BroadcastMessage("GetDown");
			// These messages are re-sent on every step while off; at 0.2 per second, a full 0.7
			// volume fades to silence in 3.5 s.
			Volume -= 0.2f * Time.deltaTime;
			Spawn.BroadcastMessage("StartMusic");
			AlarmDurationLeft = 0;
		}
		else
		{
			Turrets.BroadcastMessage("TargetPlayers");
			Cameras.BroadcastMessage("AlarmIsOn");
			Lights.BroadcastMessage("RedLight");
			Lights.BroadcastMessage("ChangeMat");
			Gates.BroadcastMessage("GetDown");
			GatesReversed.BroadcastMessage("GetUp");
			Volume += 0.2f * Time.deltaTime;
			Reward.BroadcastMessage("GetUp");
		}
		// Keeps the volume within 0 to MaxVolume after either ramp.
		if (!(Volume <= MaxVolume))
		{
			Volume = MaxVolume;
		}
		if (!(Volume >= 0))
		{
			Volume = 0;
		}
	}

	public virtual void OnGUI()
	{
		GUI.depth = (-1);
		GUIStyle guiStyle = new GUIStyle((GUIStyle)"label");
		guiStyle.font = TheFont;
		guiStyle.fontSize = 50;
		// Blue means idle, yellow means counting down after a trigger, and red means currently
		// triggered.
		if (!Triggered && AlarmDurationLeft == 0)
		{
			guiStyle.normal.textColor = Color.blue;
		}
		else if (!Triggered && AlarmDurationLeft != 0)
		{
			guiStyle.normal.textColor = Color.yellow;
		}
		else if (Triggered)
		{
			guiStyle.normal.textColor = Color.red;
		}
		GUI.DrawTexture(new Rect(400f, 10f, (float)(Screen.width / 5), (float)(Screen.height / 8)), AlarmFrame);
		GUI.Label(new Rect(460f, 40f, (float)(Screen.width / 6), (float)(Screen.height / 10)), "Alarm: " + AlarmDurationLeft.ToString("0.00"), guiStyle);
	}

	public virtual void Main()
	{
	}
}
