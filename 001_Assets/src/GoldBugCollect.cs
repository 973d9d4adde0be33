/*
 * Gold bug pickup for a set of 10. Each bug has a per-object Collected flag that destroys it on
 * later loads. A click within 6 units raises PlayerStates.bugs, saves the count under Bugs and
 * removes the bug.
 */
using UnityEngine;

public class GoldBugCollect : MonoBehaviour
{
	string bugCollected = "";
	
	public static GameObject player;
	
	public AudioClip useClip;
	
	GameObject manager;
	
	public void Start ()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find ("First Person Controller(Clone)");
		
		bugCollected = SaveName.Key (gameObject, "BugCollected");
		
		if (PlayerPrefs.GetString (bugCollected) == "Collected")
		{
			Destroy(gameObject);	
		}
	}
	
	public void OnMouseDown()
	{
		var playerDistance = Vector3.Distance(player.transform.position, transform.position); 
			if (playerDistance <= 6)
			{
				manager.audio.PlayOneShot(useClip);
				// A count below 9 steps up and reports progress, so 4 becomes 5 of 10. A count of
				// 9 becomes 10 and shows the temple message instead.
				if(PlayerStates.bugs < 9)
				{
					PlayerStates.bugs++;
					ActionBox.dialogue = "> YOU FOUND A [GOLD BUG]! IT HAS BEEN SENT TO YOUR HOUSE. YOU NOW HAVE " + PlayerStates.bugs + " [GOLD BUG] OF 10 COLLECTED!";
					PlayerPrefs.SetString (bugCollected, "Collected");
					PlayerPrefs.SetInt ("Bugs", PlayerStates.bugs);
					Destroy(gameObject);
				}
				else
				{
					PlayerStates.bugs++;
					ActionBox.dialogue = "> YOU NOW HAVE ALL 10 [GOLD BUG]! NOW THAT ALL [GOLD BUG] HAVE A NEW HOME, THEY HAVE BUILT A GOLDEN [BUG] TEMPLE IN YOUR HONOR! CHECK YOUR BASEMENT TO SEE WHAT MYSTERIES LIE WITHIN...";
					PlayerPrefs.SetString (bugCollected, "Collected");
					PlayerPrefs.SetInt ("Bugs", PlayerStates.bugs);
					Destroy(gameObject);
				}
			}	
			
	}
}
