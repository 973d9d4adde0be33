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
		bool isTrue = true;
		if (canSpawn == isTrue) Instantiate (dendyCart, gameObject.transform.position, gameObject.transform.rotation);
	}
}
