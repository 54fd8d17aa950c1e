/*
 * Draws a full-screen texture whose alpha OnGUI moves by fadeDir times fadeSpeed per second,
 * clamped to the range 0 to 1. Start sets alpha to 1 and fades in, and fadeOut reverses the
 * direction. ChangeTexture and RevertTexture swap the drawn texture without touching alpha.
 */
using UnityEngine;

[System.Serializable]
public class FadeInOut : MonoBehaviour
{

	public Texture2D OriginalfadeOutTexture;

	public Texture2D NewfadeOutTexture;

	public Texture2D fadeOutTexture;

	public float fadeSpeed = 0.3f;

	public int drawDepth = -1000;

	private float alpha = 1.0f;

	private int fadeDir = -1;

	public virtual void  OnGUI (){
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;

		GUI.depth =  drawDepth;

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeOutTexture);
	}

	public virtual void  fadeIn (){
		fadeDir = -1;
	}

	public virtual void  fadeOut (){
		fadeDir = 1;
	}

	public virtual void  Start (){
		alpha = 1;
		fadeIn();
	}

	public virtual void  ChangeTexture (){
		fadeOutTexture = NewfadeOutTexture;
	}

	public virtual void  RevertTexture (){
		fadeOutTexture = OriginalfadeOutTexture;
	}

	public virtual void  Main (){
	}

}
