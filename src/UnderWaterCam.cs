/*
 * Turns on cyan linear fog from 0 to 200 units just before this camera renders, then puts the
 * earlier fog on/off state back afterwards.
 */
using UnityEngine;

[System.Serializable]
public class UnderWaterCam : MonoBehaviour
{
	private bool revertFogState;

	public void OnPreRender ()
	{
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = enabled;
		RenderSettings.fogColor = Color.cyan;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogStartDistance = 0.0f;
		RenderSettings.fogEndDistance = 200;
	}

	public void OnPostRender ()
	{
		RenderSettings.fog = revertFogState;
	}
}
