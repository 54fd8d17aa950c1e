/*
 * Reassigns Parent as this object's parent every frame, which undoes any reparenting done
 * elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class KeepParent : MonoBehaviour
{
    public Transform Parent;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.parent = Parent;

    }
    public virtual void Main()
    {
    }

}
