using UnityEngine;

//MENU SCRIPT FOR CUSTOM BUTTONS AND STYLE (USES GUISKIN)
//SEE ASSETS > GUI > GUISTYLES FOLDER. ATTACH TO MENU CAMERA.
[System.Serializable]
public class MenuQuit : MonoBehaviour {
	
	public GUISkin guiSkin;

	public virtual void  OnGUI (){
	GUI.skin = guiSkin;
	if(Application.loadedLevelName == "Menu"){
			if (GUI.Button(new Rect(20,Screen.height - 120,120,60),"Quit"))
			Application.Quit();
		}
	}
}
