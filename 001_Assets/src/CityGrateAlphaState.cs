/*
 * A missing or "False" alpha open flag hides this grate at start.
 */
using UnityEngine; 

[System.Serializable]
public class CityGrateAlphaState : MonoBehaviour 
{ 
	public void Start () 
	{ 
		if (PlayerPrefs.GetString("CityGrateAlphaOpen", "False") == "False") gameObject.SetActive(false); 
	} 
}
