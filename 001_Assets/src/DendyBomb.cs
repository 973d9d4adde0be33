using UnityEngine;
using System.Collections;

[System.Serializable]
public class DendyBomb : MonoBehaviour
{
	public GameObject explosion;

	// Destroy after 3 seconds
	IEnumerator Start (){
		yield return new WaitForSeconds(3);
		Destroy(this.gameObject);
	}

	// Explode and destroy if it hits the ground
	void  OnTriggerEnter ( Collider  other  ){
		if (other.gameObject.tag == "Ground"){
			Instantiate(explosion, this.gameObject.transform.position, this.gameObject.transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
