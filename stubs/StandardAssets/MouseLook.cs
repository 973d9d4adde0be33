// Replacement for Unity Standard Assets' MouseLook, written from its callers: turns its object by the "Mouse X" axis
// while enabled (FinalBattle finds it by name and disables it).
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 15;

	void Update ()
	{
		transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
	}
}
