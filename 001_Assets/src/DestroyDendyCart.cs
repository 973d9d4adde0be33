using UnityEngine;

[System.Serializable]
public class DestroyDendyCart : MonoBehaviour
{
	// Destroy Dendy Cart if it hits a specific trigger
	void  OnTriggerEnter ( Collider  other  ){
		if (other.gameObject.name  == "DendyCart(Clone)") {
			Destroy(other.gameObject);
		}
	}
}
