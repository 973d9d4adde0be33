/*
 * Shows grown meat only while its position-based PlayerPrefs key holds "GrownMeat", and restores
 * that value on enable. Clicking within 6 units always grants exactly 1 meat flake, because
 * Random.Range(1, 2) can only return 1. It also adds 15 hunger and 15 piss, re-enables the plot,
 * deletes the key, hides itself and saves the three values.
 */
using UnityEngine;

public class RemoveMeat : MonoBehaviour {

public GameObject plot;

int range;

GameObject player;

string saveplot = "";

public AudioClip useClip;
GameObject manager;	
	
	void Start()
	{
	player = GameObject.Find("First Person Controller(Clone)");
	saveplot = SaveName.Key(gameObject, "foodGrown");
	manager = GameObject.Find("Manager(Clone)");
		if(PlayerPrefs.GetString(saveplot) != "GrownMeat")
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		PlayerPrefs.SetString(saveplot, "GrownMeat");
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			manager.audio.PlayOneShot(useClip);
			range = Random.Range(1, 2);
			PlayerStates.meats += range;
			PlayerStates.hunger += 15;
			PlayerStates.piss += 15;
			plot.SetActive(true);
			ActionBox.dialogue = "> You got "+range+ " [[MEAT FLAKES]]!";
			PlayerPrefs.DeleteKey(saveplot);
			gameObject.SetActive(false);
			PlayerPrefs.SetInt("Meats",PlayerStates.meats);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		}
	}		
}
