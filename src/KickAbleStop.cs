/*
 * When a Player-tagged collider enters, tells MainObject to Stop and sends the player a Bounce
 * message, which the player need not handle.
 */
using UnityEngine;

[System.Serializable]
public class KickAbleStop : MonoBehaviour
{
    public Transform MainObject;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")

        {

            MainObject.SendMessage("Stop", 1);
            other.gameObject.SendMessage("Bounce", 1, SendMessageOptions.DontRequireReceiver);
        }
    }
    public virtual void Main()
    {
    }

}
