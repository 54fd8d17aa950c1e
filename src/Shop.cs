/*
 * Draws an IMGUI shop that reads score cubes and per-player lives from PlayerPrefs each frame and
 * sells chocolate bars and eggs for score cubes. Each purchase is a two-stage dialog: a
 * SelectNumber flag shows a quantity field and item buttons, then a Sure flag asks for
 * confirmation. MrOarly is sent HowMany, Sure or Idle as the stage changes. Confirmed purchases
 * write new totals to PlayerPrefs, and Exit Shop saves them before loading the Town scene.
 */
using UnityEngine;
using System.Text.RegularExpressions;


[System.Serializable]
public class Shop : MonoBehaviour {

	public GUISkin mySkin;
	int Cubecounter;
	int PlayerCount = 1;
	int TotalLives;
	int TotalLives2;
	int TotalLives3;
	int TotalLives4;
	
	bool ChocolateBarSelectNumber;
	bool ChocolateBarSure;
	
	bool EggSelectNumber;
	bool EggSure;
	
	/// <summary>
	/// ChosenNumber and stringToEdit are shared by the chocolate and egg flows, so a quantity typed
	/// in one carries over into the other.
	/// </summary>
	int ChosenNumber;
	
	public Transform MrOarly;
	
	string stringToEdit = "1";
	string ItemString;
	
	int Cost;
	
	public Texture Bubble;

	public virtual void Start () {
		
		// LocalPlayerCount decides how many lives rows are drawn and credited, up to four.
		PlayerCount = PlayerPrefs.GetInt("LocalPlayerCount");
	}
	
	public virtual void Update () {
		// Read again every frame, so the labels show purchases written to PlayerPrefs during
		// OnGUI.
		Cubecounter = PlayerPrefs.GetInt("TotalScoreCubeCount");
		TotalLives = PlayerPrefs.GetInt("TotalLives");
		TotalLives2 = PlayerPrefs.GetInt("TotalLives2");
		TotalLives3 = PlayerPrefs.GetInt("TotalLives3");
		TotalLives4 = PlayerPrefs.GetInt("TotalLives4");
	}

