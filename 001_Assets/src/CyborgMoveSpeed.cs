/*
 * Each frame, when PlayerStates.isCyborg holds the string "True", overwrites this object's
 * CharacterMotor speed and acceleration limits with fixed faster values.
 */
using UnityEngine;

[System.Serializable]
public class CyborgMoveSpeed : MonoBehaviour
{
	// Update is called once per frame
	void  Update (){
		CharacterMotor controller = this.gameObject.GetComponent<CharacterMotor>();

		// Cyborg Speed
		if (PlayerStates.isCyborg == "True"){
			controller.movement.maxForwardSpeed = 9;
			controller.movement.maxSidewaysSpeed = 9;
			controller.movement.maxBackwardsSpeed = 7;
			controller.movement.maxGroundAcceleration = 40;
			controller.movement.maxAirAcceleration = 30;
		}
	}
}
