/*
 * MoveUp starts Update's per-frame glide toward Pos1, plays the Steal clip after 1 second, and 5
 * seconds later tells the Intro object to run WizardCamEnable.
 */
using UnityEngine;
using System.Collections;

public class INTRONecklace : MonoBehaviour
{
	public Transform Intro;
	public AnimationClip Steal;
	public int Stealspeed = 1;
	public Transform Pos1;
	public bool Moveup = false;
	public int speed = 1;
	public virtual IEnumerator MoveUp()
	{
		// Moveup is only ever set to true, so the glide continues until Pos1 is reached.
		Moveup = true;
		yield return new WaitForSeconds(1);
		animation.CrossFade(Steal.name, 0.5f);
		animation[Steal.name].speed = Stealspeed;
		yield return new WaitForSeconds(5);
		Intro.SendMessage("WizardCamEnable");
	}
	// Update is called once per frame
	public virtual void Update()
	{
		if (Moveup)
		{
			transform.position = Vector3.MoveTowards(transform.position, Pos1.position, speed * Time.deltaTime);
		}
	}
}
