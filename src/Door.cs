/*
 * Lock enables the collider so the door blocks; Open disables it.
 */
using UnityEngine;

[System.Serializable]
public class Door : MonoBehaviour
{
	public virtual void Lock () {
		collider.enabled=true;
	}

	public virtual void Open () {
		collider.enabled=false;
	}

	public virtual void Update () {}
}
