/*
 * In "The Final Showdown" only, each left click spawns the bullet prefab spawnDistance ahead,
 * facing this object's way.
 */
using UnityEngine;

public class ShootBullet : MonoBehaviour {
	public float spawnDistance = 1.0f;
	public GameObject bullet;
	void Update() {
		if(Application.loadedLevelName == "The Final Showdown" && Input.GetMouseButtonDown(0)) {
			Instantiate(bullet, transform.position + spawnDistance * transform.forward, transform.rotation);
		}
	}
}
