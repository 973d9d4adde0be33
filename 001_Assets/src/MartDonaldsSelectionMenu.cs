using UnityEngine;

//HANDLES THE TEXTING FOR THE GUI SELECTION MENU, SEE MARTDONALDS.CS
//THIS IS ATTACHED TO THE MARTDONALDSTEXT OBJECT AS THEY ARE CHILDREN OF MARTDONALDSMENU
[System.Serializable]
public class MartDonaldsSelectionMenu : MonoBehaviour {

	// This chunk of script handles what is shown on the menu.

	public virtual void  Update (){
		guiText.text = "(1) MINIBURG\nFOR: 5 [GOLD]\n(2) MEDIBURG\nFOR: 8 [GOLD]\n(3) NEGABURG\nFOR: [10 GOLD]\n(4) PISS SODA\nFOR: 10 [GOLD]\n(5) EXIT";
	}
}
