/*
 * Good-ending screen. OnGUI draws a centred text box, and pressing Z once starts ResetGame, which
 * fades the camera and this object's audio, waits one second, clears all PlayerPrefs and loads the
 * Menu level.
 */
using UnityEngine;
using System.Collections;

public class GoodEnd : MonoBehaviour
{
	public GUISkin guiSkin;
	bool zPressed = false;
	float fadeTime = 1.0f;

	public void Update()
    {
    	if(Input.GetKeyDown("z") && !zPressed)
    	{
    		StartCoroutine(ResetGame());
    		zPressed = true;
    	}
    }
    
    public void OnGUI()
    {
    	GUI.skin = guiSkin;
		// The box is 512 wide and centred horizontally, and its top sits 256 above the centre.
		// Example: at 1024x768 it starts at (256, 128).
		GUILayout.BeginArea(new Rect((Screen.width / 2) - 256,(Screen.height / 2) - 256, 512, 200));
		GUI.skin.box.wordWrap = true;
        GUILayout.Box("THE WORLD IS SAFE FROM DENDYGAR\nYOU SAVED THE DAY!\nOTHER THINGS HAPPENED TOO.\nBUT MOST OF ALL,\nYOUR LIFE NOW HAS MEANING.\n... NOT REALLY.\n\nGOOD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU.");
        GUILayout.EndArea();
    }
    
    public IEnumerator ResetGame()
    {
    	Camera.main.SendMessage ("fadeOut");  
    	StartCoroutine(FadeAudio(fadeTime, AudioFadeGood.Out));
    	yield return new WaitForSeconds(1);
    	PlayerPrefs.DeleteAll();
    	Application.LoadLevel ("Menu");
    	Screen.lockCursor = false;
    	Screen.showCursor = true;
    }
    
    public IEnumerator FadeAudio (float timer, AudioFadeGood fadeType) {	
		float start = fadeType == AudioFadeGood.In ? 0.0F : 1.0F;
		float end = fadeType == AudioFadeGood.In ? 1.0F : 0.0F;
		float i = 0.0f;
		// i runs from 0 to 1 over timer seconds, so with timer 1 the fade lasts about a second.
		// Mathf.Lerp clamps the last step past 1.
		float step = 1.0f/timer;
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			audio.volume = Mathf.Lerp (start, end, i);
			yield return null;
		}
	}
	
	public void Main()
    {
    }
    
}

public enum AudioFadeGood { In, Out }
