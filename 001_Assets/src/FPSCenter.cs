/*
 * Keeps the cursor locked and hidden every frame except in The Final Showdown scene; the Esc
 * button frees the cursor and quits outside the web player.
 */
using UnityEngine;

[System.Serializable]
public class FPSCenter : MonoBehaviour {

	void Update ()
	{
		if (Application.loadedLevelName != "The Final Showdown") {
		Screen.lockCursor = true;
		Screen.showCursor = false;
		}
	}
    
	void OnGUI () 
	{
		if (Input.GetButtonDown("Esc")) {
			Screen.lockCursor = false;
			Screen.showCursor = true;
			if (!Application.isWebPlayer) Application.Quit();
		}
	}
}
