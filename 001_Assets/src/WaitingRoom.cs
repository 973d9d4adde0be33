using UnityEngine;

//THE JOB SIM WAITING ROOM: WAIT YOUR TURN AND THE HELL DOOR OPENS. SEE RESETWAITINGROOM.CS
//ATTACH TO THE WAITING ROOM.
public class WaitingRoom : MonoBehaviour {

static public float waitTime = 30;
static public bool doorOpen;
public GameObject door;

	void Start()
	{
		if(PlayerPrefs.GetString("HellDoorOpen", "False") == "True") doorOpen = true;
	}

	void Update()
	{
		if(doorOpen == false)
		{
			waitTime -= Time.deltaTime;
			if(waitTime <= 0)
			{
				doorOpen = true;
				PlayerPrefs.SetString("HellDoorOpen", "True");
			}
		}
		//the door is out of the way once it is open
		door.SetActive(!doorOpen);
	}
}
