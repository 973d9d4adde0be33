/*
 * A missing or "False" beta open flag hides this grate at start.
 */
using UnityEngine; 

[System.Serializable]
public class CityGrateBetaState : MonoBehaviour
{ 
	public void Start () 
	{ 
		if (PlayerPrefs.GetString("CityGrateBetaOpen", "False") == "False") gameObject.SetActive(false); 
	} 
}
