/*
 * Moves a character through its CharacterController each frame. The horizontal axis turns it, and
 * the vertical axis drives it along its facing while gravity pulls down. A walking or standing
 * animation plays depending on vertical input.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public partial class PlayerMovement : MonoBehaviour {
	public int speed;
	public int basespeed;
	private Vector3 moveDirection;
	public float gravity;
	public int rotateSpeed;
	public int baseRotate;
	private bool grounded;
	public string myWalking;
	public string myStanding;
	public string myRunning;
	public Animation myPlayerAnim;

	public PlayerMovement() {
		speed = 25;
		basespeed = 25;
		moveDirection = Vector3.zero;
		gravity = 20f;
		rotateSpeed = 100;
		baseRotate = 100;
	}
	
	public virtual void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));

		if (Input.GetAxis("Vertical") != 0) {
			// Because speed is reset to basespeed every frame below, this check holds from the
			// second frame onward.
			if (speed == basespeed) {
				myPlayerAnim.Play(myWalking);
				myPlayerAnim[myWalking].speed = 1.5f;
			}
		}
		else {
			myPlayerAnim.Play(myStanding);
			myPlayerAnim[myStanding].speed = 0.3f;
		}
		
		speed = basespeed;
		rotateSpeed = baseRotate;
	
		controller.transform.Rotate(0, rotateSpeed * (Time.deltaTime * Input.GetAxis("Horizontal")), 0);
		// Gravity is placed in y before the multiply, so the downward pull is also scaled by
		// speed: 20 × 25 = 500 units per second.
		moveDirection = new Vector3(0, -1 * gravity, Input.GetAxis("Vertical"));
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= speed;
		controller.Move(moveDirection * Time.deltaTime);
	}
	public virtual void Main() {
	}
}
