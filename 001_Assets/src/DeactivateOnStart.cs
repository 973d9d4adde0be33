/*
 * Switches its own GameObject off as soon as Start runs.
 */
using UnityEngine;

[System.Serializable]
public class DeactivateOnStart : MonoBehaviour
{
	void Start (){
		this.gameObject.SetActive(false);
	}
}
