/*
 * Spawns a cart at its own pose right away, then every waitTime seconds while canSpawn is true;
 * clearing it skips spawns but the timer keeps running.
 */
using UnityEngine;

[System.Serializable]
public class CartSpawn : MonoBehaviour
{
	public GameObject dendyCart;
	
	public float waitTime;
	
	public bool canSpawn = true;
	
	public void Start () 
	{
		InvokeRepeating ("SpawnCart", 0, waitTime);
	}
	
	public void SpawnCart () 
	{
		if (canSpawn == true) Instantiate (dendyCart, gameObject.transform.position, gameObject.transform.rotation);
	}
}
