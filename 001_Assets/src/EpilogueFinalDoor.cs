/*
 * Ends the game. A click within 5 units fades the screen and this object's audio and plays the
 * door clip. After one second it destroys the player, crosshair and manager objects, then loads
 * the GoodEnd scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EpilogueFinalDoor : MonoBehaviour {

	private float fadeTime = 1;
	private GameObject player;
	private AudioClip doorClip;
	
	void Start ()
	{
		doorClip = Resources.Load("opendoor") as AudioClip;
	}
	
	IEnumerator OnMouseDown ()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		var playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if (playerDistance > 5) { yield break; }
		Camera.main.SendMessage("fadeOut");
		StartCoroutine(FadeAudio(fadeTime, AudioFadeFinalDoor.Out));
		audio.PlayOneShot(doorClip);
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("First Person Controller(Clone)"));
		Destroy(GameObject.Find("Crosshair(Clone)"));
		Destroy(GameObject.Find("Manager(Clone)"));
		Application.LoadLevel("GoodEnd");
	}
	
	/// <summary>
	/// Raises i by deltaTime divided by timer each frame, so with timer 1 the volume goes from 1 to
	/// 0 over about one second; the loop ends once i passes 1.
	/// </summary>
	IEnumerator FadeAudio(float timer, AudioFadeFinalDoor fadeType)
	{
		float start = fadeType == AudioFadeFinalDoor.In ? 0.0f : 1.0f;
		float end = fadeType == AudioFadeFinalDoor.In ? 1.0f : 0.0f;
		float i = 0.0f;
		float step = 1.0f / timer;

		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			audio.volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
}

public enum AudioFadeFinalDoor { In, Out }
