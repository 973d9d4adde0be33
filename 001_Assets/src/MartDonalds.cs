/*
 * Runs a gold-priced food counter. Clicking the object from within 6 units opens a menu, and then
 * Update reads keys 1 to 5 while the menu's "martDonaldsText" child is active. A purchase takes
 * gold, raises hunger, piss and MD points, may add crumbs, meats and seeds, then closes the menu,
 * gives movement back and writes the changed PlayerStates values to PlayerPrefs. A refused
 * purchase or the exit key only sets dialogue, plays the cancel sound and closes the menu. Start
 * looks up the menu and player objects by name, and both Update and OnMouseDown rely on those
 * lookups having found them.
 */
using UnityEngine;

//THIS SCRIPT HANDLES ALL THINGS FOR MART DONALD'S, 
//THE VENDING UNIT FOR CRUMBS MEAT AND SEEDS. WHICH ALLOWS YOU TO GROW MORE FOOD.
//ATTACH TO MARTDONALDS PREFAB
//Expanded: Uses new Currency (Gold). Piss Soda is new.
[System.Serializable]
public class MartDonalds : MonoBehaviour {
	
	/// <summary>
	/// The active state of this object's "martDonaldsText" child is the open or closed flag for the
	/// menu, read by Update and set by OnMouseDown.
	/// </summary>
	private GameObject selectionMenu;
	private GameObject player;
	public Texture2D backgroundTexture;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	
	public virtual void  Start (){
		selectionMenu = GameObject.Find("martDonaldsMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	
	
	/// <summary>
	/// Every block checks that the menu is open before it reads a key. A successful or refused
	/// purchase closes the menu, so the blocks after it in the same frame are skipped. For each
	/// item, the else branch runs only when the player has less gold than the price.
	/// </summary>
	public virtual void  Update (){
		//MART DONALD'S MENU STUFF
		//BUY MINI BURGER SUB. for Gold.
		if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >=5 && Input.GetKeyDown("1")){
			// Example: with 12 gold, key 1 leaves 7 gold and adds 15 hunger, 10 piss, 25 MD points
			// and 1 crumbs; hunger and piss are not capped here.
			PlayerStates.gold -= 5;
			PlayerStates.hunger+=15;
			PlayerStates.piss+=10;
			PlayerStates.crumbs++;
			PlayerStates.mdPoints += 25;
			audio.PlayOneShot (acceptSound);
			ActionBox.dialogue = "> You got 1 [[CRUMBS]] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR MINIBURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			// These three steps undo what OnMouseDown set: they clear the background, hide the
			// text and give control back to the player.
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			// Only the values changed by this purchase are written, each under the key it is
			// stored with.
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 5 && Input.GetKeyDown("1")){
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			audio.PlayOneShot (cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//BUY MED BURGER SUB. for Gold.
		if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >=8 && Input.GetKeyDown("2")){
			// The medium burger adds one each of seeds, crumbs and meats on top of hunger and
			// piss.
			PlayerStates.gold -= 8;
			PlayerStates.seeds++;
			PlayerStates.crumbs++;
			PlayerStates.meats++;
			PlayerStates.hunger+=25;
			PlayerStates.piss+=15;
			PlayerStates.mdPoints += 35;
			audio.PlayOneShot (acceptSound);
			ActionBox.dialogue = "> > You got 1 [[MEAT FLAKES]] - 1 [[CRUMBS]] - AND 1 [SEEDS] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR MEDIBURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 8 && Input.GetKeyDown("2")){
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			audio.PlayOneShot (cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//BUY LARGE BURGER SUB. for Gold.
		if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >=10 && Input.GetKeyDown("3")){
			// This item has the same 10 gold price as the drink, but it gives food items and
			// hunger where the drink gives mostly piss.
			PlayerStates.gold -= 10;
			PlayerStates.hunger+=30;
			PlayerStates.piss+=25;
			PlayerStates.mdPoints += 50;
			PlayerStates.seeds++;//add 1 Seeds
			PlayerStates.crumbs++;//add 1 crumbs
			PlayerStates.meats++;//add 1 meat
			audio.PlayOneShot (acceptSound);
			ActionBox.dialogue = "> You got 1 [[MEAT FLAKES]] - 1 [[CRUMBS]] - AND 1 [SEEDS] FROM THE BURG! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR NEGABURG! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 10 && Input.GetKeyDown("3")){
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			audio.PlayOneShot (cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//BUY DRINK. for Gold.
		if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold >=10 && Input.GetKeyDown("4")){
			// The drink changes only gold, piss and MD points, so only those three keys are saved
			// below.
			PlayerStates.gold -= 10;
			PlayerStates.piss+=75;
			PlayerStates.mdPoints += 50;
			audio.PlayOneShot (acceptSound);
			ActionBox.dialogue = "> DRINKING THAT SODA GAVE A WHOLE 75 [PISS]! WOW!";
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"ENJOY YOUR SODA! YOU NOW HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND EXCHANGE AT THE NEAREST VENDING UNIT!\"\n";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && PlayerStates.gold < 10 && Input.GetKeyDown("4")){
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n";
			audio.PlayOneShot (cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//EXIT MENU
		if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf && Input.GetKeyDown("5")){
			// Exit changes no stats and saves nothing; it only closes the menu.
			TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"PLEASE COME AGAIN!\"\n";
			audio.PlayOneShot (cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}
	
	//turn on the gui buttons when the machine is clicked
	public virtual void  OnMouseDown (){
		// The menu opens only when the player is at most 6 units from this object; clicks from
		// farther away are ignored.
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if(distance <= 6){
			audio.Play();
			// The welcome line is set only when the menu is closed, so clicking again while it is
			// open keeps the current dialogue.
			if(selectionMenu.transform.Find("martDonaldsText").gameObject.activeSelf != true){
				TextBox.dialogue = "> (CASHIER FOOL) SAYS: \"WELCOME TO MART DONALD'S! WHAT WOULD YOU LIKE TODAY?\"\n";
			}
			selectionMenu.guiTexture.texture = backgroundTexture;
			selectionMenu.transform.Find("martDonaldsText").gameObject.SetActive(true);
			// Player movement stays off until one of the closing paths in Update sets it back to
			// true.
			CharacterMotor.canControl = false;
		}
	}
}
