/*
 * A planted bread plot that saves its planting day under per-object keys, then after enough days
 * turns on the grown bush and clears those keys.
 */
using UnityEngine;

[System.Serializable]
public class Bread : MonoBehaviour
{
	public GameObject breadBush;
	
	private int dayPlanted;
	
	private string saveday = System.String.Empty;
	private string saveplot = System.String.Empty;
	
	public void Start ()
	{
		saveday = SaveName.Key(gameObject, "dayPlanted");
		saveplot = SaveName.Key(gameObject, "foodPlanted");
		
		if(PlayerPrefs.GetString(saveplot) != "Bread"){
			gameObject.SetActive(false);
		}
	}
	
	public void OnEnable ()
	{
		dayPlanted = Schedule.day;
		PlayerPrefs.SetInt(saveday, dayPlanted);
		PlayerPrefs.SetString(saveplot, "Bread");
	}
	
	public void Update ()
	{
		// It grows once the planting day is below today minus 3. For example, bread planted on day
		// 2 grows on day 6.
		if(PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 3)
		{
			breadBush.SetActive(true);
			ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
			gameObject.SetActive(false);
			PlayerPrefs.DeleteKey(saveday);
			PlayerPrefs.DeleteKey(saveplot);
		}
	}
}
