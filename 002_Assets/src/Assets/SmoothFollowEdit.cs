/*
 * In LateUpdate, places this object behind and above target, easing its yaw and height toward the
 * target's with damped interpolation, then aims at the target. Horizontal or Vertical input
 * rescales rotationDamping tenfold.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public partial class SmoothFollowEdit : MonoBehaviour {
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	public SmoothFollowEdit() {
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}
	
	public virtual void LateUpdate() {
		if (!target)
			return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Horizontal input shrinks a damping of 1 or more tenfold, 3 to 0.3; Vertical input grows
		// one of 1 or less, 0.3 back to 3.
		if (Input.GetAxis("Horizontal") != 0 && !(rotationDamping < 1))
			rotationDamping = rotationDamping * 0.1f;
		else if (Input.GetAxis("Vertical") != 0 && !(rotationDamping > 1))
			rotationDamping = rotationDamping * 10;
				
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// Because currentRotation is pure yaw, distance offsets only horizontally; height is
		// applied below.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		
		transform.LookAt(target);
	}
	public virtual void Main() {
	}
}
