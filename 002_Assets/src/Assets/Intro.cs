/*
 * Drives the opening from a timer and a counter. The title image shows from 1 s to 5 s, and the
 * dialogue box appears from 7.1 s. Clicks then step through three more intro texts. Stage 4
 * enables the cameras, any remaining movement scripts and the HSMScript. Further clicks change the
 * murderer dialogue until the counter reaches 8.
 */
using UnityEngine;

[System.Serializable]
public partial class Intro : MonoBehaviour {
	public float myTimer;
	public int myCounter;
	public GUITexture myTitleImg;
	public GUIText myGUIText;
	public GUITexture myGUITextbox;
	public string myIntroDialogue2;
	public string myIntroDialogue3;
	public string myIntroDialogue4;
	public Camera myCam1;
	public PlayerMovement myGirl1;
	public Camera myCam2;
	public PlayerMovement myGirl2;
	public Camera myCam3;
	public PlayerMovement myGirl3;
	public Camera myMurdererCam;
	public HSMScript myHSMScript;
	public GUIText myMurdererDialogue;
	public string myHSMText2;
	public string myHSMText3;
	public string myHSMText4;
		
	public virtual void Update() {
		myTimer += Time.deltaTime;
		
		// The counter stays 0 through the title phase, so the timer alone decides when the image
		// shows and hides.
		if (!(myTimer < 1) && !(myTimer >= 5) && myCounter == 0)
			myTitleImg.enabled = true;
			
		if (!(myTimer < 5) && myCounter == 0)
			myTitleImg.enabled = false;
		
		if (!(myTimer < 7.1f) && myCounter == 0) {
			myGUIText.enabled = true;
			myGUITextbox.enabled = true;
			
			// No 0.5 s guard is needed here because the timer is already past 7.1 s; the click
			// resets the timer so that stage 1 waits half a second.
			if (Input.GetMouseButton(0)) {
				myCounter = 1;
				myTimer = 0;
			}
		}
		
		if (myCounter == 1) {
			myGUIText.text = myIntroDialogue2;
			
			if (!(myTimer < 0.5f) && Input.GetMouseButton(0)) {
				myCounter = 2;
				myTimer = 0;
			}
		}

		if (myCounter == 2) {
			myGUIText.text = myIntroDialogue3;
			
			if (!(myTimer < 0.5f) && Input.GetMouseButton(0)) {
				myCounter = 3;
				myTimer = 0;
			}
		}

		if (myCounter == 3) {
			myGUIText.text = myIntroDialogue4;
			
			if (!(myTimer < 0.5f) && Input.GetMouseButton(0)) {
				myCounter = 4;
				myTimer = 0;
			}
		}
		
		if (myCounter == 4) {
			myGUIText.enabled = false;
			myGUITextbox.enabled = false;
			
			myCam1.enabled = true;
			myCam2.enabled = true;
			myCam3.enabled = true;
			myMurdererCam.enabled = true;
			
			// The null checks skip any girl whose reference is not set or whose object no longer
			// exists.
			if (myGirl1 != null)
				myGirl1.enabled = true;
			if (myGirl2 != null)
				myGirl2.enabled = true;
			if (myGirl3 != null)
				myGirl3.enabled = true;
				
			myHSMScript.enabled = true;
			
			// Stage 4 runs for a single frame; moving to 5 keeps these enables from repeating.
			myCounter = 5;
			myTimer = 0;
		}
		
		if (myCounter == 5 && Input.GetMouseButton(0) && !(myTimer < 0.5f)) {
			myMurdererDialogue.text = myHSMText2;
			myCounter = 6;
			myTimer = 0;
		}
		
		if (myCounter == 6 && Input.GetMouseButton(0) && !(myTimer < 0.5f)) {
			myMurdererDialogue.text = myHSMText3;
			myCounter = 7;
			myTimer = 0;
		}
		
		if (myCounter == 7 && Input.GetMouseButton(0) && !(myTimer < 0.5f)) {
			myMurdererDialogue.text = myHSMText4;
			myCounter = 8;
			myTimer = 0;
		}
	}
	public virtual void Main() {
	}
}
