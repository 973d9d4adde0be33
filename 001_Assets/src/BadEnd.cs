/*
 * Shows the bad-ending text box and, on the first Z press, fades the screen and audio for one
 * second, erases every saved PlayerPrefs key and returns to the Menu scene with the cursor freed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BadEnd : MonoBehaviour
{
	public GUISkin guiSkin;
	
	private bool zPressed;
	private float fadeTime = 1f;
	
	public void Update ()
	{
		// zPressed makes later Z presses do nothing, so the reset coroutine starts only once.
		if(Input.GetKeyDown("z") && zPressed == false)
		{
			StartCoroutine(ResetGame());
			zPressed = true;
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = guiSkin;
		
		// The 512-wide area is centered horizontally, its top 256 pixels above screen center, and
		// it is 200 tall.
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 256, 512,200));
		
		GUI.skin.box.wordWrap = true;
		
		GUILayout.Box("IN THE END, DENDYGAR DID A GREAT JOB.\nHE HAD A LOT OF FUN AND LEARNED THINGS TOO.\nTHE WORLD IS GONE AND NOW HE'S IN A BETTER PLACE.\nTHIS HAS BEEN HIS STORY, NOT YOURS.\nMAYBE NEXT TIME YOU'LL GET A CHANCE... BUT I DOUBT IT!\n\nBAD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU.");
		
		GUILayout.EndArea();
	}
	
	public IEnumerator ResetGame ()
	{
		Camera.main.SendMessage("fadeOut");
		
		StartCoroutine(FadeAudio(fadeTime, AudioFadeBad.Out));
		
		yield return new WaitForSeconds(1);
		
		// Deleting all keys also removes GamePlayed, so the Continue button on the menu will do
		// nothing afterward.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("Menu");
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	
	public IEnumerator FadeAudio (float timer, AudioFadeBad fadeType) {
		 float start = fadeType == AudioFadeBad.In ? 0.0f : 1.0f;
		 float end = fadeType == AudioFadeBad.In ? 1.0f : 0.0f;
		 float i = 0.0f;
		 // step is the share of the fade done per second. With timer 1, step is 1, so i reaches 1
		 // after about one second of frames. Mathf.Lerp clamps i, so the last pass, where i is
		 // past 1, still sets the end volume.
		 float step = 1.0f/timer;
 
		 while (i <= 1.0f) {
			 i += step * Time.deltaTime;
			 audio.volume = Mathf.Lerp(start, end, i);
			 yield return null;
		 }
	}
}

public enum AudioFadeBad { In, Out }
