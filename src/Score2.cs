/*
 * Keeps the score in a static counter shared by every instance and draws it as a label on each GUI
 * pass.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Score2 : MonoBehaviour
{
	[NonSerialized]
	public static int Counter;

	public virtual void OnGUI()
	{
		GUI.Label(new Rect(310, 620, 100, 20), RuntimeServices.op_Addition("Score: ", Counter));
	}

	public virtual void OnCollisionEnter(Collision myCollision)
	{
		// Only objects tagged "Scoreitem" add 10 points; collisions with anything else leave the
		// score unchanged.
		if ((myCollision.gameObject.tag == "Scoreitem"))
		{
			Counter += 10;
		}
	}

	public virtual void ScoreAdd()
	{
		Counter += 50;
	}

	public virtual void ScoreAdd2()
	{
		Counter += 100;
	}

	public virtual void ScoreAdd3()
	{
		Counter += 500;
	}

	public virtual void ScoreRemove()
	{
		Counter -= 100;
	}

	public virtual void Main()
	{
		Counter--;
	}
}
