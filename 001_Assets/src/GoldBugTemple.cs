/*
 * A priestess who plays her sound when clicked within 6 units. She either invites the player to
 * the holy bowl or, when HolyBowlPiss.curDay already equals Schedule.day, says today's blessing
 * has been received.
 */
using UnityEngine;

public class GoldBugTemple : MonoBehaviour
{
	GameObject selectionMenu;
	GameObject player;
	
	public void Start()
	{
		player = GameObject.Find ("First Person Controller(Clone)");
	}
	
	public void OnMouseDown()
	 {
	 	var playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position); 
    	// Both branches need a distance of 6 or less, so a farther click does nothing.
    	if (playerDistance <= 6 && HolyBowlPiss.curDay != Schedule.day)
    	{
	    	audio.Play();
    		TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"HAVE YOU COME TO WORSHIP TODAY? PISS IN THE HOLY BOWL IN FRONT OF ME TO RECEIVE THE BLESSING OF THE GODDESS.\"";
    	}
    	else if (playerDistance <= 6 && HolyBowlPiss.curDay == Schedule.day)
    	{
	    	audio.Play();
    		TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"YOU HAVE ALREADY RECEIVED YOUR BLESSING TODAY!\"";
    	}
    }
}
