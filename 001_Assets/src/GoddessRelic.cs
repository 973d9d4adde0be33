/*
 * Collectible relic. A click within 6 units raises PlayerStates.relics by one, saves it under
 * Relics and destroys the relic, and a per-object Used flag destroys it again on later loads.
 */
using UnityEngine;

public class GoddessRelic : MonoBehaviour
{
	GameObject player;
	string saveused = "";
	
	public AudioClip useClip;
	
	GameObject manager;
	
	public void Start ()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find ("First Person Controller(Clone)");
		
		saveused = SaveName.Key (gameObject, "relicUsed");
		
		if (PlayerPrefs.GetString (saveused) == "Used")
		{
			Destroy(gameObject);	
		}
	}
	
	public void OnMouseDown()
	{
		var playerDistance = Vector3.Distance(this.gameObject.transform.position, player.transform.position); 
			if (playerDistance <= 6)
			{
				manager.audio.PlayOneShot(useClip);
				// A count of 3 or less becomes at most 4 and gets the keep-going text. A count of
				// 4 becomes 5 and gets the completion text.
				if(PlayerStates.relics <= 3)
				{
					PlayerStates.relics++;
					ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
					PlayerPrefs.SetInt ("Relics", PlayerStates.relics);
				}
				else
				{
					PlayerStates.relics++;
					ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
					PlayerPrefs.SetInt ("Relics", PlayerStates.relics);
				}
				Destroy(this.gameObject);
				PlayerPrefs.SetString (saveused, "Used");
			}	
			
	}
	
}
