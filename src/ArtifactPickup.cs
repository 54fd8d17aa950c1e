/*
 * Builds the list of player objects, and when a player enters the trigger it starts a cutscene and
 * moves this object to a shade. Each frame, Update rebuilds Players from the objects tagged
 * "Player" and "InvisiblePlayer" and looks up the cutscene, shade and spawn objects again by name.
 * When a player enters the trigger, every player is told to stop moving and turn off its camera,
 * and then the cutscene object receives StartCutscene. MoveToShade sets a flag. FixedUpdate reads
 * that flag and slides this object toward ShadePos. The Players helpers send their messages with
 * DontRequireReceiver, so Unity logs nothing for a player that has no handler.
 */
using UnityEngine;

[System.Serializable]
public class ArtifactPickup : MonoBehaviour {

	public GameObject[] Players;
	public GameObject Playerspawn;
	public GameObject Cutscene;
    public GameObject Shade;

    public Transform ShadePos;

    public bool MovingToShade;

    public void MoveToShade()
    {
        MovingToShade = true;
    }

	public void OnTriggerEnter (Collider other) {

		// Both tags start the scene, and Players holds objects with either tag, so every
		// player is halted and loses its camera.
		if (other.tag == "Player" || other.tag == "InvisiblePlayer") {
            PlayersDisableMovement();
            PlayersDisableCams();
            // This call uses the default message options, unlike the player messages. Unity
            // therefore logs an error if nothing on the cutscene object handles StartCutscene.
            Cutscene.SendMessage("StartCutscene", 1);
        }
	}
	
	// Update is called once per frame
	public void Update () {
		GameObject[] visiblePlayers = GameObject.FindGameObjectsWithTag ("Player");
		GameObject[] invisiblePlayers = GameObject.FindGameObjectsWithTag ("InvisiblePlayer");
		// Visible players fill the front of the array and invisible ones start at index
		// visiblePlayers.Length. For example, 2 visible players and 1 invisible player give a
		// length-3 array with the invisible player at index 2.
		Players = new GameObject[visiblePlayers.Length + invisiblePlayers.Length];
		visiblePlayers.CopyTo (Players, 0);
		invisiblePlayers.CopyTo (Players, visiblePlayers.Length);
		Cutscene = GameObject.Find ("WizardDefeatedCutscene");
        Shade = GameObject.Find("RevealCutsceneShade");
        ShadePos = Shade.transform;
		Playerspawn = GameObject.Find ("Playerspawn");
	}

    public void FixedUpdate()
    {
        // MoveTowards never overshoots. At 5 units per second and a 0.02 s step, each physics tick
        // moves the object at most 0.1 units until it sits exactly on ShadePos.
        if (MovingToShade)
            transform.position = Vector3.MoveTowards(transform.position, ShadePos.position, Time.deltaTime * 5);
    }

    public void PlayersDisableMovement () {
		for (int i = 0; i < Players.Length; i++) {
			Players[i].SendMessage("Disableallmovement", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PlayersEnableMovement () {
		for (int i = 0; i < Players.Length; i++) {
			Players[i].SendMessage("Enableallmovement", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PlayersEnableCams () {
		for (int i = 0; i < Players.Length; i++) {
			Players[i].SendMessage("Turnoncam", 1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PlayersDisableCams () {
		for (int i = 0; i < Players.Length; i++) {
			Players[i].SendMessage("Turnoffcam", 1, SendMessageOptions.DontRequireReceiver);
		}
	}
}
