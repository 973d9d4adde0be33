/*
 * Moves a cart toward one of four named end points, chosen once in Start from its spawn position,
 * and turns it to face its path as it goes.
 */
using UnityEngine;

[System.Serializable]
public class DendyCartMove : MonoBehaviour
{
	Transform target;
	private float speed = 128f;
	string moveDirection;

	// Use this for initialization
	void Start (){
		Quaternion rotation;
		
		// Northeast to Southwest
		if (this.gameObject.transform.position.x < 0){
			if (this.gameObject.transform.position.y < 32){
				target = GameObject.Find("CartEnd1").transform;
				rotation = this.gameObject.transform.rotation;
				rotation = Quaternion.Euler(rotation.eulerAngles.x, -135, rotation.eulerAngles.z);
				this.gameObject.transform.rotation = rotation;

			}
			else if (this.gameObject.transform.position.y > 32){
				target = GameObject.Find("CartEnd1Low").transform;
				rotation = this.gameObject.transform.rotation;
				rotation = Quaternion.Euler(rotation.eulerAngles.x, -135, rotation.eulerAngles.z);
				this.gameObject.transform.rotation = rotation;

			}
		}
		
		// Southwest to Northeast
		if (this.gameObject.transform.position.x > 0){
			if (this.gameObject.transform.position.y < 32){
				target = GameObject.Find("CartEnd2").transform;
				rotation = this.gameObject.transform.rotation;
				rotation = Quaternion.Euler(rotation.eulerAngles.x, 135, rotation.eulerAngles.z);
				this.gameObject.transform.rotation = rotation;

			}
			else if (this.gameObject.transform.position.y > 32){
				target = GameObject.Find("CartEnd2Low").transform;
				rotation = this.gameObject.transform.rotation;
				rotation = Quaternion.Euler(rotation.eulerAngles.x, 135, rotation.eulerAngles.z);
				this.gameObject.transform.rotation = rotation;

			}
		}
	}
	
	void  Update (){
		Vector3 directionToTarget = target.position - transform.position;
		// speed serves as both units and radians per second: at 60 frames per second, 128 × 1/60 ≈
		// 2.13 units of travel and 2.13 radians of turn this frame, and MoveTowards stops at the
		// target rather than overshooting.
		float step = speed * Time.deltaTime;
		Vector3 newDir = Vector3.RotateTowards(transform.forward, directionToTarget, step, 0.0f);
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		Debug.DrawRay(transform.position, newDir, Color.red);
		transform.rotation = Quaternion.LookRotation( newDir );
	}
}
