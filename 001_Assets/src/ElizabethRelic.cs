/*
 * Lets the player take the relic by clicking it from within 6 units. The click plays a sound on
 * the manager, counts and saves the relic, fades the screen, reloads the current scene after one
 * second, and then advances and saves the day.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElizabethRelic : MonoBehaviour {

	private GameObject player;
	public AudioClip useClip;
	private GameObject manager;
	
	void Start ()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		manager = GameObject.Find("Manager(Clone)");
	}
	
	IEnumerator OnMouseDown ()
	{
		var distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (distance > 6) { yield break; }
		manager.audio.PlayOneShot(useClip);
		// Relic counts 0 to 3 become 1 to 4 here with a keep-going message; at 4 the else branch
		// adds the fifth and says all are collected.
		if (PlayerStates.relics <= 3) {
		PlayerStates.relics++;
		ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
		PlayerPrefs.SetInt("Relics", PlayerStates.relics);
		PlayerPrefs.SetString("HasElizabethRelic", "True");
		Destroy(gameObject.collider);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		// The lines after the load request still run in this same call.
		Application.LoadLevel(Application.loadedLevel);
		Schedule.day++;
		TextBox.dialogue = "> A NEW DAY!";
		PlayerPrefs.SetInt("savedDay", Schedule.day); }
		else {
		PlayerStates.relics++;
		ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
		PlayerPrefs.SetInt("Relics", PlayerStates.relics);
		PlayerPrefs.SetString("HasElizabethRelic", "True");
		Destroy(gameObject.collider);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel);
		Schedule.day++;
		TextBox.dialogue = "> A NEW DAY!";
		PlayerPrefs.SetInt("savedDay", Schedule.day);
		}   	
	}
}
