/*
 * A one-time chest: clicking it within 6 units adds 100 gold and saves a used flag for this
 * object, and Start hides the chest on later loads once that flag is stored.
 */
using UnityEngine;

[System.Serializable]
public class EpilogueChest : MonoBehaviour {

	private string saveused= "";
	private int range;
	static public GameObject player;
	public AudioClip useClip;
	private GameObject manager;
		
	void Start ()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
		saveused = SaveName.Key(gameObject, "itemUsed");
		if (PlayerPrefs.GetString(saveused) == "Used") gameObject.SetActive(false);
	}
		
	void OnMouseDown ()
	{
		float distance = Vector3.Distance(player.transform.position, transform.position);
	    if(distance > 6) { return; }
		manager.audio.PlayOneShot(useClip);
		// Only the current total is compared with maxGold before adding, so 950 of 1000 becomes
		// 1050; at or above the cap nothing is taken and the chest stays.
		if (PlayerStates.gold < PlayerStates.maxGold) {
			PlayerStates.gold += 100;
			ActionBox.dialogue = "> You robbed the plutocrat and got 100 [GOLD]!";
			TextBox.dialogue = "> (LARGE PILGRIME) SAYS: \"GAH! GUARDS!\"";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetString(saveused, "Used");
			gameObject.SetActive(false);
		} else if (PlayerStates.gold >= PlayerStates.maxGold)
			TextBox.dialogue = "> (YOU) SAYS: \"I CAN'T HANDLE IT! I AM TIRED FROM CARRYING SO MUCH GOLD! I REFUSE TO TAKE ANY MORE!\"";
	}
}
