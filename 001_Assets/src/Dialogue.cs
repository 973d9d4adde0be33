/*
 * Handles a click on a talking object when the player is within 6 units. Normally it shows the
 * object's line in TextBox and plays its clip. In a glitched world it shows a random code-like
 * string instead. On a rare roll it destroys itself, spawns the glitch prefab and raises a saved
 * glitch counter. Once six of these have happened, the next one sets the world to glitched for
 * good. World state is read from PlayerStates flags stored as the strings "True" and "False".
 */
using UnityEngine;

public class Dialogue : MonoBehaviour {

	public string dialogue;
	private string glitchCharacters = "0123456789abcdefghijklmnopqrstuvwxyz";
	private string glitchString;
	private AudioClip glitchClip;
	/// <summary>
	/// This field is static and so is shared by every Dialogue; each Start finds the player by name
	/// and sets it again.
	/// </summary>
	public static GameObject player;
	public AudioClip clipToPlay;
	public GameObject glitch;

	public void Start () {
		player = GameObject.Find("First Person Controller(Clone)");
		glitchClip = (AudioClip)Resources.Load("Glitch");
		// The renderer check skips objects that have no renderer.
		if (PlayerStates.worldDebugged == "True" && renderer) renderer.material.mainTexture = Resources.Load("Cowboy") as Texture;
	}

	public void OnMouseDown() {
		var playerDistance = Vector3.Distance(player.transform.position, transform.position);                                
		// Integer Random.Range excludes the maximum, so this gives 1 to 99; only 96 to 99 (4 of 99
		// values) reach the rare branches.
		var glitchingMoment = Random.Range(1, 100);

   	        if (playerDistance <= 6)
                {
			if (glitchingMoment < 96) {
				if (PlayerStates.worldGlitched == "False") {
					// The flags are compared as strings, so a value other than "True" or "False"
					// matches no branch and nothing is shown.
					if (PlayerStates.worldDebugged == "False") TextBox.dialogue = dialogue;
					else if (PlayerStates.worldDebugged == "True") TextBox.dialogue = dialogue + " and tips their hat.";
					if (clipToPlay != null && audio) audio.PlayOneShot(clipToPlay);
				} else if (PlayerStates.worldGlitched == "True") {
					glitchString = "";
					// This builds four random characters from glitchCharacters, for example
					// "k3z0", which are shown as "0x0000k3z0".
					for (var i = 0; i < 4; i++) {
						var ind = Random.Range(0, glitchCharacters.Length);
						glitchString += glitchCharacters[ind];
					}
					TextBox.dialogue = "0x0000" + glitchString;
					if (audio) audio.PlayOneShot(glitchClip);
				}
			} else if (glitchingMoment >= 96 && PlayerStates.worldDebugged == "True") {
				if (PlayerStates.worldGlitched == "False") {
					TextBox.dialogue = dialogue + " and tips their hat.";
					if (clipToPlay != null && audio) audio.PlayOneShot(clipToPlay);
				}
			} else if (glitchingMoment >= 96 && PlayerStates.glitchCount < 6 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch) {
				TextBox.dialogue = "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\"";
				// Destroy takes effect after the current update, so the transform can still be
				// read by the Instantiate below.
				Destroy(gameObject);
				Instantiate(glitch, gameObject.transform.position, gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			} else if (glitchingMoment >= 96 && PlayerStates.glitchCount >= 6 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch) {
				TextBox.dialogue = "> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"";
				// From now on every click takes the glitched branch above.
				PlayerStates.worldGlitched = "True";
				PlayerPrefs.SetString("WorldGlitched", "True");
				Destroy(gameObject);
				Instantiate(glitch, gameObject.transform.position, gameObject.transform.rotation);
				PlayerStates.glitchCount++;
				PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
			}
		}
	}

}
