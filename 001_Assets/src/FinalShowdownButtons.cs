/*
 * Shows the attached GUI texture only while the loaded level is named "The Final Showdown",
 * checked every frame.
 */
using UnityEngine;

public class FinalShowdownButtons : MonoBehaviour
{
    
    
    
    public void Update()
    {
        if (Application.loadedLevelName != "The Final Showdown")
			guiTexture.enabled = false;
		else if (Application.loadedLevelName == "The Final Showdown")
			guiTexture.enabled = true;
    }
    
    public void Main()
    {
    }
    
}
