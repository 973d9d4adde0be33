using UnityEngine;

public class TextBox : MonoBehaviour {
static public string dialogue;
//use my gui skin
public GUISkin robotSkin;
public GUISkin guiSkin;


        void OnGUI() {

	        if (Application.loadedLevelName != "The Final Showdown") 
	        {
		        //use my gui skin
	        GUI.skin = guiSkin;
	        //set up a box. 
	        GUILayout.BeginArea (new Rect (Screen.width / 2 - 256, Screen.height - 128, 512, 128));	
	        GUI.skin.box.wordWrap = true;
	        //set up a empty or full box depending on the state of the acton mesage. Empty = no action, full = action. Disable action 
	        //after each use in their respective scripts. 
	        GUILayout.Box(dialogue);
	        GUILayout.EndArea ();
	        }
	        else if(Application.loadedLevelName == "The Final Showdown")
	        {
	        //use my gui skin
	        GUI.skin = robotSkin;
	        //set up a box. 
	        GUILayout.BeginArea (new Rect (Screen.width / 2 - 256, Screen.height - 128, 512, 128));	
	        GUI.skin.box.wordWrap = true;
	        //set up a empty or full box depending on the state of the acton mesage. Empty = no action, full = action. Disable action 
	        //after each use in their respective scripts. 
	        GUILayout.Box(dialogue);
	        GUILayout.EndArea ();
	        }
        }
}
