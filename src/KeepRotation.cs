/*
 * Each frame this sets the local Y Euler angle to zero and keeps X and Z, so the object cannot
 * turn about that axis.
 */
using UnityEngine;

[System.Serializable]
public class KeepRotation : MonoBehaviour
{

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        int num = 0;
        Vector3 localEulerAngles = transform.localEulerAngles;
        localEulerAngles.y = num;
        transform.localEulerAngles = localEulerAngles;


    }
    public virtual void Main()
    {
    }

}
