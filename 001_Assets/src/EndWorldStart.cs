/*
 * Any trigger entry with exactly three tears sets the static started flag and freezes player
 * control.
 */
using UnityEngine;

[System.Serializable]
public class EndWorldStart : MonoBehaviour {

	static public bool started;

	void OnTriggerEnter ()
	{
		if (PlayerStates.tearOfGodCount == 3) {
		started = true;
		CharacterMotor.canControl = false;
		}
	}
}
