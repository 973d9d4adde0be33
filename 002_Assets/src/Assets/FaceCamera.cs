/*
 * Each frame, turns this object toward myObjLook, which is first replaced by the MainCamera-tagged
 * object whenever myMainCamera equals 1.
 */
using UnityEngine;

[System.Serializable]
public partial class FaceCamera : MonoBehaviour {	
	public GameObject myObjLook;
	public int myMainCamera;
	
	public FaceCamera() {
		myMainCamera = 1;
	}
	
	public virtual void Update() {	
		if (myMainCamera == 1)
			myObjLook = GameObject.FindWithTag("MainCamera");
			
		transform.LookAt(myObjLook.transform);
		
		// Zeroing the x and z quaternion components leaves a rotation about the vertical axis
		// only, so the object stays upright.
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
	}
	public virtual void Main() {
	}
}
