/*
 * A planted corpse plot with two outcomes. After enough days it grows into the full corpse, but if
 * it was first filled with 25 piss hits and became a Bart head, it grows into the full Bart
 * instead. Hits and form are saved under per-object keys, so progress survives reloads.
 */
using UnityEngine;

[System.Serializable]
public class Corpse : MonoBehaviour
{
	public GameObject corpseFull;
	public GameObject bartFull;
	public GameObject bartHead;
	
	private int dayPlanted;
	
	private string saveday = System.String.Empty;
	private string saveplot = System.String.Empty;
	private string saveform = System.String.Empty;
	private string savepiss = System.String.Empty;
	private string savefilled = System.String.Empty;
	
	private int pissNeeded = 25;
	
	public void Start ()
	{
		saveday = SaveName.Key(gameObject, "dayPlanted");
		saveplot = SaveName.Key(gameObject, "foodPlanted");
		saveform = SaveName.Key(gameObject, "corpseForm");
		savepiss = SaveName.Key(gameObject, "savePissCorpse");
		savefilled = SaveName.Key(gameObject, "corpseFilled");
		
		if(PlayerPrefs.GetString(saveplot) != "Corpse"){
			gameObject.SetActive(false);
		}
		
		// The remaining hit count is restored only if a hit was saved; otherwise it starts at 25.
		if(PlayerPrefs.GetString(savefilled) == "corpseFilled")	pissNeeded = PlayerPrefs.GetInt(savepiss);
	}
	
	public void OnEnable ()
	{
		dayPlanted = Schedule.day;
		PlayerPrefs.SetInt(saveday, dayPlanted);
		PlayerPrefs.SetString(saveplot, "Corpse");
	}
	
	public void Update ()
	{
		// It is ready once the planting day is below today minus 4. For example, a corpse planted
		// on day 2 is ready on day 7.
		if(PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 4 && PlayerPrefs.GetString(saveform) != "BartHead")
		{
			corpseFull.SetActive(true);
			ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
			gameObject.SetActive(false);
			PlayerPrefs.DeleteKey(saveday);
			PlayerPrefs.DeleteKey(saveplot);
		} else if(PlayerPrefs.GetInt(saveday, dayPlanted) < Schedule.day - 4 && PlayerPrefs.GetString(saveform) == "BartHead")
		{
			bartFull.SetActive(true);
			bartHead.SetActive(false);
			// Clears the saved fill count, fill flag and form together.
			pissNeeded = 25;
			PlayerPrefs.DeleteKey(savepiss);
			PlayerPrefs.DeleteKey(savefilled);
			PlayerPrefs.DeleteKey(saveform);
			ActionBox.dialogue = "> CHECK YOUR GARDEN! NEW FOOD APPEARS.";
			gameObject.SetActive(false);
			PlayerPrefs.DeleteKey(saveday);
			PlayerPrefs.DeleteKey(saveplot);
		}
		
		// Each piss hit lowers the count by one, so 25 hits from a fresh start turn it into the
		// Bart head; the plot then hides itself.
		if(pissNeeded <= 0)
		{
			PlayerPrefs.SetString(saveform, "BartHead");
			bartHead.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	public void OnCollisionEnter (Collision other)
	{
		if(other.gameObject.name == "Piss(Clone)")
		{
			pissNeeded--;
			PlayerPrefs.SetInt(savepiss, pissNeeded);
			PlayerPrefs.SetString(savefilled, "corpseFilled");
		}
	}
}
