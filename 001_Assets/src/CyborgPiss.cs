/*
 * Blackens this object's material at start if PlayerStates.isCyborg holds "True".
 */
using UnityEngine;

[System.Serializable]
public class CyborgPiss : MonoBehaviour
{
	// Use this for initialization
	void  Start (){
		if (PlayerStates.isCyborg == "True"){
			this.renderer.material.color = Color.black;
		}
	}
}
