using UnityEngine;

[System.Serializable]
public class DestroyOnCollision : MonoBehaviour
{
	// Destroy on collision with anything but piss or the player
	void  OnCollisionEnter ( Collision  collision  ){
		bool activeCheck;
		activeCheck = true;
		if (collision.gameObject.name != "Piss(Clone)" && collision.gameObject.name != "First Person Controller(Clone)") {
			Destroy(this.gameObject);
		}
		if (collision.gameObject.rigidbody && collision.gameObject.rigidbody.isKinematic == activeCheck){
			collision.gameObject.rigidbody.isKinematic = false;
		}
	}
}
