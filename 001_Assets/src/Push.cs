/*
 * Clicking this object pushes its rigidbody with force 250 along the main camera's forward
 * direction, but only when the player is within 6 units.
 */
using UnityEngine;

public class Push : MonoBehaviour {

static public GameObject player;
	
	void Start()
	{
		player = GameObject.Find("First Person Controller(Clone)");
	}

	void OnMouseDown()
	{

		Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);

        float distance = Vector3.Distance(gameObject.transform.position,player.transform.position);

        if(distance <= 6)
        {
		rigidbody.AddForce(forward * 250);
        }

	}
}
