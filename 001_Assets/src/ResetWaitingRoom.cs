using UnityEngine;

public class ResetWaitingRoom : MonoBehaviour {

static public GameObject player;
	
	void Start()
	{
	player = GameObject.Find("First Person Controller(Clone)");
	}

	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(player.transform.position, transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			//Resets the minigame duration and the state of the door opening.
			PlayerPrefs.SetString("HellDoorOpen", "False");
			WaitingRoom.waitTime = Random.Range(30, 50);
			WaitingRoom.doorOpen = false;
		}	
	}
}
