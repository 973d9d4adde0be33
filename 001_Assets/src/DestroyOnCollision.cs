using UnityEngine;

[System.Serializable]
public class DestroyOnCollision : MonoBehaviour
{
	// Destroy on collision with anything but piss or the player
	void  OnCollisionEnter ( Collision  collision  ){
		// Names are compared exactly, so only spawned clones with these names are ignored.
		if (collision.gameObject.name != "Piss(Clone)" && collision.gameObject.name != "First Person Controller(Clone)") {
			Destroy(this.gameObject);
		}
		// Destroy is deferred to the end of the frame, so this still runs after a self-destroy.
		// Any kinematic body hit is released to physics.
		if (collision.gameObject.rigidbody && collision.gameObject.rigidbody.isKinematic == true){
			collision.gameObject.rigidbody.isKinematic = false;
		}
	}
}
