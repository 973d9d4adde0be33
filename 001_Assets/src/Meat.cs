using UnityEngine;

//SCRIPT FOR THE MEAT-HEDRONS ON THE SAPLING PLANT. ATTACH TO MEAT OBJECT.
[System.Serializable]
public class Meat : MonoBehaviour {
	
	public GameObject meatHedron;
	private int dayPlanted;
	private string saveday = string.Empty;
	private string saveplot = string.Empty;
	[System.NonSerialized]
	public static GameObject textBox;
	
	public virtual void  Start (){
		saveday = SaveName.Key(gameObject, "dayPlanted");
		saveplot = SaveName.Key(gameObject, "foodPlanted");
		textBox = GameObject.Find("dialogueBox");
		// A missing key returns an empty string, so a plot with no saved "Meat" entry starts
		// hidden.
		if(PlayerPrefs.GetString(saveplot) != "Meat"){
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each enable counts as planting: it stamps today as the plant day and restarts the timer.
	/// </summary>
	public virtual void  OnEnable (){
		dayPlanted = Schedule.day;
		PlayerPrefs.SetInt(saveday, dayPlanted);
		PlayerPrefs.SetString(saveplot, "Meat");
	}
	
	/// <summary>
	/// Meat is ready once the saved day is below today minus 2. Example: planted on day 4, it fires
	/// on day 7.
	/// </summary>
	public virtual void  Update (){
		//once more than two days have passed since planting...
		if(PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 2){//this is greatly abbreviating the full plant time calculation so I can fit more in the game.
			//give the meat this info:
			meatHedron.SetActive(true);
			//give the player this info
			ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
			gameObject.SetActive(false);
			//make these keys blank again
			PlayerPrefs.DeleteKey(saveday);
			PlayerPrefs.DeleteKey(saveplot);
		}
	}
}
