using UnityEngine;

[System.Serializable]
public class DebugModeActivate : MonoBehaviour
{
	// Debug Mode only works if the world has the specific checkpoint boolean
	void Start (){
		if (PlayerStates.worldDebugged != "True"){
			this.gameObject.SetActive(false);
		}
	}
}
