/*
 * Runs a closing dialogue from a frame timer and a stage counter: the text and box appear after
 * half a second, each later left click shows the next text, and the final click quits the
 * application.
 */
using UnityEngine;

[System.Serializable]
public partial class ClosingSequence : MonoBehaviour {
	public string myText2;
	public string myText3;
	public GUIText myGUIText;
	public GUITexture myGUITextbox;
	public float myTimer;
	public int myCounter;

	public virtual void Update() {
		myTimer += Time.deltaTime;
		if (!(myTimer < 0.5f) && myCounter == 0) {
			myGUIText.enabled = true;
			myGUITextbox.enabled = true;
			// Resetting the timer makes the next stage wait at least 0.5 s, so a held button
			// advances at most one text per half second.
			myTimer = 0;
			myCounter = 1;
		}

		if (!(myTimer < 0.5f) && myCounter == 1 && Input.GetMouseButton(0)) {
			myGUIText.text = myText2;
			myTimer = 0;
			myCounter = 2;
		}

		if (!(myTimer < 0.5f) && myCounter == 2 && Input.GetMouseButton(0)) {
			myGUIText.text = myText3;
			myTimer = 0;
			myCounter = 3;
		}

		if (!(myTimer < 0.5f) && myCounter == 3 && Input.GetMouseButton(0)) {
			Application.Quit();
		}
	}
	public virtual void Main() {
	}
}
