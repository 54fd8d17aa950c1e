/*
 * Animates a mesh as waves, lifting each vertex by a sine of time plus its coordinates, then
 * recomputing normals.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterWaves : MonoBehaviour
{
	public float scale;

	public float speed;

	private Vector3[] baseHeight;

	public WaterWaves()
	{
		scale = 10f;
		speed = 1f;
	}

	public virtual void Update()
	{
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		if (baseHeight == null)
		{
			// Captured only once, so each frame offsets from the original heights rather than
			// accumulating.
			baseHeight = mesh.vertices;
		}
		Vector3[] array = new Vector3[baseHeight.Length];
		for (int i = 0; i < array.Length; i++)
		{
			Vector3 vector = baseHeight[i];
			// Peak offset equals scale, 10 by default.
			vector.y = vector.y + Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
			array[i] = vector;
		}
		mesh.vertices = array;
		mesh.RecalculateNormals();
	}

	public virtual void Main()
	{
	}
}
