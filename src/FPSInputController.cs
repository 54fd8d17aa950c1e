/*
 * Reads input every frame and passes a movement direction and jump flag to the CharacterMotor on
 * the same object. Awake must run first to fetch the motor and read the multiplayer mode from
 * PlayerPrefs. Update then takes one of two paths. In mode 0, input names carry a player number
 * set by the Player1 to Player4 RPCs. In mode 1, only the network-owned instance reads the plain
 * input names.
 */
using System;
using System.Linq;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
    CharacterMotor motor;
    /// <summary>
    /// Number appended to input names, giving names such as "Vertical2"; it stays 1 until an RPC
    /// changes it.
    /// </summary>
    int PlayerNum = 1;
    int MPMode;
    float AxisValue;

    [RPC]
    public virtual void Player1()
    {
        PlayerNum = 1;
    }
    [RPC]
    public virtual void Player2()
    {
        PlayerNum = 2;
    }
    [RPC]
    public virtual void Player3()
    {
        PlayerNum = 3;
    }
    [RPC]
    public virtual void Player4()
    {
        PlayerNum = 4;
    }
    // Use this for initialization
    public virtual void Awake()
    {
        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
        // The mode is read only once, so a later change to the stored value does not affect this
        // controller.
        MPMode = PlayerPrefs.GetInt("MultiplayerMode");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        AxisValue = Input.GetAxis(RuntimeServices.op_Addition("Vertical", PlayerNum));
        if ((MPMode==0))
        {
            Vector3 directionVector = new Vector3(Input.GetAxis(RuntimeServices.op_Addition("Horizontal", PlayerNum)), 0, Input.GetAxis(RuntimeServices.op_Addition("Vertical", PlayerNum)));
            if (directionVector != Vector3.zero)
            {
                float directionLength = directionVector.magnitude;
                directionVector = directionVector / directionLength;
                directionLength = Mathf.Min(1, directionLength);
                directionLength = directionLength * directionLength;
                // Any nonzero vertical input replaces the direction with straight ahead, so
                // sideways input only counts while vertical is zero.
                if (AxisValue != 0)
                    directionVector = new Vector3(0f, 0f, 1f);
            }
            motor.inputMoveDirection = transform.rotation * directionVector;
            motor.inputJump = Input.GetButton(RuntimeServices.op_Addition("Jump", PlayerNum));
        }
        if (networkView.isMine && (MPMode==1))
        {
            Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            if (directionVector != Vector3.zero)
            {
                float directionLength = directionVector.magnitude;
                directionVector = directionVector / directionLength;
                directionLength = Mathf.Min(1, directionLength);
                directionLength = directionLength * directionLength;
                // Scales the direction by its squared, clamped length. For example, (0.3, 0, 0.4)
                // has length 0.5, normalizes to (0.6, 0, 0.8) and becomes (0.15, 0, 0.2).
                directionVector = directionVector * directionLength;
            }
            motor.inputMoveDirection = transform.rotation * directionVector;
            motor.inputJump = Input.GetButton("Jump");
        }
    }

    public virtual void Main()
    {
    }
}
