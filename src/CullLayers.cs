/*
 * Copies the per-layer cull distances onto the main camera at start and every frame, also in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CullLayers : MonoBehaviour
{	
	public float[] Distances= new float[32];

	public void Start()
	{
		Camera.main.layerCullDistances = Distances;	
	}

	public void Update()
	{
		Camera.main.layerCullDistances = Distances;		
	}
}
