using UnityEngine;

[System.Serializable]
public partial class HSMScript : MonoBehaviour {
	public GameObject myGirl1;
	public GameObject myGirl2;
	public GameObject myGirl3;
	public float dist1;
	public float dist2;
	public float dist3;
	public int mySpeed;
	public float myTimer;
	private Vector3 moveDirection;
	
	public HSMScript() {
		mySpeed = 9;
		moveDirection = Vector3.zero;
	}
	
	public virtual void Update() {
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		Vector3 forward = transform.TransformDirection(Vector3.forward);
		controller.SimpleMove(forward * mySpeed);
		
		if (myGirl1 != null)
			dist1 = Vector3.Distance(transform.position, myGirl1.transform.position);
		else if (myGirl1 == null)
			dist1 = 9999;
			
		if (myGirl2 != null)
			dist2 = Vector3.Distance(transform.position, myGirl2.transform.position);
		else if (myGirl2 == null)
			dist2 = 9999;
			
		if (myGirl3 != null)
			dist3 = Vector3.Distance(transform.position, myGirl3.transform.position);
		else if (myGirl3 == null)
			dist3 = 9999;
		
		if (dist1 <= dist2 && dist1 <= dist3 && myGirl1 != null) {
			transform.LookAt(myGirl1.transform);
			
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
		
		if (dist2 < dist1 && dist2 <= dist3 && myGirl2 != null) {
			transform.LookAt(myGirl2.transform);
			
			int tempNum3;
			Quaternion tempVec3;
			tempNum3 = 0;
			tempVec3 = transform.rotation;
			tempVec3.x = tempNum3;
			transform.rotation = tempVec3;
			
			int tempNum4;
			Quaternion tempVec4;
			tempNum4 = 0;
			tempVec4 = transform.rotation;
			tempVec4.z = tempNum4;
			transform.rotation = tempVec4;
		}
		
		if (dist3 < dist2 && dist3 < dist1 && myGirl3 != null) {
			transform.LookAt(myGirl3.transform);
			
			int tempNum5;
			Quaternion tempVec5;
			tempNum5 = 0;
			tempVec5 = transform.rotation;
			tempVec5.x = tempNum5;
			transform.rotation = tempVec5;
			
			int tempNum6;
			Quaternion tempVec6;
			tempNum6 = 0;
			tempVec6 = transform.rotation;
			tempVec6.z = tempNum6;
			transform.rotation = tempVec6;
		}
		
		if (myGirl1 == null && myGirl2 == null && myGirl3 == null) {
			myTimer += Time.deltaTime;
			if (myTimer >= 1.5f) {
				Application.LoadLevel("ClosingScene");
			}
		}
	}
	public virtual void Main() {
	}
}
