/*
 * Pressing the 0 key saves a numbered PNG screenshot, starting at Screenshot1.png each run.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour {
	
static public int imageNumber = 1;

	void Update () {
	
		if( Input.GetKeyDown("0") )
		{
			Application.CaptureScreenshot("Screenshot" + imageNumber + ".png");
			imageNumber++;
		}	
	}
}
