/*
 * At scene start, clears a summoned flag left from another day. It then hides this figure and its
 * bowl unless the day is a multiple of 5 and no offering was made today; otherwise it sets black
 * fog.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethSummoning : MonoBehaviour {

	public GameObject bowlObj;
	public Material defaultMat;
  
	void Start () 
	{
		if (PlayerPrefs.GetInt("SummonedDay", Schedule.day) != Schedule.day)
		PlayerPrefs.SetString("SummonedToday", "False");
		
		if (Schedule.day % 5 != 0 || PlayerPrefs.GetString("SummonedToday", "False") != "False") {
		gameObject.SetActive(false);
		bowlObj.SetActive(false);
		}
		else {
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(0, 0, 0);
		RenderSettings.skybox = defaultMat;
		RenderSettings.fogDensity = 0.035f;
		}
	} 
}
