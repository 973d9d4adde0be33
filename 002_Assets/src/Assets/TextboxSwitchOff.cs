/*
 * Hides all three girls' texts and text boxes in every frame the left mouse button is held, which
 * closes whatever the Textbox triggers have shown, even if it was shown in the same frame.
 */
using UnityEngine;

[System.Serializable]
public partial class TextboxSwitchOff : MonoBehaviour {
	public GUIText myGirl1GUIText;
	public GUITexture myGirl1GUITextbox;
	public GUIText myGirl2GUIText;
	public GUITexture myGirl2GUITextbox;
	public GUIText myGirl3GUIText;
	public GUITexture myGirl3GUITextbox;
	
	public virtual void Update() {
		if (Input.GetMouseButton(0)) {		// left mouse button turns off
			myGirl1GUIText.enabled = false;
			myGirl1GUITextbox.enabled = false;
			myGirl2GUIText.enabled = false;
			myGirl2GUITextbox.enabled = false;
			myGirl3GUIText.enabled = false;
			myGirl3GUITextbox.enabled = false;
		}
	}
	public virtual void Main() {
	}
}
