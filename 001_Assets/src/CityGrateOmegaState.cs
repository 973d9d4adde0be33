/*
 * A missing or "False" omega open flag hides this grate at start.
 */
using UnityEngine;

[System.Serializable]
public class CityGrateOmegaState : MonoBehaviour
{
	public void Start ()
	{
		if(PlayerPrefs.GetString("CityGrateOmegaOpen", "False") == "False") gameObject.SetActive(false);
	}
}
