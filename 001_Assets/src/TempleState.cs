/*
 * Hides this object at start while PlayerStates.bugs is below 10.
 */
using UnityEngine;

public class TempleState : MonoBehaviour {

	void Start()
	{
	if(PlayerStates.bugs < 10)
		{
		gameObject.SetActive(false);
		}
	}
}
