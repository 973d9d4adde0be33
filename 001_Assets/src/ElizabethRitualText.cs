/*
 * Rebuilds the offering menu text every frame, dropping the tape line once the tape or key is held
 * and the relic line once the saved relic flag is True.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethRitualText : MonoBehaviour {

	private string selectionText;
	private string selection1 = "(1) [FORTUNE TELL]\nFOR: 1 (SEEDS)\n";
	private string selection2;
	private string selection3;

	 void Update ()
	 {

		if ((PlayerStates.hasTape == "False") && (PlayerStates.hasLeyakKey == "False"))
		selection2 = "(2) [TAPE RITUAL]\nFOR: 5 (BONES)\n";
		else if ((PlayerStates.hasTape == "True") || (PlayerStates.hasLeyakKey != "False"))
		selection2 = null;

		if (PlayerPrefs.GetString("HasElizabethRelic", "False") == "False")
		selection3 = "(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n";
		else if (PlayerPrefs.GetString("HasElizabethRelic") == "True")
		selection3 = null;
		
	 	// Null parts add nothing to the text, so with the tape held and no relic the menu lists
	 	// options 1, 3 and 4.
	 	selectionText = selection1 + selection2 + selection3;
	 	guiText.text = "WHAT IS YOUR DESIRE?:\n" + selectionText + "(4) EXIT"; 
	 }		
}
