/*
 * Locks a door until PlayerStates.hasLeyakKey is "True", re-tagging it each frame as "Interactive"
 * or "Inspectable". A click from within 6 units on the unlocked door fades out, waits one second,
 * moves the player and loads a scene. Normally it uses the inspector position x, y, z, the yaw yy
 * and levelName. When worldGlitched is "True", it uses a fixed position and scene instead. A click
 * on the locked door plays the dialogue sound and shows the locked note.
 */
using System.Collections;

[System.Serializable]
public class LeyakDoor
 : UnityEngine.MonoBehaviour {
	public float x, y, yy, z;
	public	string levelName;
	bool unlocked;
	public	static	UnityEngine.GameObject player;
	public	UnityEngine.AudioClip dialogueSound;

	void Update ()
	{
		if (PlayerStates.hasLeyakKey == "True") {
			// unlocked is set but never cleared here, so it stays true for this object's lifetime,
			// while the tag follows the current flag.
			unlocked = true;
			gameObject.tag = "Interactive";
		} else
			gameObject.tag = "Inspectable";
	}
	
	System.Collections.IEnumerator  OnMouseDown () {
		player = UnityEngine.GameObject.Find("First Person Controller(Clone)").gameObject;
		var playerDistance = UnityEngine.Vector3.Distance (player.transform.position, transform.position);
		if (unlocked == true && playerDistance <= 6) {
			if (PlayerStates.worldGlitched == "False") {
				// The pitch set here persists on the audio source until another click changes it,
				// as the locked branch does with 1.25.
				audio.pitch = 2.0f;
				audio.Play();
				UnityEngine.Camera.main.SendMessage ("fadeOut");
				yield return new UnityEngine.WaitForSeconds (1);
				// The player is moved before LoadLevel so it arrives in the new scene at the
				// target spot, with yy used as the yaw in degrees.
				player.transform.position = new UnityEngine.Vector3(x, y, z);
				player.transform.rotation = UnityEngine.Quaternion.Euler(0, yy, 0);
				UnityEngine.Application.LoadLevel(levelName);
			} else if (PlayerStates.worldGlitched == "True") {
				audio.pitch = 2.0f;
				audio.Play();
				UnityEngine.Camera.main.SendMessage ("fadeOut");
				yield return new UnityEngine.WaitForSeconds (1);
				player.transform.position = new UnityEngine.Vector3(-32, -62.25f, 100);
				player.transform.rotation = UnityEngine.Quaternion.Euler(0, 0, 0);
				UnityEngine.Application.LoadLevel("0x0000666F");
			}
		} else if (playerDistance <= 6) {
			audio.pitch = 1.25f;
			audio.PlayOneShot(dialogueSound);
			TextBox.dialogue = "> (YOU) SAYS: \"IT'S LOCKED! A NOTE LODGED IN THE DOOR SAYS: 'ROB LEYAK'S SPOT - BUG OFF!'... HOW UNPLEASANT.\"";
		}
	}
}
