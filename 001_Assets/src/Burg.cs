/*
 * A pickup that, when clicked within 6 units of the player, plays a sound, adds items plus hunger
 * and piss, saves those totals under the keys Continue restores, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Burg : MonoBehaviour
{
	public static GameObject player;
	
	public AudioClip useClip;
	
	private GameObject manager;
	
	public void Start ()
	{
		manager = GameObject.Find("Manager(Clone)");
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	public void OnMouseDown ()
	{
		float distanceToPlayer = Vector3.Distance (player.transform.position, transform.position);
		
		// Clicks from farther away are ignored and the burg stays.
		if(distanceToPlayer <= 6){
			manager.audio.PlayOneShot(useClip);
			PlayerStates.seeds += 2;
			PlayerStates.meats += 2;
			PlayerStates.crumbs += 2;
			PlayerStates.hunger += 30;
			PlayerStates.piss += 25;
			ActionBox.dialogue = "> You got 2 [[MEAT FLAKES]] - 2 [[CRUMBS]] - AND 2 [SEEDS] FROM THE BURG! WOW!";
			// The totals are saved at once, so a Continue load sees them.
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
			PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
			Destroy(gameObject);
		}
	}
}
