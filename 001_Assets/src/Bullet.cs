/*
 * Flies straight at 128 units per second, aimed once at the ship clone if there is one, and
 * explodes on any trigger contact or is removed after 5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bullet : MonoBehaviour
{
	public float speed = 128; 
	private Transform target;
	public GameObject explosion; 
	
	public IEnumerator Start () 
	{
	  if(GameObject.Find("DendyShip(Clone)")) 
	  { 
	  target = GameObject.Find("DendyShip(Clone)").transform; 
	  // It aims only at spawn; the target is not followed afterward.
	  transform.LookAt(target);
	  } 
	  yield return new WaitForSeconds(5);
	  Destroy(gameObject);
	}
		
	public void Update ()
	{ 
	transform.position = transform.position + (Time.deltaTime * speed * transform.forward); 
	 	
	}
	
	public void OnTriggerEnter () { 
	Instantiate(explosion, gameObject.transform.position, gameObject.transform.rotation); 
	 Destroy(gameObject); 
	} 
}
