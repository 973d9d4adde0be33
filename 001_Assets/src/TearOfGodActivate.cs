/*
 * Hides this object unless PlayerStates.tearOfGodCount is exactly 3 at start.
 */
using UnityEngine;

public class TearOfGodActivate : MonoBehaviour {

	void Start()
	{
		if(PlayerStates.tearOfGodCount != 3)
		{
			gameObject.SetActive(false);
		}
	}
}
