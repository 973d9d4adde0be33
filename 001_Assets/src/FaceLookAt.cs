/*
 * Turns toward the main camera each frame, only about the vertical axis, by aiming at the camera's
 * position lowered to this object's height.
 */
using UnityEngine;

[System.Serializable]
public class FaceLookAt : MonoBehaviour {
	
	private Camera cameraToLookAt;
	
	void Update()
	{
		cameraToLookAt = Camera.main;
		Vector3 v = cameraToLookAt.transform.position - transform.position;
		v.x = v.z = 0.0f;
		transform.LookAt(cameraToLookAt.transform.position - v);
	}
}
