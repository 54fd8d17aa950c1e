/*
 * Makes a one-time collectible. On the first Player or InvisiblePlayer entry, it marks itself used
 * and sends the player an earn message for its tier. It sends a matching message to the object
 * named Playerspawn, then spawns Effect at its position and destroys itself. Update looks
 * Playerspawn up by name every frame.
 */
using UnityEngine;


[System.Serializable]
public class ScoreCube : MonoBehaviour
{
    public bool Small = true;
    public bool Big;
    public bool Huge;
    public GameObject Effect;
    private GameObject PlayerSpawn;
    public bool used;

    public virtual void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect only at the end of the frame, so used stops a second entry in the
        // same frame from paying out twice.
        if (!used)
        {
            if (other.tag == "Player" || other.tag == "InvisiblePlayer")
            {
                used = true;
                // The tier flags are checked independently. If Small and Big are both set, both
                // rewards are sent.
                if (Small)
                {
                    other.gameObject.SendMessage("EarnDatScoreCube", 1, SendMessageOptions.DontRequireReceiver);
                    // This message requires a receiver and relies on Update having found
                    // Playerspawn.
                    PlayerSpawn.SendMessage("Scorecube");
                }
                if (Big)
                {
                    other.gameObject.SendMessage("EarnDatHealScore", 1, SendMessageOptions.DontRequireReceiver);
                    PlayerSpawn.SendMessage("ScorecubeBIG");
                }
                if (Huge)
                {
                    other.gameObject.SendMessage("EarnDatSuperScore", 1, SendMessageOptions.DontRequireReceiver);
                    PlayerSpawn.SendMessage("ScorecubeHUGE");
                }
                Instantiate(Effect, gameObject.transform.position, Quaternion.identity);
                Destroy(gameObject);

            }
        }
    }
    public virtual void Update()
    {
        PlayerSpawn = GameObject.Find("Playerspawn");

    }
    public virtual void Main()
    {
    }

}
