/*
 * Shows a grown corpse only while its position-based PlayerPrefs key holds "GrownCorpse", and
 * restores that value on enable. Clicking within 6 units plays a sound and adds 1 or 2 bones from
 * Random.Range(1, 3). It also adds 25 hunger and 25 piss, re-enables the plot, deletes the key so
 * the corpse stays gone, hides itself and saves bones, hunger and piss.
 */
using UnityEngine;

public class RemoveCorpse : MonoBehaviour {

public GameObject plot;

int range;

GameObject player;

string saveplot = "";

public AudioClip useClip;
GameObject manager;	
	
	void Start()
	{	
	manager = GameObject.Find("Manager(Clone)");
	player = GameObject.Find("First Person Controller(Clone)");
	saveplot = SaveName.Key(gameObject, "foodGrown");
		if(PlayerPrefs.GetString(saveplot) != "GrownCorpse")
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		PlayerPrefs.SetString(saveplot, "GrownCorpse");
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			manager.audio.PlayOneShot(useClip);
			range = Random.Range(1, 3);
			PlayerStates.bones += range;
			PlayerStates.hunger += 25;
			PlayerStates.piss += 25;
			plot.SetActive(true);
			ActionBox.dialogue = "> You got "+range+ " [[BONES]]!";
			PlayerPrefs.DeleteKey(saveplot);
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
	}		
}
