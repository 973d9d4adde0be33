/*
 * Gives each cart a random material colour at start, each RGB channel between 0 and 1.
 */
using UnityEngine;

[System.Serializable]
public class DendyCartColor : MonoBehaviour
{
	// Use this for initialization
	void Start (){
		this.renderer.material.color = new Color(Random.Range(0,1f), Random.Range(0,1f), Random.Range(0,1f));
	}
}
