/*
 * On the Menu level only, draws a New Game button that loads Intro and destroys cameraObj when
 * clicked.
 */
using UnityEngine;


public class NewGame : MonoBehaviour
{
public GUISkin guiSkin;
public GameObject cameraObj;

public void OnGUI()
{
GUI.skin = guiSkin;

if(Application.loadedLevelName == "Menu")
	{
		if(GUI.Button(new Rect(20,40,120,60), "New Game"))
		{
			Application.LoadLevel("Intro");
			Destroy (cameraObj);
		}
	}
}
}
