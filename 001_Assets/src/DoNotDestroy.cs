/*
 * Keeps the attached object alive when a new scene loads.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

	public void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
