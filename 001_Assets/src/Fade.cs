/*
 * Draws a full-screen texture whose alpha moves toward 0 when fading in and toward 1 after a
 * fadeOut message, at fadeSpeed per second. Each load starts opaque and fades in, and the static
 * redFade swaps in the explosion texture.
 */
using UnityEngine;

[System.Serializable]
public class Fade : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public Texture2D explosionTexture;
	public float fadeSpeed = 0.3f;
	static public bool redFade;
	public int drawDepth = -1000;
	private float alpha = 1.0f;
	private int fadeDir = -1;

	void OnGUI () 
	{
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);

		Color guiColor = GUI.color;
		guiColor.a = alpha;
		GUI.color = guiColor;
		GUI.depth = drawDepth;
		if (!redFade) 		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
		else if (redFade == true) 		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), explosionTexture);
	}
	
	void Start () 
	{
		alpha = 1; // fade in when first loading level
		fadeIn();
	}
	
	void fadeIn ()
	{
		fadeDir = -1; 
	}

	void fadeOut ()
	{
		fadeDir = 1;
	}
	
	void OnLevelWasLoaded ()
	{
		fadeIn();
	}
}
