/*
 * While the right mouse button is held and piss is above zero, each frame fires one random bullet
 * forward, keeps it from hitting the player, plays the shot sound, and spends and saves one piss.
 */
using UnityEngine;

public class GunShoot : MonoBehaviour
{
    public static GameObject player;
    public AudioClip shootSound;
    
    public GameObject[] bullet;
    
    public void Start()
    {
        player = GameObject.Find ("First Person Controller(Clone)");
    }
    
    public void Update()
    {
        if(Input.GetMouseButton(1))
        {
            if(PlayerStates.piss > 0)
            {
                GameObject bulletClone;
                // Random.Range with ints excludes its maximum, so only indices 1 to 4 are picked
                // and the array needs at least 5 entries.
                bulletClone = (GameObject)Instantiate(bullet[Random.Range(1,5)], transform.position, transform.rotation);
                
                bulletClone.rigidbody.AddForce(bulletClone.transform.forward * 200);
                
                Physics.IgnoreCollision(bulletClone.collider, player.collider);
                
                 audio.clip = shootSound;
                 audio.Play();
                 
                PlayerStates.piss -= 1;
                PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
            }
        }
    }

	public void Main ()
	{
	}
}
