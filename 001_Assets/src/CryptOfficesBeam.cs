/*
 * When the player clone enters the trigger, it fades out, waits a second, moves the player to a
 * fixed point and fades back in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CryptOfficesBeam : MonoBehaviour
{
	public static GameObject player;
	
	public void Start ()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public IEnumerator OnTriggerEnter (Collider other)
	{
		if(other.gameObject.name == "First Person Controller(Clone)")
		{
			Camera.main.SendMessage("fadeOut");
			yield return new WaitForSeconds(1);
			player.transform.position = new Vector3(-4, -3, -39);
			Quaternion rotation = player.transform.rotation;
			// This zeroes the raw quaternion y component, not a yaw angle.
			rotation.y = 0;
			player.transform.rotation = rotation;
			Camera.main.SendMessage("fadeIn");
		}
	}
}
