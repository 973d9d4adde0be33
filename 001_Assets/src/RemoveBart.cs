/*
 * Like the other harvest scripts, but hides and shows a parent object rather than itself. Start
 * deactivates the parent unless the position-based key holds "GrownBart". Clicking within 6 units
 * grants 3 or 4 bones from Random.Range(3, 5), adds 50 hunger and 75 piss, re-enables the plot and
 * deletes the key. It saves the totals before the parent is deactivated.
 */
using UnityEngine;

public class RemoveBart : MonoBehaviour {

public GameObject parent;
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
	
		if(PlayerPrefs.GetString(saveplot) != "GrownBart")
		{
			parent.SetActive(false);
		}
	}

	void OnEnable()
	{
		PlayerPrefs.SetString(saveplot, "GrownBart");
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			manager.audio.PlayOneShot(useClip);
			range = Random.Range(3, 5);
			PlayerStates.bones += range;
			PlayerStates.hunger += 50;
			PlayerStates.piss += 75;
			plot.SetActive(true);
			ActionBox.dialogue = "> You got "+range+ " [[BONES]]!";
			PlayerPrefs.DeleteKey(saveplot);
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
			parent.SetActive(false);
		}
	}
}
