/*
 * Draws a piss meter across the top-left fifth of the screen, filled in proportion to piss over
 * maxPiss and labelled "piss / maxPiss".
 */
using UnityEngine;

public class PissBar : MonoBehaviour
{
public Texture2D background;
public Texture2D pissBar;
public GUIStyle guiStyle;

public void OnGUI()
{
GUI.DrawTexture(new Rect(0,0, Screen.width / 5, 32), background);

// Skipping a piss of zero avoids dividing by zero in the fill width.
if(PlayerStates.piss > 0)
{
GUI.BeginGroup (new Rect(0,0, Screen.width / 5, 32));
GUI.DrawTexture(new Rect(0,0, Screen.width / 5 / (PlayerStates.maxPiss / PlayerStates.piss), 32), pissBar);
GUI.Label(new Rect (0,0, Screen.width / 5, 32), "" + PlayerStates.piss + " / " + PlayerStates.maxPiss, guiStyle);  
GUI.EndGroup();
}
}
}
