/*
 * Moves a CharacterController forward each frame while steering it toward the nearest of three
 * targets, keeping each turn about the vertical axis. A missing target gets distance 9999 and
 * cannot be chosen. Once all three are null, a timer runs and loads ClosingScene after 1.5
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public partial class HSMScript : MonoBehaviour {
	public GameObject myGirl1;
	public GameObject myGirl2;
	public GameObject myGirl3;
	public float dist1;
	public float dist2;
	public float dist3;
	public int mySpeed;
	public float myTimer;
	private Vector3 moveDirection;
	
	public HSMScript() {
		mySpeed = 9;
		moveDirection = Vector3.zero;
	}
	
	public virtual void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		// SimpleMove takes speed in units per second and applies gravity itself, so no deltaTime
		// scaling is needed.
		controller.SimpleMove(forward * mySpeed);
		
		if (myGirl1 != null)
			dist1 = Vector3.Distance(transform.position, myGirl1.transform.position);
		else if (myGirl1 == null)
			dist1 = 9999;
			
		if (myGirl2 != null)
			dist2 = Vector3.Distance(transform.position, myGirl2.transform.position);
		else if (myGirl2 == null)
			dist2 = 9999;
			
		if (myGirl3 != null)
			dist3 = Vector3.Distance(transform.position, myGirl3.transform.position);
		else if (myGirl3 == null)
			dist3 = 9999;
		
		// Ties favour the lower-numbered target: with dist1 equal to dist2, myGirl1 wins because
		// the later checks use strict less-than.
		if (dist1 <= dist2 && dist1 <= dist3 && myGirl1 != null) {
			transform.LookAt(myGirl1.transform);
			
			Quaternion rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
			
			rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
		}
		
		if (dist2 < dist1 && dist2 <= dist3 && myGirl2 != null) {
			transform.LookAt(myGirl2.transform);
			
			Quaternion rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
			
			rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
		}
		
		if (dist3 < dist2 && dist3 < dist1 && myGirl3 != null) {
			transform.LookAt(myGirl3.transform);
			
			Quaternion rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
			
			rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
		}
		
		// myTimer accumulates only on frames where all targets are null; at 60 fps that is about
		// 90 frames.
		if (myGirl1 == null && myGirl2 == null && myGirl3 == null) {
			myTimer += Time.deltaTime;
			if (myTimer >= 1.5f) {
				Application.LoadLevel("ClosingScene");
			}
		}
	}
	public virtual void Main() {
	}
}
