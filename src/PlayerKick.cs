using UnityEngine;

[System.Serializable]
public class PlayerKick : MonoBehaviour
{
    /// <summary>
    /// Reference to main object part
    /// </summary>
    public Transform MainObject;
    /// <summary>
    /// Reference to other side kick object part
    /// </summary>
    public Transform OtherSide;
    /// <summary>
    /// Defines is this object affect left side
    /// </summary>
    public bool LeftSide;
    /// <summary>
    /// Defines is this object affect right side
    /// </summary>
    public bool RightSide;
    
    /// <summary>
    /// Sends message to Player object telling what side is kicked
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Only one side message is sent, and only when exactly one of LeftSide and RightSide
            // is set; with both or neither set the hit is still consumed below.
            if (LeftSide && !RightSide) MainObject.SendMessage("KickedLeft", 1);
            if (RightSide && !LeftSide) MainObject.SendMessage("KickedRight", 1);
            // Disabling both this zone and the paired zone makes a single pass register once;
            // Activate must re-enable each side separately.
            Disable();
            OtherSide.SendMessage("Disable", 1);
            // DontRequireReceiver keeps a player without a Kick handler from raising an error,
            // unlike the two calls above.
            other.gameObject.SendMessage("Kick", 1, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    /// <summary>
    /// Sets kicker collider status to false
    /// </summary>
    public void Disable()
    {
        collider.enabled = false;
    }
    /// <summary>
    /// Sets kicker collider status to true
    /// </summary>
    public void Activate()
    {
        collider.enabled = true;
    }
    
    public void Main(){
    }
    
}
