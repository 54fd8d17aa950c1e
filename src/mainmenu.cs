/*
 * Draws the main menu with immediate-mode GUI on every OnGUI pass: two buttons load scenes by
 * build index, and three buttons toggle the extras, bios and options panels. All menu state lives
 * in the public bool flags, which the Open methods flip and OnGUI reads to decide what to draw on
 * the next pass. Bio panels appear only while both the extras and bios flags are true, and each
 * bio button opens its panel only when every other bio is closed, so, starting with all of them
 * closed, at most one bio shows at a time.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour
{
	public Texture2D LogoTexture;
	public Texture2D Consumer;
	public Texture2D Ragdoll;
	public Texture2D Wraith;
	public Texture2D Predator;
	public Texture2D Hunter;
	public Texture2D Lurker;
	public Texture2D Driller;
	/// <summary>
	/// Panel flags: each one is flipped by its Open method and read in OnGUI, and because they are
	/// public the Inspector can set their starting state.
	/// </summary>
	public bool Extrasopened;
	public bool Biosopened;
	public bool Consumeropened;
	public bool Ragdollopened;
 	public bool Wraithopened;
	public bool Predatoropened;
	public bool Hunteropened;
	public bool Lurkeropened;
	public bool Drilleropened;
	public bool Optionsopened;
	
	void OnGUI () {
	
	GUI.Label(new Rect(0, 0, 1000, 300), LogoTexture);
	GUI.Box(new Rect(10, 300, 500, 300), "Main Menu");
	// GUI.color tints every control drawn after it until it is set again, so this red covers only
	// New Game and Load Game before the yellow below.
	GUI.color = Color.red;
	
		
	if (GUI.Button(new Rect(70, 320, 130, 40), "New Game")) { //Loads the game(new)
            // These numbers follow the order of scenes in the build settings, so reordering the
            // scenes changes which scene each button opens.
            Application.LoadLevel(1);
        }
		if (GUI.Button(new Rect(70, 390, 130, 40), "Load Game")) { // loads the game(save)
        Application.LoadLevel(2);
        }
		GUI.color = Color.yellow; // Changes colour
		if (GUI.Button(new Rect(70, 460, 130, 40), "Extras")) { // Opens the extras tab
		// Toggles, so a second click closes the extras and with them every bio panel, while the
		// bio flags keep their values for the next time it opens.
		Openextras();
		}
		if ((Extrasopened) == (true)){
		if (GUI.Button(new Rect(200, 460, 130, 40), "Monster Bio's")) { // Opens the bio tab
		Openbios();
		}
		}
		// Needs both flags because closing the extras leaves Biosopened as it was; without the
		// extras check the bio panel would stay up.
		if ((Biosopened == true) && (Extrasopened == true)){// These buttons below are extras buttons. they show the bios of the monster.
		GUI.color = Color.white;
		GUI.Box(new Rect(600, 280, 500, 300), "Monster Bio's");
		if (GUI.Button(new Rect(785, 300, 130, 40), "The Consumer")) {
			// Opens this bio only when every other bio is closed; its own flag is left out, so a
			// click on an open bio closes it. The other six buttons follow the same pattern.
			if ((Ragdollopened == false) && (Wraithopened == false) && (Predatoropened == false) && (Hunteropened == false) && (Lurkeropened == false) && (Drilleropened == false)){
		Openconsumerbio();
		}
		}
		if ((Consumeropened == true)){
		// Every bio panel draws in this same 500 by 500 area at x 1100, so two open bios would
		// overlap.
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Consumer");
		// The portrait sits low in the panel, from y 500, below the text, which starts at y 300.
		GUI.Label(new Rect( 1200, 500, 350, 300), Consumer);
		GUI.Label(new Rect( 1100, 300, 500, 500), "Subject-372, nicknamed the Consumer, is mostly seen as a pile of blood, flesh and bone. After collecting the remains of several people, all killed in a massacre, the remains fused together, gaining sentience. \nThrough attempted 'interviews' it has shown to not respond at all, but if it does, it does so with anger, attempting to kill anything nearby. Subject-372 shows no sign of feeling pain, and removing tissue from its body will only make it regenerate, an ability never seen before in any other subject. It is believed that Subject-372 is simply a combination of all the victims it previously were. \nNot much is known about Subject-372, but after several tests it has been confirmed to be dead, with no vital signs, except for a very simple ability to think, with little to no communication, and its movement itself.");		
		}
		if (GUI.Button(new Rect(785, 340, 130, 40), "The Ragdoll")) {
			if ((Consumeropened == false) && (Wraithopened == false) && (Predatoropened == false) && (Hunteropened == false) && (Lurkeropened == false) && (Drilleropened == false)){
		Openragdollbio();
		}
		}
		if ((Ragdollopened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Ragdoll");
		GUI.Label(new Rect( 1200, 500, 350, 300), Ragdoll);
		GUI.Label(new Rect( 1100, 300, 500, 500), "Subject-203, also nicknamed the Ragdoll, is a tall, pale humanoid creature of mysterious origin. It is assumed to have appeared right after a pregnant woman died, with the child still unborn. Soon after, the body of the woman had disappeared, and Subject-203 was found singing to itself in a corner instead. \nResearch shows that Subject-203, though usually docile, is highly sensitive to nearby movement. Nearby movement will make Subject-203 upset and enraged. This, however, also shows Subject-203's ability to disrupt electric activity nearby, as during the last incident, all camera equipment was temporarily disabled. This however, only leaves a pool of blood and a few organs left of the victim, without any sign of how Subject-203 does this to its victim. \nWhen in a relaxed state, Subject-203 clearly shows the ability for simple communication, and usually sings to itself, or attempts to mimick the sound of a newborn child.");		
		}
		// Bio buttons step down 40 pixels each, from y 300 for the Consumer to y 540 for the
		// Driller.
		if (GUI.Button(new Rect(785, 380, 130, 40), "The Wraith")) {
			if ((Consumeropened == false) && (Ragdollopened == false) && (Predatoropened == false) && (Hunteropened == false) && (Lurkeropened == false) && (Drilleropened == false)){
		Openwraithbio();
		}
		}
		if ((Wraithopened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Wraith");
		GUI.Label(new Rect( 1200, 500, 350, 300), Wraith);
		// This bio and the three after it draw an empty text label, so only the title and portrait
		// show.
		GUI.Label(new Rect( 1100, 300, 500, 500), "");
		}
		if (GUI.Button(new Rect(785, 420, 130, 40), "The Predator")) {
			if ((Consumeropened == false) && (Ragdollopened == false) && (Wraithopened == false) && (Hunteropened == false) && (Lurkeropened == false) && (Drilleropened == false)){
		Openpredatorbio();
		}
		}
		if ((Predatoropened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Predator");
		GUI.Label(new Rect( 1200, 500, 350, 300), Predator);
		GUI.Label(new Rect( 1100, 300, 500, 500), "");
		}
		if (GUI.Button(new Rect(785, 460, 130, 40), "The Hunter")) {
			if ((Consumeropened == false) && (Ragdollopened == false) && (Wraithopened == false) && (Predatoropened == false) && (Lurkeropened == false) && (Drilleropened == false)){
		Openhunterbio();
		}
		}
		if ((Hunteropened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Hunter");
		GUI.Label(new Rect( 1200, 500, 350, 300), Hunter);
		GUI.Label(new Rect( 1100, 300, 500, 500), "");
		}
		if (GUI.Button(new Rect(785, 500, 130, 40), "The Lurker")) {
			if ((Consumeropened == false) && (Ragdollopened == false) && (Wraithopened == false) && (Predatoropened == false) && (Hunteropened == false) && (Drilleropened == false)){
		Openlurkerbio();
		}
		}
		if ((Lurkeropened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Lurker");
		GUI.Label(new Rect( 1200, 500, 350, 300), Lurker);
		GUI.Label(new Rect( 1100, 300, 500, 500), "");
		}
		if (GUI.Button(new Rect(785, 540, 130, 40), "The Driller")) {
			if ((Consumeropened == false) && (Ragdollopened == false) && (Wraithopened == false) && (Predatoropened == false) && (Hunteropened == false) && (Lurkeropened == false)){
		Opendrillerbio();
		}
		}
		if ((Drilleropened == true)){
		GUI.Box(new Rect( 1100, 280, 500, 500), "The Driller");
		GUI.Label(new Rect( 1200, 500, 350, 300), Driller);
		GUI.Label(new Rect( 1100, 300, 500, 500), "");
		}
		}
		
	// Grey applies to the Options button; the white below is set only while the options panel is
	// open.
	GUI.color = Color.grey; // Changes colour.
	if (GUI.Button(new Rect(70, 530, 130, 40), "Options")) { // Opens options.
      Openoptions();
    }
	// Options sits outside the extras block, so the controls list can show at the same time as the
	// extras and bios.
	if ((Optionsopened) == (true)){ // This text lists the controls.
	GUI.color = Color.white;
	GUI.Box(new Rect(210, 500, 200, 200), "Controls");
	// Each line sits 20 pixels below the last, from y 520 to 600, inside the 200-pixel box that
	// starts at y 500.
	GUI.Label(new Rect(210, 520, Screen.width, Screen.height), "WASD = Move");
	GUI.Label(new Rect(210, 540, Screen.width, Screen.height), "Space = Jump");
	GUI.Label(new Rect(210, 560, Screen.width, Screen.height), "Shift = Run");
	GUI.Label(new Rect(210, 580, Screen.width, Screen.height), "Ctrl = Crouch");
	GUI.Label(new Rect(210, 600, Screen.width, Screen.height), "F = Flashlight");
	}
	}
	
	/// <summary>
	/// Flips the flag, the same as Optionsopened = !Optionsopened, so one click on Options opens
	/// the panel and the next closes it.
	/// </summary>
	public void Openoptions(){// Opens(true) and closes(false) the options tab.
	if((Optionsopened) == (true)){
	Optionsopened = false;
	} else {
	Optionsopened = true;
	}	
	}
	
	/// <summary>
	/// Same flip as Openoptions; hiding the extras also hides the bios button and every bio panel
	/// without clearing their flags.
	/// </summary>
	public void Openextras(){// Opens(true) and closes(false) the extras tab.
	if((Extrasopened) == (true)){
	Extrasopened = false;
	} else {
	Extrasopened = true;
	}	
	}
	
	public void Openbios(){// Opens(true) and closes(false) the bios tab.
	if((Biosopened) == (true)){
	Biosopened = false;
	} else {
	Biosopened = true;
	}	
	}
	
	/// <summary>
	/// Flips the flag without any check; the one-bio-at-a-time rule is checked in OnGUI before the
	/// call, so calling this from another script can open a second bio.
	/// </summary>
	public void Openconsumerbio(){// Opens(true) and closes(false) the consumer bio.
	if((Consumeropened) == (true)){
	Consumeropened = false;
	} else {
	Consumeropened = true;
	}	
	}
	
	public void Openragdollbio(){// Opens(true) and closes(false) the ragdoll bio.
	if((Ragdollopened) == (true)){
	Ragdollopened = false;
	} else {
	Ragdollopened = true;
	}	
	}
	
	public void Openwraithbio(){// Opens(true) and closes(false) the wraith bio.
	if((Wraithopened) == (true)){
	Wraithopened = false;
	} else {
	Wraithopened = true;
	}	
	}
	
	public void Openpredatorbio(){// Opens(true) and closes(false) the predator bio.
	if((Predatoropened) == (true)){
	Predatoropened = false;
	} else {
	Predatoropened = true;
	}	
	}
	
	public void Openhunterbio(){// Opens(true) and closes(false) the hunter bio.
	if((Hunteropened) == (true)){
	Hunteropened = false;
	} else {
	Hunteropened = true;
	}	
	}
	
	public void Openlurkerbio(){// Opens(true) and closes(false) the lurker bio.
	if((Lurkeropened) == (true)){
	Lurkeropened = false;
	} else {
	Lurkeropened = true;
	}	
	}
	
	public void Opendrillerbio(){// Opens(true) and closes(false) the Driller bio.
	if((Drilleropened) == (true)){
	Drilleropened = false;
	} else {
	Drilleropened = true;
	}	
	}
}
