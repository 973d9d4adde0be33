/*
 * Shows the loaded level's name in a 196 by 32 box at the top-right corner, using robotSkin in
 * "The Final Showdown" and guiSkin everywhere else.
 */
using UnityEngine;

public class RoomBox : MonoBehaviour {
public GUISkin robotSkin;
public GUISkin guiSkin;
	void OnGUI ()
	{
		if(Application.loadedLevelName != "The Final Showdown")
		{
			GUI.skin = guiSkin;
		}
		else if(Application.loadedLevelName == "The Final Showdown")
		{
			GUI.skin = robotSkin;
		}
		
			
		//set up box
		GUILayout.BeginArea (new Rect (Screen.width - 196, 0, 196, 32));
		GUI.skin.box.wordWrap = true;
		GUILayout.Box(Application.loadedLevelName);
		GUILayout.EndArea ();
		}
}
