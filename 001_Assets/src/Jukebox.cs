/// <summary>
/// Toggles this object's audio source when clicked from within 6 units of the player: it starts the
/// audio if silent and stops it if playing.
/// </summary>
[System.Serializable]
public class Jukebox
 : UnityEngine.MonoBehaviour {
	public static UnityEngine.GameObject player;
	
	void Start() {
		player = UnityEngine.GameObject.Find ("First Person Controller(Clone)");
	}
	
	void OnMouseDown () {
		var playerDistance = UnityEngine.Vector3.Distance (gameObject.transform.position, player.transform.position);
		
		if (playerDistance <= 6) {
			if (!audio.isPlaying)
				audio.Play();
			else
				audio.Stop();
		}
	}
}