	public virtual void OnGUI(){

		GUI.skin = mySkin;

   		// The styles are rebuilt on every OnGUI call: white for the counters and costs, black for
   		// the shopkeeper's lines.
   		GUIStyle myStyle = new GUIStyle ("label"); 
   		GUIStyle myStyle2 = new GUIStyle ("label"); 
    	myStyle.fontSize = 20; 
    	myStyle.normal.textColor = Color.white; 
    	
    	myStyle2.fontSize = 20; 
    	myStyle2.normal.textColor = Color.black; 
    
    	GUI.Label( new Rect(50, 50, Screen.width/1, Screen.height/1), 
      "Total Scorecubes: "+Cubecounter, myStyle);
      
    	GUI.Label( new Rect(50, 100, Screen.width/1, Screen.height/1), 
      "X "+TotalLives, myStyle);
      
      // The nested checks show lives for players two to four only as far as PlayerCount reaches.
      if(PlayerCount > 1){
	    	GUI.Label( new Rect(50, 130, Screen.width/1, Screen.height/1), 
	      "X "+TotalLives2, myStyle);
	      
	      if(PlayerCount > 2){
		    	GUI.Label( new Rect(50, 160, Screen.width/1, Screen.height/1), 
		      "X "+TotalLives3, myStyle);
		      
		      if(PlayerCount > 3){
			    	GUI.Label( new Rect(50, 190, Screen.width/1, Screen.height/1), 
			      "X "+TotalLives4, myStyle);
		      }
	      }
      }
      
	  GUI.DrawTexture (new Rect (1000,20,Screen.width/3,Screen.height/2), Bubble);
	  
	  if (GUI.Button(new Rect(1500, 50, Screen.width/10, Screen.height/13), "Exit Shop")) {
	  		// Saving first writes the purchase totals to disk before the scene changes.
	  		PlayerPrefs.Save();
	  		Application.LoadLevel("Town");
	  }
	  
	  if (GUI.Button(new Rect(800, 600, Screen.width/10, Screen.height/13), "Chocolate Bar")) {
	  		ChocolateBarSelectNumber = true;
	  		MrOarly.SendMessage("HowMany");
	  }
	  
	  if(ChocolateBarSure == true){
		  // Cost is recomputed from ChosenNumber at 70 cubes per bar, so 3 bars cost 210.
		  Cost = ChosenNumber * 70;
	    	GUI.Label( new Rect(1100, 200, Screen.width/1, Screen.height/1), 
	      "O'rly? You want a chooocolate bar, hmmm? You 'rly sure about that? Areeeee ya?", myStyle2);
		
		  // The purchase happens only when Yes is clicked and the counter covers Cost. When cubes
		  // fall short, the else below closes the dialog in the same frame, before Yes can be
		  // clicked.
		  if (GUI.Button(new Rect(750, 330, Screen.width/15, Screen.height/15), "Yes!") && Cubecounter >= Cost) {
		  		ChocolateBarSure = false;
		  		MrOarly.SendMessage("Idle");
		  		
		  		// Each bar adds ChosenNumber lives to every active player, so 2 bars with 3
		  		// players add 2 lives to each of three totals.
		  		PlayerPrefs.SetInt("TotalScoreCubeCount", PlayerPrefs.GetInt("TotalScoreCubeCount")-Cost);
		  		
		  		PlayerPrefs.SetInt("TotalLives", PlayerPrefs.GetInt("TotalLives")+ChosenNumber);
		  		
		  		if(PlayerCount >1){
		  			PlayerPrefs.SetInt("TotalLives2", PlayerPrefs.GetInt("TotalLives2")+ChosenNumber);
		  			if(PlayerCount >2){
		  				PlayerPrefs.SetInt("TotalLives3", PlayerPrefs.GetInt("TotalLives3")+ChosenNumber);
		  				if(PlayerCount >3){
		  					PlayerPrefs.SetInt("TotalLives4", PlayerPrefs.GetInt("TotalLives4")+ChosenNumber);
		  				}
		  			}
		  		}
		  }
		  else if(Cubecounter < Cost){
		  		ChocolateBarSure = false;
		  		MrOarly.SendMessage("Idle");
		  }
		  
		  if (GUI.Button(new Rect(920, 330, Screen.width/15, Screen.height/15), "Nope")) {
		  		ChocolateBarSure = false;
		  		MrOarly.SendMessage("Idle");
		  }
	  }
	  
	  if(ChocolateBarSelectNumber == true){
	  		GUI.Label( new Rect(1100, 200, Screen.width/1, Screen.height/1), 
	      "O'rly!? How... How many!?", myStyle2);
	      
		    // The field holds up to 25 characters, and non-digits are stripped each frame. An
		    // empty or out-of-range number makes TryParse set ChosenNumber to 0, giving a cost of
		    // 0.
		    stringToEdit = GUI.TextField(new Rect(800,100,200,20),stringToEdit, 25);
		    stringToEdit = Regex.Replace(stringToEdit, "[^0-9]", "");
		    int.TryParse(stringToEdit, out ChosenNumber);
		    
		    Cost = ChosenNumber * 70;
		    
		    
		     GUI.Label( new Rect(50, 190, Screen.width/1, Screen.height/1), 
      "Will cost: "+Cost + " scorecubes", myStyle);
	    
	    // Buy moves to the confirmation stage, keeping the entered quantity in stringToEdit and
	    // ChosenNumber.
	    if (GUI.Button(new Rect(750, 330, Screen.width/15, Screen.height/15), "Buy")) {
	  		ChocolateBarSure = true;
	  		ChocolateBarSelectNumber = false;
	  		MrOarly.SendMessage("Sure");
	    }
	    
	    
	     if (GUI.Button(new Rect(920, 330, Screen.width/15, Screen.height/15), "Cancel")) {
	     		MrOarly.SendMessage("Idle");
	  		ChocolateBarSelectNumber = false;
	     }
	  }
	  
	  //Eggggggggs!
	  if (GUI.Button(new Rect(300, 600, Screen.width/10, Screen.height/13), "Egg")) {
	  		EggSelectNumber = true;
	  		MrOarly.SendMessage("HowMany");
	  }
	  
	  if(EggSure == true){
	    	GUI.Label( new Rect(1100, 200, Screen.width/1, Screen.height/1), 
	      "Oh, O'rly? You totally, 100% extremely sure", myStyle2);
	      
	      
		    GUI.Label( new Rect(1100, 230, Screen.width/1, Screen.height/1), 
	      " that you want the "+ItemString+"? Hm, are ya?", myStyle2);
		    
		    // Parses the quantity kept in stringToEdit again and prices eggs at 1000 cubes each,
		    // so 2 eggs cost 2000.
		    int.TryParse(stringToEdit, out ChosenNumber);
		    Cost = ChosenNumber * 1000;
		
		  if (GUI.Button(new Rect(250, 130, Screen.width/15, Screen.height/15), "Yes!") && Cubecounter >= Cost) {
		  		EggSure = false;
		  		MrOarly.SendMessage("Idle");
		  		
		  		// BuyEgg runs before the deduction, and both use the same ChosenNumber.
		  		BuyEgg();
		  		
		  		PlayerPrefs.SetInt("TotalScoreCubeCount", PlayerPrefs.GetInt("TotalScoreCubeCount")-Cost);
		  }
		  
		  else if(Cubecounter < Cost){
		  		EggSure = false;
		  		MrOarly.SendMessage("Idle");
		  }
		  
		  if (GUI.Button(new Rect(420, 130, Screen.width/15, Screen.height/15), "Nope")) {
		  		EggSure = false;
		  		MrOarly.SendMessage("Idle");
		  }
	  }
	  
	  if(EggSelectNumber == true){
	  		GUI.Label( new Rect(1100, 200, Screen.width/1, Screen.height/1), 
	      "Oh! O'rly!? What... What kind!?", myStyle2);
	      
		    stringToEdit = GUI.TextField(new Rect(300,300,200,20),stringToEdit, 25);
		    stringToEdit = Regex.Replace(stringToEdit, "[^0-9]", "");
		    int.TryParse(stringToEdit, out ChosenNumber);
		    
		    Cost = ChosenNumber * 1000;
		    
		    GUI.Label( new Rect(50, 190, Screen.width/1, Screen.height/1), 
	      "Will cost: "+Cost + " scorecubes", myStyle);
	    
	    // Each kind button records ItemString, which BuyEgg matches to pick the PlayerPrefs
	    // counter.
	    if (GUI.Button(new Rect(350, 50, Screen.width/15, Screen.height/15), "Mudfish")) {
	  		EggSure = true;
	  		EggSelectNumber = false;
	  		MrOarly.SendMessage("Sure");
	  		ItemString="Mud Fish";
	    }
	    
	    if (GUI.Button(new Rect(350, 100, Screen.width/15, Screen.height/15), "Parrot")) {
	  		EggSure = true;
	  		EggSelectNumber = false;
	  		MrOarly.SendMessage("Sure");
	  		ItemString="Parrot";
	    }
	    
	     if (GUI.Button(new Rect(350, 150, Screen.width/15, Screen.height/15), "Monkey")) {
	  		EggSure = true;
	  		EggSelectNumber = false;
	  		MrOarly.SendMessage("Sure");
	  		ItemString="Monkey";
	     }
	     
	   	 // The ??? button sets the same ItemString as Mudfish, so it credits TotalMudFishes.
	   	 if (GUI.Button(new Rect(350, 200, Screen.width/15, Screen.height/15), "???")) {
	  		EggSure = true;
	  		EggSelectNumber = false;
	  		MrOarly.SendMessage("Sure");
	  		ItemString="Mud Fish";
	     }
		    
		    
	    if (GUI.Button(new Rect(500, 300, Screen.width/15, Screen.height/15), "Cancel")) {
	     		MrOarly.SendMessage("Idle");
	  		EggSelectNumber = false;
	    }
	  }
	  //Nothing chosen!
	  if(!ChocolateBarSure && !ChocolateBarSelectNumber && !EggSure && !EggSelectNumber){
	  		 GUI.Label( new Rect(1100, 200, Screen.width/1, Screen.height/1), 
	      "O'welcome! But in o'seriousness, whatcha buyin'?", myStyle2);
	  }
	}
	
	/// <summary>
	/// Adds ChosenNumber to the counter matching ItemString; an ItemString matching none of the
	/// three names credits nothing.
	/// </summary>
	public virtual void BuyEgg(){
		if(ItemString == "Mud Fish"){
			PlayerPrefs.SetInt("TotalMudFishes", PlayerPrefs.GetInt("TotalMudFishes") + (ChosenNumber));
		}
		if(ItemString == "Parrot"){
			PlayerPrefs.SetInt("TotalParrots", PlayerPrefs.GetInt("TotalParrots") + (ChosenNumber));
		}
		if(ItemString == "Monkey"){
			PlayerPrefs.SetInt("TotalMonkeys", PlayerPrefs.GetInt("TotalMonkeys") + (ChosenNumber));
		}
	}
}
