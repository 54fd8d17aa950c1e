/*
 * Sets the attached Light's colour each frame from a mode chosen by NormalLight or RedLight. On
 * and Off switch the light component.
 */
using UnityEngine;

[System.Serializable]
public class LightControl : MonoBehaviour {
	public float duration = 1.0f;
	public Color color;
	public Color color0 = Color.red;
	public Color color1 = Color.blue;
	public Color color2 = Color.yellow;
	private int TheColor;
	 
	// Use this for initialization
	public virtual void Start () {
		 
	}
	// Update is called once per frame
	public virtual void Update () {
		 float lerp = Mathf.PingPong(Time.time, duration) / duration;
		 if(TheColor==0)
			light.color = color;
		
		 // Lerp with t = 1 returns its end colour, so mode 1 shows color0 outright.
		 if(TheColor==1)
			light.color = Color.Lerp(color, color0, 1f );
		
		if(TheColor==2)
			light.color = Color.Lerp(color, color1, 1f );
	}
	
	public virtual void Off()
	{
		light.enabled = false;
	}
			  
	public virtual void On()
	{
		light.enabled = true;
	}
	
	public virtual void NormalLight()
	{
		TheColor = 0;
	}
	
	public virtual void RedLight()
	{
		TheColor = 1;
	}
}
