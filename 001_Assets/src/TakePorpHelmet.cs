/*
 * A pickup for the helmet. Start hides it if the helmet is already held or no pilgrims remain to
 * convert. Clicking it within 6 units sets the flag, shows the pilgrims left, plays machineSound
 * on the manager and hides it.
 */
using UnityEngine;

public class TakePorpHelmet : MonoBehaviour {

static public GameObject player;	
public AudioClip machineSound;
GameObject manager;	


	void Start()
	{
	player = GameObject.Find("First Person Controller(Clone)");
	manager = GameObject.Find("Manager(Clone)");
		//deactivate to save frames
		if((PlayerStates.hasPorpHelmet == "True") || (PlayerStates.pilgrimesToConvert == 0))
		{
			gameObject.SetActive(false);
		}
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			PlayerStates.hasPorpHelmet = "True";
			// PlayerPrefs keeps the flag across runs, while Start reads the static PlayerStates
			// value.
			PlayerPrefs.SetString("HasPorpHelmet", "True");
			TextBox.dialogue = "> (P.O.R.P.) SAYS: \"SPREAD MY FORM TO ALL THE WRITHING WORMS THAT INFEST MY TUNNELS. LET THEM NOT GO TO WASTE- NOW! GO. THERE ARE "+PlayerStates.pilgrimesToConvert+" LEFT.\"";
			manager.audio.PlayOneShot(machineSound);
			gameObject.SetActive(false);
		}
	}
}
