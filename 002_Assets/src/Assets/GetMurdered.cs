/*
 * When a collider tagged Girl1, Girl2 or Girl3 enters this trigger, its game object is destroyed
 * and the scream clip plays once.
 */
using UnityEngine;

[System.Serializable]
public partial class GetMurdered : MonoBehaviour {
	public AudioClip myScream;
	public AudioSource myAudioSource;
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Girl1" || other.gameObject.tag == "Girl2" || other.gameObject.tag == "Girl3") {
			Destroy(other.gameObject);
			myAudioSource.PlayOneShot(myScream);
		}
	}	
	public virtual void Main() {
	}
}
