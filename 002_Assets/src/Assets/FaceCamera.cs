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
		
		int tempNum1;
		Quaternion tempVec1;
		tempNum1 = 0;
		tempVec1 = transform.rotation;
		tempVec1.x = tempNum1;
		transform.rotation = tempVec1;
		
		int tempNum2;
		Quaternion tempVec2;
		tempNum2 = 0;
		tempVec2 = transform.rotation;
		tempVec2.z = tempNum2;
		transform.rotation = tempVec2;
	}
	public virtual void Main() {
	}
}
