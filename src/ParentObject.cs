/*
 * Parent attaches this object to TheParent, and UnParent moves it back to the scene root; Unity
 * keeps the world position each time.
 */
using UnityEngine;

[System.Serializable]
public class ParentObject : MonoBehaviour
{
    public Transform TheParent;

	public virtual void Parent()
	{
		gameObject.transform.parent = TheParent;
	}
	
	public virtual void UnParent()
	{
		gameObject.transform.parent = null;
	}

	public virtual void Update()
	{
	}
}
