/*
 * Counts lit torches through Lit and UnLit messages, such as Torch sends. Once the count equals
 * TorchCount, it plays Puzzle and IceBlock2 and spawns MeltEffect. After 7 s it plays Puzzle2, and
 * 7.2 s later it makes Puzzle2 emit for 1.7 s.
 */
using UnityEngine;
using System.Collections;

public class TorchIceBlock : MonoBehaviour
{
	
	public Transform Puzzle;
	public Transform Puzzle2;
	
	public int TorchCount;
	
	private int LitTorches;
	
	public GameObject MeltEffect;
	
	private bool PuzzleLock;
	
	public IEnumerator PuzzleComplete ()
	{
		
		// Update starts this coroutine every frame while the count matches, so the lock limits the
		// sequence to one run.
		if (PuzzleLock == false) {
			PuzzleLock = true;
			Puzzle.SendMessage("Play");
			IceBlock2.SendMessage("Play");

			GameObject Effect = (GameObject)Instantiate (MeltEffect, gameObject.transform.position, Quaternion.identity);
			Effect.transform.rotation = gameObject.transform.rotation;
			
			yield return new WaitForSeconds (7);
			
			Puzzle2.SendMessage("Play");
			
			yield return new WaitForSeconds (7.2f);
						
			Puzzle2.SendMessage("Emit");
			yield return new WaitForSeconds (1.7f);
			Puzzle2.SendMessage("StopEmit");
			
		}
	}
	
	public Transform IceBlock2;
	
	public void Update ()
	{
		
		
		// Keeps the count from going below zero.
		if(LitTorches<0)
			LitTorches=0;
		
		if(LitTorches == TorchCount)
			StartCoroutine(PuzzleComplete());
	}
	
	public void Lit ()
	{
		LitTorches++;
	}
	
	public void UnLit ()
	{
		LitTorches--;
	}
}
