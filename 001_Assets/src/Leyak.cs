/// <summary>
/// Runs the NPC who buys the tape. A click from within 6 units picks a line from the tape and key
/// flags. While the player holds the tape, the click also opens the Y/N menu by setting its
/// background texture and showing its "leyakText" child, and freezes CharacterMotor control. Update
/// polls that child's active state each frame. Y sells the tape for 100 gold, and also gives the
/// house key if the tape is signed, saving gold, tape and key flags to PlayerPrefs. N only answers.
/// Every branch closes the menu and returns control.
/// </summary>
[System.Serializable]
public class Leyak
 : UnityEngine.MonoBehaviour {
	UnityEngine.GameObject selectionMenu;
	public	static	UnityEngine.GameObject player;
	public	UnityEngine.Texture2D backgroundTexture;
	UnityEngine.GameObject manager;
	public	UnityEngine.AudioClip acceptSound, cancelSound;

	void Start() {
		manager = UnityEngine.GameObject.Find("Manager(Clone)");
		player = UnityEngine.GameObject.Find ("First Person Controller(Clone)");
		// The menu is looked up by its scene name, and Update calls Find on its "leyakText" child
		// every frame, so both objects must exist in any scene using this script.
		selectionMenu = UnityEngine.GameObject.Find("leyakMenu");
	}

	void Update () {
		// The unsigned sale sets the key flag to "Unobtained", which marks the tape as sold
		// without granting the key; OnMouseDown then treats it like "True".
		if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False" && UnityEngine.Input.GetKeyDown("y")) {
			PlayerStates.gold += 100;
			PlayerStates.hasTape = "False";
			PlayerStates.hasLeyakKey = "Unobtained";
			manager.audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"WELL, HERE'S THE GOLD. HOPE YOU ENJOY IT, I GUESS.\"";
			UnityEngine.PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			UnityEngine.PlayerPrefs.SetString ("HasTape", PlayerStates.hasTape);
			UnityEngine.PlayerPrefs.SetString ("HasLeyakKey", PlayerStates.hasLeyakKey);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find ("leyakText").gameObject.SetActive(false);
			// This restores the control that OnMouseDown disabled when it opened the menu; each
			// branch that hides the menu does the same.
			CharacterMotor.canControl = true;
		} else if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False" && UnityEngine.Input.GetKeyDown("n")) {
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"OH. WELL, THAT'S DISAPPOINTING.\"";
			manager.audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find ("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}

		// Because tapeSigned is "False" above and "True" here, at most one of the four branches
		// can run in a frame.
		if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True" && UnityEngine.Input.GetKeyDown("y")) {
			PlayerStates.gold += 100;
			PlayerStates.hasTape = "False";
			// This key flag is what LeyakDoor polls to unlock its door.
			PlayerStates.hasLeyakKey = "True";
			manager.audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"MY WHOLE LIFE UNTIL NOW HAS REVOLVED AROUND OBTAINING THIS MOST ELUSIVE OBJECT... AND NOW, HERE IT IS, SIGNED, BEYOND COMPREHENSION... OH, IS THIS THE END? OR ONLY THE BEGINNING? EH. I'LL WATCH IT LATER. HERE'S YOUR STUFF.\"";
			ActionBox.dialogue = "> YOU GOT 100 [GOLD] AND THE [LEYAK HOUSE KEY]! THE DOOR IS LOCATED SOMEWHERE INSIDE THE CRYPT. LET'S PARTY!";
			UnityEngine.PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			UnityEngine.PlayerPrefs.SetString("HasTape", PlayerStates.hasTape);
			UnityEngine.PlayerPrefs.SetString("HasLeyakKey", PlayerStates.hasLeyakKey);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find ("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		} else if (selectionMenu.transform.Find("leyakText").gameObject.activeSelf && PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True" && UnityEngine.Input.GetKeyDown("n")) {
			TextBox.dialogue = "> (ROB LEYAK) SAYS: \"WHY ARE YOU TORMENTING ME?\"";
			manager.audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find ("leyakText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	void OnMouseDown() {
		var playerDistance = UnityEngine.Vector3.Distance (player.transform.position, transform.position);
		
		if (playerDistance <= 6) {
				// The tape checks come before the key check, so once the tape is traded away, a
				// key value of "True" or "Unobtained" reaches the final branch.
				if (PlayerStates.hasTape == "False" && PlayerStates.hasLeyakKey == "False") {
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"I'VE HEARD RUMORS OF A RARE 'HORRIBLE SCREAMING MURDERER IV - DIRECTOR CUT' TAPE SHOWING UP AROUND HERE... I MUST HAVE IT AT ANY COST! GAH!\"";
			} else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False") {
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"HEY! YOU HAVE THE TAPE? YOU MUST GIVE IT TO ME! WAIT... WELL, IT'S NOT SIGNED, SO THAT TAKES A BIT OF VALUE OFF... WELL, HOW DOES 100 GOLD SOUND?\"";
	            // Showing the texture and text opens the menu that Update polls, and LeyakText
	            // fills that text with the matching offer.
	            selectionMenu.guiTexture.texture = backgroundTexture;
	            selectionMenu.transform.Find ("leyakText").gameObject.SetActive (true);
				   CharacterMotor.canControl = false;
			} else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True") {
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"OH WOA! YOU HAVE THE TAPE I'VE BEEN SEARCHING FOR ALL THESE YEARS! I NEED IT, NOW! MY LIFE WILL HAVE MEANING! PLEASE, I'LL GIVE YOU THE KEYS TO MY HOUSE, AND 100 GOLD!\"";
	            selectionMenu.guiTexture.texture = backgroundTexture;
	            selectionMenu.transform.Find ("leyakText").gameObject.SetActive (true);
   			   CharacterMotor.canControl = false;
			} else if (PlayerStates.hasLeyakKey == "True" || PlayerStates.hasLeyakKey == "Unobtained") {
				TextBox.dialogue = "> (ROB LEYAK) SAYS: \"I DON'T KNOW... NOW THAT I HAVE IT, MY LIFE FEELS EVEN MORE EMPTY... MAYBE I'LL NEVER BE HAPPY.\"";
			}
		}
	}
}
