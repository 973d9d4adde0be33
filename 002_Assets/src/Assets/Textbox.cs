/*
 * When a collider tagged Girl1, Girl2 or Girl3 enters this trigger while mySwitch is 0, myText is
 * copied into that girl's text, and her text and box are shown.
 */
using UnityEngine;

[System.Serializable]
public partial class Textbox : MonoBehaviour {
	public string myText;
	public GUIText myGirl1GUIText;
	public GUITexture myGirl1GUITextbox;
	public GUIText myGirl2GUIText;
	public GUITexture myGirl2GUITextbox;
	public GUIText myGirl3GUIText;
	public GUITexture myGirl3GUITextbox;
	public int mySwitch;
	
	public virtual void OnTriggerEnter(Collider other) {
		if (mySwitch == 0) {
			if (other.gameObject.tag == "Girl1") {
				myGirl1GUIText.text = myText;
				myGirl1GUIText.enabled = true;
				myGirl1GUITextbox.enabled = true;
				// mySwitch is set back to 0, so the trigger stays active and shows the text again
				// on every entry.
				mySwitch = 0;
			}
			if (other.gameObject.tag == "Girl2") {
				myGirl2GUIText.text = myText;
				myGirl2GUIText.enabled = true;
				myGirl2GUITextbox.enabled = true;
				mySwitch = 0;
			}
			if (other.gameObject.tag == "Girl3") {
				myGirl3GUIText.text = myText;
				myGirl3GUIText.enabled = true;
				myGirl3GUITextbox.enabled = true;
				mySwitch = 0;
			}
		}
	}
	public virtual void Main() {
	}
}
