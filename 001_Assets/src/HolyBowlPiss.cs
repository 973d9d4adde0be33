/// <summary>
/// Counts down 50 hits from objects named "Piss(Clone)" and saves progress under per-object keys
/// from SaveName.Key. Update shows the liquid once 30 or fewer hits remain. At zero it pays 50
/// gold, records the day, sets the shared "FilledToday" flag and destroys the bowl. Start restores
/// the saved count, removes the bowl if it was filled today, and clears saved progress if it was
/// filled on an earlier day, so the bowl can be refilled once per day.
/// </summary>
[System.Serializable]
public class HolyBowlPiss
 : UnityEngine.MonoBehaviour {
	int holeLeftToFill = 50;
	string filled = string.Empty, filledFull = string.Empty, filledDay = string.Empty;
	public	UnityEngine.GameObject bowlObj, pissInBowl;
	public	static	int	curDay;
	
	void Start () {
		filled = SaveName.Key(gameObject, "HoleLeftToFill");
		filledFull = SaveName.Key(gameObject, "HoleBeganFilled");
		filledDay = SaveName.Key(gameObject, "DayFilled");
		// The saved day defaults to 0 when no key exists, which is lower than any later day.
		curDay = UnityEngine.PlayerPrefs.GetInt(filledDay);
		if (UnityEngine.PlayerPrefs.GetString(filledFull) == "HoleFilled")
			holeLeftToFill = UnityEngine.PlayerPrefs.GetInt(filled);
		// "FilledToday" is one key shared by all bowls, while the day is stored per object; the
		// bowl is removed only when its own saved day equals Schedule.day.
		if (UnityEngine.PlayerPrefs.GetString("FilledToday", "False") == "True" && UnityEngine.PlayerPrefs.GetInt(filledDay) == Schedule.day)
			UnityEngine.Object.Destroy(bowlObj);
		else if (UnityEngine.PlayerPrefs.GetString("FilledToday", "False") == "True" && UnityEngine.PlayerPrefs.GetInt(filledDay) < Schedule.day) {
			UnityEngine.PlayerPrefs.DeleteKey(filled);
			UnityEngine.PlayerPrefs.DeleteKey(filledFull);
			UnityEngine.PlayerPrefs.DeleteKey("FilledToday");
			holeLeftToFill = 50;
		}
	}
	
	void Update () {
		// At zero the reward branch runs. The lower bands show the liquid for 1 to 30 remaining,
		// which is after the 20th hit, and hide it for 31 to 50.
		if (holeLeftToFill <= 0) {
			PlayerStates.gold += 50;
			curDay = Schedule.day;
			UnityEngine.PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			UnityEngine.PlayerPrefs.SetInt(filledDay, curDay);
			UnityEngine.PlayerPrefs.SetInt(filled, holeLeftToFill);
			UnityEngine.PlayerPrefs.SetString(filledFull, "HoleFilled");
			UnityEngine.PlayerPrefs.SetString("FilledToday", "True");
		pissInBowl.SetActive(true);
			TextBox.dialogue = "> (BUG PRIESTESS) SAYS: \"REJOICE! THE GODDESS HAS HEARD YOUR WISHES. YOU RECEIVE 50 [GOLD]! COME AGAIN TOMORROW FOR MORE WORSHIPPING ACTION.\"";
			UnityEngine.Object.Destroy(bowlObj);
		} else if (holeLeftToFill <= 10 && holeLeftToFill > 0)
			pissInBowl.SetActive(true);
		else if (holeLeftToFill <= 20 && holeLeftToFill > 10)
			pissInBowl.SetActive(true);
		else if (holeLeftToFill <= 30 && holeLeftToFill > 20)
			pissInBowl.SetActive(true);
		else if (holeLeftToFill <= 40 && holeLeftToFill > 30)
			pissInBowl.SetActive(false);
		else if (holeLeftToFill <= 50 && holeLeftToFill > 40)
			pissInBowl.SetActive(false);
	}
	
	void OnTriggerEnter (UnityEngine.Collider collision) {
		// The > 0 guard stops the count from going below zero, so extra hits after filling change
		// nothing.
		if (collision.gameObject.name == "Piss(Clone)" && holeLeftToFill > 0) {
			holeLeftToFill--;
			UnityEngine.PlayerPrefs.SetInt(filled, holeLeftToFill);
			UnityEngine.PlayerPrefs.SetString(filledFull, "HoleFilled");
		}
	}
}
