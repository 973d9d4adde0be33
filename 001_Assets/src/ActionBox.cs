using UnityEngine;

public class ActionBox : MonoBehaviour {
static public string dialogue;
//use my gui skin
public GUISkin robotSkin;
public GUISkin guiSkin;

	void OnGUI() {

		if (Application.loadedLevelName != "The Final Showdown")
		{
		GUI.skin = guiSkin;
		}
		else if(Application.loadedLevelName == "The Final Showdown")
		{
		GUI.skin = robotSkin;
		}
		//set up a box at the top of the screen for what the player just got or did.
		GUILayout.BeginArea (new Rect (Screen.width / 2 - 256, 0, 512, 64));
		GUI.skin.box.wordWrap = true;
		GUILayout.Box(dialogue);
		GUILayout.EndArea ();
	}
}
