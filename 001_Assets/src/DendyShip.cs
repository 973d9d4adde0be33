using UnityEngine;
using System.Collections;

[System.Serializable]
public class DendyShip : MonoBehaviour
{
	public Texture2D redCursor;
	public Texture2D whiteCursor;
	private CursorMode cursorMode = CursorMode.ForceSoftware;
	private Vector2 hotSpot = new Vector2(16,16);
	
	Transform target;
	private float speed = 128f;
	public int stage = 1;
	public bool canMove = true;
	public GameObject bomb;
	bool canBomb = true;

	// Find Starting Position
	void Start (){
		target = GameObject.Find("DendyEnd1").transform;
	}
	
	void  Update (){
		// Stage 1: Fly to bomb launch location
		if(stage == 1) {
			transform.localRotation = Quaternion.Euler (0, 90, 0);
			target = GameObject.Find("DendyEnd1").transform;
		}
		// Stage 2: Land Blimp in THE YARDS
		else if (stage == 2) {
			transform.localRotation = Quaternion.Euler (0, 180, 0);
			speed = 8f;
			target = GameObject.Find("Landing End Point").transform;
		}
		// Stage 3: Take off from THE YARDS
		else if (stage == 3) {
			transform.localRotation = Quaternion.Euler (0, 180, 0);
			target = GameObject.Find("Landing Start Point").transform;
		}
		// Stage 4: Destroy The Yards
		else if (stage == 4) {
			speed = 128f;
			transform.localRotation = Quaternion.Euler (0, 135, 0);
			target = GameObject.Find("DendyBombEnd").transform;
			if (canBomb == true) {
				StartCoroutine(DropBomb());
				canBomb = false;
			}
		}
		// Stage 5: Bomb City
		else if (stage == 5) {
			target = GameObject.Find("DendyBomb2End").transform;
			transform.localRotation = Quaternion.Euler (0, 20, 0);
			if (canBomb == true) {
				StartCoroutine(DropBomb());
				canBomb = false;
			}
		}
		// Stage 6: Fly back to check in at tower
		else if (stage == 6) {
			transform.localRotation = Quaternion.Euler (0, 270, 0);
			target = GameObject.Find("DendyStart1").transform;
		}
		
		
		// Blimp can travel while canMove is true
		if (canMove == true) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		}
		
	}
	
	// Drop bombs
	public IEnumerator DropBomb (){
	
		Instantiate (bomb, new Vector3(transform.position .x,transform.position .y - 1,transform.position .z), transform.rotation);
		yield return new WaitForSeconds(0.35f);
		canBomb = true;
	}
}
