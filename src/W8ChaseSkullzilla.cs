/*
 * Component whose Start, Update and Main are all empty.
 */
using System;
using UnityEngine;

[Serializable]
public class W8ChaseSkullzilla : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
