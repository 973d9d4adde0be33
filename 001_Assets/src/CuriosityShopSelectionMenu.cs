/*
 * Rebuilds the shop's menu text every frame from the three ownership flags on CuriosityShop. Only
 * items not yet owned are listed, and the exit option is always last, so the menu changes as soon
 * as a purchase sets a flag.
 */
using UnityEngine;

[System.Serializable]
public class CuriosityShopSelectionMenu : MonoBehaviour
{
	private string selectionText;
	private string selection1;
	private string selection2;
	private string selection3;

	// Update is called once per frame
	void  Update (){
		// Option Selections
		if (CuriosityShop.hasCBug == false){
			selection1 = "(1) [GOLD BUG]\nFOR: 10 (GOLD)\n";
		}
		else if (CuriosityShop.hasCBug == true){
			// Concatenating null adds nothing, so an owned item simply drops out of the list while
			// the other items keep their fixed numbers.
			selection1 = null;
		}
		if (CuriosityShop.hasCWallet == false){
			selection2 = "(2) [EXTRA WALLET]\nFOR: 5 (BONES)\n";
		}
		else if (CuriosityShop.hasCWallet == true){
			selection2 = null;
		}
		if (CuriosityShop.hasCPendant == false){
			selection3 = "(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n";
		}
		else if (CuriosityShop.hasCPendant == true){
			selection3 = null;
		}
		// Selection Text
		selectionText = selection1 + selection2 + selection3;
		guiText.text = "BUY SOMETHIN', WILL YA?:\n" + selectionText + "(4) EXIT";
		
	}
}
