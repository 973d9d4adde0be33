/*
 * Runs the offering menu for the summoned figure. A click within 6 units opens the shared menu and
 * freezes player control, and Update then reads keys 1 to 4 while the menu's text child is active.
 * Each key either pays with seeds, bones or gold and activates the matching reward objects, or
 * refuses with a message; every choice closes the menu and gives control back. Paid offerings
 * store SummonedToday and SummonedDay, which keep the menu shut until the summoning script clears
 * them on a later day.
 */
using UnityEngine;

[System.Serializable]
public class ElizabethRitualBowl : MonoBehaviour {

	/// <summary>
	/// Found by name in Start; whether its elizabethText child is active is the flag for whether
	/// the menu is open.
	/// </summary>
	private GameObject selectionMenu;
	private GameObject player;
	public Texture2D backgroundTexture;
	public GameObject fortuneElizabethObj;
	public GameObject ritualElizabethObj;
	public GameObject tape;
	public GameObject relic;
	public AudioClip acceptSound;
	public AudioClip cancelSound;

	void Start ()
	{
		selectionMenu = GameObject.Find("elizabethMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}
	 
	void Update ()
	{
		// Option 1 costs one seed; with 1 seed the player ends at 0 and the fortune-telling object
		// is enabled.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerStates.seeds >=1) && Input.GetKeyDown("1")) {
			audio.PlayOneShot(acceptSound);
			fortuneElizabethObj.SetActive(true);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"COME, TALK TO ME.\"";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.seeds--;
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetString("SummonedToday", "True");
  			// Storing the day lets a later Start compare it with Schedule.day and clear
  			// SummonedToday.
  			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerStates.seeds < 1) && Input.GetKeyDown("1")) {
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"JUST SO YOU KNOW- 0 SEEDS IS NOT 1. REALLY.\"";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		
		// Option 2 is offered only while neither the tape nor the key is held; if either is held,
		// pressing 2 matches no branch and the menu stays open.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerStates.bones >=5) && (PlayerStates.hasTape == "False") && (PlayerStates.hasLeyakKey == "False") && Input.GetKeyDown("2")) {
			ritualElizabethObj.SetActive(true);
			tape.SetActive(true);
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"A MYSTICAL TAPE- THE RARE UNRELEASED 'DIRECTOR CUT' VERSION OF 'HORRIBLE SCREAMING MURDERER IV'- TREASURE THIS WITH YOU ALWAYS.\"";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.bones -= 5;
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			PlayerPrefs.SetString("SummonedToday", "True");
  			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerStates.bones < 5) && (PlayerStates.hasTape == "False") && (PlayerStates.hasLeyakKey == "False") && Input.GetKeyDown("2")) {
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"MAYBE YOU SHOULD ACTUALLY HAVE ENOUGH BONES, FIRST. LOSER.\"";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;		
		}	
		
		// Option 3 checks the saved relic flag rather than a PlayerStates field, and spends 150
		// gold, so 200 becomes 50.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerPrefs.GetString("HasElizabethRelic", "False") == "False") && (PlayerStates.gold >=150) && Input.GetKeyDown("3")) {
			ritualElizabethObj.SetActive(true);
			relic.SetActive(true);
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"A PENDANT USED TO SEAL EVIL FORCES. EH.\"";
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
			PlayerStates.gold -= 150;
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetString("SummonedToday", "True");
  			PlayerPrefs.SetInt("SummonedDay", Schedule.day);
		}
		else if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && (PlayerPrefs.GetString("HasElizabethRelic", "False") == "False") && (PlayerStates.gold < 150) && Input.GetKeyDown("3")) {
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M GONNA NEED A BIT MORE GOLD THAN YOU HAVE. UNTIL THEN: GO AWAY.\"";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;		
		}	
		
		// Key 4 closes an open menu without any cost.
		if ((selectionMenu.transform.Find("elizabethText").gameObject.activeSelf) && Input.GetKeyDown("4")) {
			TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"WHATEVER.\"";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("elizabethText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}	
	 }	
  
 	void OnMouseDown ()
	{
		var distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
		if (distance > 6) { return; }
		// A paid offering earlier today keeps the menu shut.
		if (PlayerPrefs.GetString("SummonedToday", "False") == "True") { return; }
		// The greeting is written only when the menu is not already showing, so clicking again
		// leaves the current message in place.
		if (selectionMenu.transform.Find("elizabethText").gameObject.activeSelf != true) TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"CHOOSE AN OFFERING, MORTAL.\"";
		selectionMenu.guiTexture.texture = backgroundTexture;
		selectionMenu.transform.Find("elizabethText").gameObject.SetActive(true);
		CharacterMotor.canControl = false;
		// The click sound plays only if this object has an AudioSource.
		if (audio) audio.Play();
	} 
}
