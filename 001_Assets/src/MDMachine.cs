using UnityEngine;

//SCRIPT THAT CONTROLS THE MD-MACHINE AND HANDLES CURRENT SALES.
//ATTACH TO MD MACHINE OBJECT (SEE PREFABS FOLDER)
[System.Serializable]
public class MDMachine : MonoBehaviour {

	// This script is what handles the purchasing options. 
	
	private GameObject selectionMenu;
	private GameObject player;
	public Texture2D backgroundTexture;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	public GameObject manager;
	
	/// <summary>
	/// Looks up scene objects by exact name, including the "(Clone)" suffix that instantiated
	/// prefabs get. If one is not found, Update and OnMouseDown throw when they use it.
	/// </summary>
	public virtual void  Start (){
		selectionMenu = GameObject.Find("mdPointsMenu");
		player = GameObject.Find("First Person Controller(Clone)");
		// This replaces any manager assigned in the Inspector. Every accept and cancel sound in
		// this script plays through the manager's audio source.
		manager = GameObject.Find("Manager(Clone)");
	}
	
	
	
	/// <summary>
	/// Every branch needs the menu text to be active, and every branch that acts then hides it. So
	/// at most one option runs per frame even if several keys go down together.
	/// </summary>
	public virtual void  Update (){
		
		//set as global number instead of the number increasing locally.
		//Buy 10 gold
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.mdPoints >= 100 && Input.GetKeyDown("1")){
			//add 10 to the player's inventory
			PlayerStates.gold += 10;
			//drain mdpoints			
			PlayerStates.mdPoints -= 100;
			//play the accept sound
			manager.audio.PlayOneShot(acceptSound);
			//prepare the text against the dialogue box
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 100 MD POINTS FOR 10 GOLD. YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			// The menu only closes when the texture is cleared and the text is deactivated
			// together. OnMouseDown restores both, and every closing path also gives movement back
			// to the player.
			selectionMenu.guiTexture.texture = null;
			//hides menu
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			//toggle character control.
			CharacterMotor.canControl = true;
			// These are the same "Gold" and "mdPoints" keys MartDonalds writes, so both vendors
			// share one balance. Example: 250 points and 5 gold become 150 points and 15 gold.
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.mdPoints < 100 && Input.GetKeyDown("1")){
			// On refusal nothing is deducted or saved; the menu just closes and shows the current
			// balance.
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.audio.PlayOneShot(cancelSound);
			//hide menu
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		
		//set as global number instead of the number increasing locally.
		//Buy wallet
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("MDWalletObtained", "False") == "False" && PlayerStates.mdPoints >= 200 && Input.GetKeyDown("2")){
			//add a wallet to the player's inventory
			PlayerStates.wallet++;
			//drain mdpoints			
			PlayerStates.mdPoints -= 200;
			//play the accept sound
			manager.audio.PlayOneShot(acceptSound);
			// This text is built after the wallet count is raised, so it shows whatever
			// PlayerStates.maxGold reports at that point.
			ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
			//prepare the text against the dialogue box
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 200 MD POINTS FOR A NEW [WALLET]. THIS ALLOWS YOU TO CARRY ANOTHER 100 [GOLD]! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.guiTexture.texture = null;
			//hides menu
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			//toggle character control.
			CharacterMotor.canControl = true;
			// This flag makes the wallet a one-time purchase. Once it is not "False", neither
			// key-2 branch matches, so pressing 2 does nothing and the menu stays open.
			PlayerPrefs.SetString("MDWalletObtained", "True");
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("MDWalletObtained", "False") == "False" && PlayerStates.mdPoints < 200 && Input.GetKeyDown("2")){
			// This is only reached while the wallet is unbought, so an owned wallet gets no
			// refusal message.
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.audio.PlayOneShot(cancelSound);
			//hide menu
			selectionMenu.guiTexture.texture = null;			
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//Buy Garbage Disposal Room
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("TrashRoomObtained", "False") == "False" && PlayerStates.mdPoints >= 350 && Input.GetKeyDown("3")){
			//drain mdpoints			
			PlayerStates.mdPoints -= 350;
			//play the accept sound
			manager.audio.PlayOneShot(acceptSound);
			//prepare the text against the dialogue box
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 350 MD POINTS FOR A TRASH DISPOSAL ROOM. CHECK YOUR BASEMENT! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.guiTexture.texture = null;
			//hides menu
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			//toggle character control.
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			// This is a one-time flag, checked like MDWalletObtained. MDMachineText reads it to
			// drop option 3.
			PlayerPrefs.SetString("TrashRoomObtained", "True");
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("TrashRoomObtained", "False") == "False" && PlayerStates.mdPoints < 350 && Input.GetKeyDown("3")){
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.audio.PlayOneShot(cancelSound);
			//hide menu
			selectionMenu.guiTexture.texture = null;			
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		
		//Buy Personal Spot
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False" && PlayerStates.mdPoints >= 500 && Input.GetKeyDown("4")){
			//drain mdpoints			
			PlayerStates.mdPoints -= 500;
			//play the accept sound
			manager.audio.PlayOneShot(acceptSound);
			//prepare the text against the dialogue box
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE TRADED 500 MD POINTS FOR PERSONAL SPOT. CHECK YOUR BASEMENT! YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			selectionMenu.guiTexture.texture = null;
			//hides menu
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			//toggle character control.
			CharacterMotor.canControl = true;
			PlayerPrefs.SetInt("mdPoints", PlayerStates.mdPoints);
			PlayerPrefs.SetString("PersonalCavernsObtained", "True");
		}
		//Or, if you do not have the cashola.
		else if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False" && PlayerStates.mdPoints < 500 && Input.GetKeyDown("4")){
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE " + PlayerStates.mdPoints + " MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.audio.PlayOneShot(cancelSound);
			//hide menu
			selectionMenu.guiTexture.texture = null;			
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//EXIT MENU
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && Input.GetKeyDown("5")){
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"YOU HAVE " + PlayerStates.mdPoints + " MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"";
			manager.audio.PlayOneShot(cancelSound);
			//hide menu
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		//IF CYBORG ASSIMILATION STEP 3
		if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf && PlayerStates.isCyborg == "True" && PlayerPrefs.GetString("MDMachineHacked", "False") == "False" && Input.GetKeyDown("h")){
			//add a wallet to the player's inventory
			PlayerStates.wallet++;
			//add a piss upgrade to the player's inventory
			PlayerStates.pissUpgrades++;
			// The hack costs no points and has no refusal branch. It needs isCyborg to be the
			// string "True", and MDMachineHacked locks it after one use.
			manager.audio.PlayOneShot(acceptSound);
			ActionBox.dialogue = "> YOU GOT A [WALLET] AND [PISS UPGRADE]! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD] AND " + PlayerStates.maxPiss + " [PISS]! BETTER GET COLLECTING!";
			//prepare the text against the dialogue box
			TextBox.dialogue = "> (MD-MACHINE) SAYS: \"BEEP BOOP BEEP BOP. DOES NOT COMPUTE. [WALLET]- [PISS UPGRADE]! TAKE THEM NOW.\"";
			selectionMenu.guiTexture.texture = null;
			//hides menu
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(false);
			//toggle character control.
			CharacterMotor.canControl = true;
			PlayerPrefs.SetString("MDMachineHacked", "True");
			PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
			PlayerPrefs.SetInt("PissUpgrades", PlayerStates.pissUpgrades);
		}
	}
	
	//turn on the gui buttons when the machine is clicked
	public virtual void  OnMouseDown (){
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		// A click only opens the menu within 6 units of the machine.
		if(distance <= 6){
			// The greeting is only written when the menu was closed, so clicking an open machine
			// keeps the current message.
			if(selectionMenu.transform.Find("mdPointsText").gameObject.activeSelf != true){
				TextBox.dialogue = "> (MD-MACHINE) SAYS: \"WELCOME TO MD POINT TRADING MACHINE! TAKE A LOOK AT OUR PRIZES. YOU CURRENTLY HAVE " + PlayerStates.mdPoints + " MD POINTS!\"";
			}
			selectionMenu.guiTexture.texture = backgroundTexture;
			selectionMenu.transform.Find("mdPointsText").gameObject.SetActive(true);
			// Movement stays off until an Update branch closes the menu.
			CharacterMotor.canControl = false;
			audio.Play();
		}
	}
}
