/*
 * Nudges the object once at start by a random amount of up to 0.025 on each position axis and up
 * to 0.025 degrees on each rotation axis. For example, an x position of 1.0 becomes a value
 * between 0.975 and 1.025.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class PissRotPosRandom : MonoBehaviour
{
	public virtual void Start ()
	{
		//Get start pos & rotation of object
		Vector3 ogPos = gameObject.transform.position;
		Vector3 ogRot = gameObject.transform.eulerAngles;
		
		//Set the new values
		Vector3 thePos = new Vector3(Random.Range(ogPos.x - 0.025f, ogPos.x + 0.025f), Random.Range(ogPos.y - 0.025f, ogPos.y + 0.025f), Random.Range(ogPos.z - 0.025f, ogPos.z + 0.025f));
		Quaternion theRot = Quaternion.Euler(Random.Range(ogRot.x - 0.025f, ogRot.x + 0.025f), Random.Range(ogRot.y - 0.025f, ogRot.y + 0.025f), Random.Range(ogRot.z - 0.025f, ogRot.z + 0.025f));
		
		//Update the values
		gameObject.transform.position = thePos;
		gameObject.transform.rotation = theRot;
	}
}
