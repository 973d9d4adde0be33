/*
 * Picks up the tape when it is clicked from within 6 units and is not already held. It sets and
 * saves the tape flag, fades out, reloads the current scene after one second, and then advances
 * and saves the day.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElizabethTape : MonoBehaviour {

	private GameObject player;
	public AudioClip useClip;
	private GameObject manager;
	
	void Start ()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	IEnumerator OnMouseDown ()
	{
		var distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		// The hasTape check stops a second pickup.
		if (distance > 6 || PlayerStates.hasTape == "True") { yield break; }
		manager.audio.PlayOneShot(useClip);
		PlayerStates.hasTape = "True";
		ActionBox.dialogue = "> YOU HAVE OBTAINED A VERY VALUABLE VHS! SOMEONE MAY BE LOOKING FOR THIS RARE ITEM... MAYBE TRY GETTING IT SIGNED, TOO?";
		PlayerPrefs.SetString("HasTape", PlayerStates.hasTape);
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(Application.loadedLevel);
		Schedule.day++;
		TextBox.dialogue = "> A NEW DAY!";
		PlayerPrefs.SetInt("savedDay", Schedule.day);
	}    	
}
