using UnityEngine;

public class Torch : MonoBehaviour {

	

	public bool Burning;

	public Transform Flame;
	public Transform Puzzle;
	// Use this for initialization
	public void Start () {
		// Starting unlit also sends UnLit to Puzzle, which lowers its count.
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
		// The guard stops repeated fire contacts from counting the same torch twice; UnLit has no
		// such guard.
		if(Burning == false){
		Burning=true;
		Flame.BroadcastMessage("Emit");
		Puzzle.SendMessage("Lit");
		}
	}
	
	public void UnLit(){
		Burning=false;
		Flame.BroadcastMessage("StopEmit");
		Puzzle.SendMessage("UnLit");
	}

}
