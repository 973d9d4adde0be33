/*
 * When the player's collider enters this trigger, fades the camera out, waits one second, then
 * places the player at a fixed position facing 135 degrees and loads the Hellzone scene.
 */
using System.Collections;

[System.Serializable]
public class HellPortal
 : UnityEngine.MonoBehaviour {
	public static UnityEngine.GameObject player;
	
	void Start() {
		player = UnityEngine.GameObject.Find("First Person Controller(Clone)");
	}
	
	/// <summary>
	/// As a coroutine, this lets the fade finish during the wait before the player is moved, and
	/// the other collider is matched by the clone name alone.
	/// </summary>
	System.Collections.IEnumerator  OnTriggerEnter ( UnityEngine.Collider  other  ) {
	 if (other.gameObject.name == "First Person Controller(Clone)") {
			UnityEngine.Camera.main.SendMessage("fadeOut");
			yield return new UnityEngine.WaitForSeconds (1);
			player.transform.position = new UnityEngine.Vector3(-10.2f, -3.5f, 10);
			player.transform.rotation = UnityEngine.Quaternion.Euler (0, 135, 0);
			UnityEngine.Application.LoadLevel("Hellzone");
			UnityEngine.Camera.main.SendMessage("fadeIn");
		}
	}
}
