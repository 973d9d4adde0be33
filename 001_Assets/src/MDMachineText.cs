using UnityEngine;

//SCRIPT THAT CONTROLS THE MD-MACHINE'S TEXT FOR ITS SELECTION MENU.
//ATTACH TO MDPMENUTEXT
//EXPANDED: USED FOR NEW END GAME ITEMS
[System.Serializable]
public class MDMachineText : MonoBehaviour {
	
	private string selectionText;
	private string selection1;
	private string selection2;
	private string selection3;
	private string selection4;
	private string hackItem;

	/// <summary>
	/// Option 1 has no obtained flag, so its text is set once here and always listed.
	/// </summary>
	public MDMachineText(){
		selection1 = "(1) 10 [GOLD]\nFOR: (100 MDP)\n";
	}

	//THIS IS A PART OF THE MD MACHINE MENU ITEMS, SEE MDMACHINE.CS FILE
	// This is the chunk that handles the current prices for the store. Check them out!
	
	public virtual void  Update (){
		// These flags, labels and prices must match the checks in MDMachine.Update. A flag that is
		// neither "False" nor "True" leaves the previous text in place.
		if(PlayerPrefs.GetString("MDWalletObtained", "False") == "False")
		selection2 = "(2) [EXTRA WALLET]\nFOR: (200 MDP)\n";
		else if(PlayerPrefs.GetString("MDWalletObtained", "False") == "True")
		selection2 = "";
		if(PlayerPrefs.GetString("TrashRoomObtained", "False") == "False")
		selection3 = "(3) TRASH DISPOSAL ROOM\nFOR: (350 MDP)\n";
		else if(PlayerPrefs.GetString("TrashRoomObtained", "False") == "True")
		selection3 = "";
		if(PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False")
		selection4 = "(4) PERSONAL SPOT\nFOR: (500 MDP)\n";
		else if(PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "True")
		selection4 = "";
		selectionText = selection1 + selection2 + selection3 + selection4;
		//NEW END STORY ITEMS: USES PLAYERPREFS
		//IF CYBORG ASSIMILATION STEP 3
		if(PlayerStates.isCyborg == "True" && PlayerPrefs.GetString("MDMachineHacked", "False") == "False")
		hackItem = "\n(H) HACK: [WALLET]-[PISS UPGRADE]\n";
		else
		hackItem = "";
		// The text is rebuilt every frame, so an option vanishes in the same frame its flag is
		// saved.
		guiText.text = "SELECT YOUR PURCHASE:\n" + 
		selectionText + "(5) EXIT\n" + hackItem;
		
	}
}
