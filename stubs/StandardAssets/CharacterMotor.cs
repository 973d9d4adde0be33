// Replacement for Unity Standard Assets' CharacterMotor, written from its callers: moves the character by the
// "Horizontal" and "Vertical" axes at its movement speeds while control is allowed.
using UnityEngine;

public class CharacterMotorMovement
{
	public float maxForwardSpeed = 6;
	public float maxSidewaysSpeed = 6;
	public float maxBackwardsSpeed = 6;
	public float maxGroundAcceleration = 30;
	public float maxAirAcceleration = 20;
}

public class CharacterMotor : MonoBehaviour
{
	static public bool canControl = true;
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void Update ()
	{
		if (!canControl) return;
		float forward = Input.GetAxis("Vertical");
		Vector3 move = new Vector3(Input.GetAxis("Horizontal") * movement.maxSidewaysSpeed, 0, forward * (forward < 0 ? movement.maxBackwardsSpeed : movement.maxForwardSpeed));
		transform.position += transform.TransformDirection(move) * Time.deltaTime;
	}
}
