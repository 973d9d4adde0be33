/*
 * Shows grown bread on a plot only while its position-based PlayerPrefs key holds "GrownBread",
 * and rewrites that value whenever enabled. A click within 6 units gives 0, 1 or 2 crumbs, since
 * Random.Range(0, 3) excludes 3, so a harvest can yield nothing. It also adds 20 hunger and 20
 * piss, re-enables the plot, deletes the key, hides the bread and saves the totals.
 */
using UnityEngine;

public class RemoveBread : MonoBehaviour {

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

		if(PlayerPrefs.GetString(saveplot) != "GrownBread")
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		PlayerPrefs.SetString(saveplot, "GrownBread");
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			manager.audio.PlayOneShot(useClip);
			range = Random.Range(0, 3);
			PlayerStates.crumbs += range;
			PlayerStates.hunger += 20;
			PlayerStates.piss += 20;
			plot.SetActive(true);
			ActionBox.dialogue = "> You got "+range+ " [[CRUMBS]]!";
			PlayerPrefs.DeleteKey(saveplot);
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
	}		
}
