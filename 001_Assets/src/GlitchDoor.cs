/*
 * Teleports the player when this is clicked within 6 units. It plays the door clip loaded from
 * Resources, fades the main camera out, waits one second, moves the player to (x, y, z) facing yaw
 * yy, then fades back in.
 */
using UnityEngine;
using System.Collections;

public class GlitchDoor : MonoBehaviour
{
    public float x;
    public float y;
	public float yy;
    public float z;
    
    private AudioClip doorClip;
    
    public static GameObject player;
    
    public void Start()
    {
        doorClip = (AudioClip)Resources.Load("opendoor");
    }
    
    public IEnumerator OnMouseDown()
    {
    	player = GameObject.Find ("First Person Controller(Clone)").gameObject;
		var playerDistance = Vector3.Distance (player.transform.position, transform.position); 
		if (playerDistance <= 6)
		{
    		// The sound is skipped if there is no AudioSource.
    		if( audio ) audio.PlayOneShot(doorClip);
	        
    		Camera.main.SendMessage ("fadeOut");
    		yield return new WaitForSeconds (1f);
    		player.transform.position = new Vector3 (x, y, z);
			player.transform.rotation = Quaternion.Euler( 0f, yy, 0f );
    		Camera.main.SendMessage ("fadeIn");
	    }
	}
	
	public void Main()
    {
    }
}
