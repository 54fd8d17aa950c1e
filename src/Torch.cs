using UnityEngine;

public class Torch : MonoBehaviour {

	

	public bool Burning;

	public Transform Flame;
	public Transform Puzzle;
	// Use this for initialization
	public void Start () {
		// Starting unlit tells Puzzle only if the torch was set burning.
		UnLit();
	}
	
	// Update is called once per frame
	public void Update () {
	}
	public void OnTriggerEnter ( Collider other  ){
		if(other.tag == "Fire"){
			Lit();
			
		}
		else if(other.tag == "Ice"){
			
			UnLit();
			
		}
		

	}
	
	 
	
	public void Lit(){
		// The guard stops repeated fire contacts from counting the same torch twice; UnLit has the
		// same guard.
		if(Burning == false){
		Burning=true;
		Flame.BroadcastMessage("Emit");
		Puzzle.SendMessage("Lit");
		}
	}
	
	public void UnLit(){
		if(Burning == true)
		Puzzle.SendMessage("UnLit");
		Burning=false;
		Flame.BroadcastMessage("StopEmit");
	}

}
