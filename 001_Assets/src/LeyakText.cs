/// <summary>
/// Writes the trade prompt into this object's guiText each frame, choosing the unsigned or signed
/// offer from the tape flags, and keeps the last text when neither matches.
/// </summary>
[System.Serializable]
public class LeyakText
 : UnityEngine.MonoBehaviour {
	string selectionText;

	void Update() {
		if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False")
			selectionText = "TRADE UNSIGNED TAPE\nFOR: 100 [GOLD]\n(Y)/(N)?";
		else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True")
			selectionText = "TRADE SIGNED TAPE\nFOR: [LEYAK HOUSE KEY]\n100 [GOLD]\n(Y)/(N)?";
		
		guiText.text = selectionText;
	}
}
