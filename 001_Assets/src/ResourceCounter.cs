/*
 * Draws a 128-pixel box in the bottom-right corner on each GUI pass. Outside "The Final Showdown"
 * it uses guiSkin and lists the static PlayerStates resources and the Schedule day. In that level
 * it uses robotSkin and shows fixed status text.
 */
using UnityEngine;

public class ResourceCounter : MonoBehaviour {
public GUISkin guiSkin;
public GUISkin robotSkin;
	

	void OnGUI ()
	{
		// The two branches only differ in skin and text, so the box position and size match in
		// every level.
		if(Application.loadedLevelName != "The Final Showdown")
		{
			//use my gui skin
			GUI.skin = guiSkin;
			
			//set up box
			GUILayout.BeginArea (new Rect (Screen.width - 128, Screen.height - 128, 128, 128));
			GUI.skin.box.wordWrap = true;
			GUILayout.Box("GOLD: "+PlayerStates.gold+"\nSEEDS: "+PlayerStates.seeds+"\nMEATS: "+PlayerStates.meats+"\nCRUMBS: "+PlayerStates.crumbs+"\nBONES: "+PlayerStates.bones+"\nDAY: "+Schedule.day+"");
			GUILayout.EndArea ();
		}
		else if(Application.loadedLevelName == "The Final Showdown")
			{
				//use my gui skin
			GUI.skin = robotSkin;
			
			//set up box
			GUILayout.BeginArea (new Rect (Screen.width - 128, Screen.height - 128, 128, 128));
			GUI.skin.box.wordWrap = true;
			GUILayout.Box("STATUS: OPERATIONAL\n\nENERGY: OPTIMAL");
			GUILayout.EndArea ();
			}
	}
}
