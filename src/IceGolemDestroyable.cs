/*
 * Makes a breakable piece that, when told to Break, can spawn a particle prefab at its position
 * and then removes itself on the next Update. Its Destroy message only forwards a Hit to the Golem
 * transform and does not remove anything.
 */
using System;
using UnityEngine;

[Serializable]
public class IceGolemDestroyable : MonoBehaviour
{
	public Transform Golem;

	public bool Broken;

	public GameObject PSDestroy;

	public int Health;

	public bool EmitPS;

	public IceGolemDestroyable()
	{
		Health = 3;
		EmitPS = true;
	}

	public virtual void Break()
	{
		if (EmitPS)
		{
			// The spawned instance is not kept or destroyed here, so the prefab has to handle its
			// own lifetime.
			GameObject instance = (GameObject)Instantiate(PSDestroy, gameObject.transform.position, Quaternion.identity);
		}
		Broken = true;
	}

	public virtual void Destroy()
	{
		Golem.SendMessage("Hit", 1);
	}

	public virtual void Update()
	{
		if (Broken)
		{
			// The single-argument call resolves to Object.Destroy, not this class's own
			// parameterless Destroy method.
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
