/*
 * A collectible taken once per save. Start destroys it if its position-based key already reads
 * "Used". Clicking within 6 units plays a sound, increments and saves the global count, marks the
 * key used and shows progress out of 3.
 */
using UnityEngine;

public class TearOfGod : MonoBehaviour
{
string saveused = "";
static public GameObject player;
public AudioClip useClip;
GameObject manager;	

	void Start()
	{
	manager = GameObject.Find("Manager(Clone)");
	player = GameObject.Find("First Person Controller(Clone)");	
	saveused = SaveName.Key(gameObject, "Used");
		if(PlayerPrefs.GetString(saveused) == "Used")
		{
			Destroy(this.gameObject);
		}
	}
void OnMouseDown ()
	{
		float distance = Vector3.Distance(player.transform.position, transform.position);
		
		if(distance <= 6)
		{
		manager.audio.PlayOneShot(useClip);
		PlayerStates.tearOfGodCount = PlayerStates.tearOfGodCount + 1;
		// Destroy takes effect at the end of the frame, so the saves and the message below still
		// run.
		Destroy(this.gameObject);
		PlayerPrefs.SetInt("TearOfGodCount", PlayerStates.tearOfGodCount);
		PlayerPrefs.SetString(saveused, "Used");

			// A count of 3 or more gets the completion message.
			if(PlayerStates.tearOfGodCount < 3)
			{
			ActionBox.dialogue ="> YOU HAVE "+PlayerStates.tearOfGodCount+" [TEAR OF GOD] OUT OF 3! WHAT MYSTERIES AWAIT...?";
			}
			else
			{
			ActionBox.dialogue ="> YOU HAVE ALL 3 [TEAR OF GOD]! BRING THEM TO THE HELLZONE TO UNLOCK AN ANCIENT SECRET.";
			}
		}
	}
}
