/*
 * Runs a one-time shop: clicking the shopkeeper from within 6 units opens a menu, and while its
 * curiosityShopText child is active, Update polls keys 1 to 4. Key 1 buys a gold bug for 10 gold,
 * key 2 a wallet for 5 bones, key 3 a pendant for 150 gold, and key 4 leaves. Ownership lives in
 * three static flags that Start reloads from PlayerPrefs and that CuriosityShopItems reads to
 * remove sold stock. Every branch that closes the menu clears its texture, hides the text and
 * restores CharacterMotor.canControl, undoing what OnMouseDown set.
 */
using UnityEngine;

[System.Serializable]
public class CuriosityShop : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start; its GUITexture shows backgroundTexture while the shop is open, and
	/// its curiosityShopText child's active state serves as the open flag everywhere.
	/// </summary>
	GameObject selectionMenu;
	GameObject player;
	public Texture2D backgroundTexture;
	/// <summary>
	/// Static so CuriosityShopItems can read ownership without holding a reference to this shop.
	/// </summary>
	[System.NonSerialized]
	public static bool hasCPendant;
	[System.NonSerialized]
	public static bool hasCBug;
	[System.NonSerialized]
	public static bool hasCWallet;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	
	// Load purchases
	void  Start (){
		// Reset first because static values outlive this component; any stored value other than
		// the exact string "true", including a missing key, leaves the flag false.
		hasCBug = hasCPendant = hasCWallet = false;
		if (PlayerPrefs.GetString("boughtCBug", "false") == "true"){
			hasCBug = true;
		}
		if (PlayerPrefs.GetString("boughtCPendant", "false") == "true"){
			hasCPendant = true;
		}
		if (PlayerPrefs.GetString("boughtCWallet", "false") == "true"){
			hasCWallet = true;
		}

		selectionMenu = GameObject.Find("curiosityShopMenu");
		// The player must already be spawned under this clone name when Start runs, since
		// OnMouseDown measures its distance to this object.
		player = GameObject.Find("First Person Controller(Clone)");
	}
	
	// Update is called once per frame
	void  Update (){
		// Option Selection
		if(selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf) {
			// Pressing 1 after the bug is owned matches neither branch and leaves the menu open.
			if (PlayerStates.gold >= 10 && hasCBug == false && Input.GetKeyDown("1")){
				PlayerStates.bugs += 1;
				PlayerStates.gold -= 10;
				audio.PlayOneShot(acceptSound);
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! THE ELUSIVE GOLD BUG! VERY RARE- ENJOY IT!\"\n";
				// The count is taken after the increment: holding 9 bugs, a purchase makes 10 and
				// shows the temple message instead.
				if (PlayerStates.bugs < 10) {
					ActionBox.dialogue = "> YOU FOUND A [GOLD BUG]! IT HAS BEEN SENT TO YOUR HOUSE. YOU NOW HAVE " + PlayerStates.bugs + " [GOLD BUG] OF 10 COLLECTED!\n";
				} else {
					ActionBox.dialogue = "> YOU NOW HAVE ALL 10 [GOLD BUG]! NOW THAT ALL [GOLD BUG] HAVE A NEW HOME, THEY HAVE BUILT A GOLDEN [BUG] TEMPLE IN YOUR HONOR! CHECK YOUR BASEMENT TO SEE WHAT MYSTERIES LIE WITHIN...\n";
				}
				hasCBug = true;
				PlayerPrefs.SetString("boughtCBug", "true");
				PlayerPrefs.SetInt("Bugs", PlayerStates.bugs);
				PlayerPrefs.SetInt("Gold", PlayerStates.gold);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
			else if (PlayerStates.gold < 10 && hasCBug == false && Input.GetKeyDown("1")){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU'RE A BIT SHORT ON GOLD! COME BACK LATER, WILL YA!\"\n";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		if(selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf) {
			// This item costs bones rather than gold, and only the wallet and bone counts are
			// saved here.
			if (PlayerStates.bones >= 5 && hasCWallet == false && Input.GetKeyDown("2")){
				PlayerStates.wallet += 1;
				PlayerStates.bones -= 5;
				hasCWallet = true;
				PlayerPrefs.SetString("boughtCWallet", "true");
				audio.PlayOneShot(acceptSound);
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! A NEW WALLET WILL ALLOW YOU TO CARRY ANOTHER 100 [GOLD]! THESE ARE VERY RARE- ENJOY IT!\"\n";
				ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
				PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
				PlayerPrefs.SetInt("Bones", PlayerStates.bones);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
			else if (PlayerStates.bones < 5 && hasCWallet == false && Input.GetKeyDown("2")){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU NEED MORE BONES! COME BACK LATER, WILL YA!\"\n";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		if(selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf) {
			if (PlayerStates.gold >= 150 && hasCPendant == false && Input.GetKeyDown("3")){
				PlayerStates.gold -= 150;
				PlayerStates.relics += 1;
				audio.PlayOneShot(acceptSound);
				// Relics are counted after the increment: 4 before buying gives 5, so the
				// completion message shows.
				if (PlayerStates.relics <= 4){
				ActionBox.dialogue = "> YOU HAVE " + PlayerStates.relics + " [GODDESS RELICS] OUT OF 5! KEEP GOING!";
				}
				else{
				ActionBox.dialogue = "> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.";
				}
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"AH! I FOUND THIS ONE ON A DEAD PRIEST. WHAT? DON'T BE RIDICULOUS. IT'S NOT CURSED OR ANYTHING...\"";
				hasCPendant = true;
				PlayerPrefs.SetInt("Relics", PlayerStates.relics);
				PlayerPrefs.SetString("boughtCPendant", "true");
				PlayerPrefs.SetInt("Gold", PlayerStates.gold);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
			else if (PlayerStates.gold < 150 && hasCPendant == false && Input.GetKeyDown("3")){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"YOU'RE A BIT SHORT ON GOLD! COME BACK LATER, WILL YA!\"\n";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
		if(selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf) {
			// Key 4 closes the menu whatever the player owns.
			if (Input.GetKeyDown("4")){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"COME AGAIN SOME OTHER TIME!\"\n";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}

		}
	}

	void  OnMouseDown (){
		// Distance from the shopkeeper to the player; clicks farther than 6 units away are
		// ignored.
		float interactDist = Vector3.Distance(this.gameObject.transform.position, player.transform.position);
		if (interactDist <= 6)
		{
			// Show Image
			if (selectionMenu.transform.Find("curiosityShopText").gameObject.activeSelf != true){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"WELCOME TO MY SHOP! TAKE A LOOK AROUND!\"\n";
				audio.Play();
				selectionMenu.guiTexture.texture = backgroundTexture;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(true);
				CharacterMotor.canControl = false;
			}
			// Out of Stock
			if (hasCBug == true && hasCWallet == true && hasCPendant == true){
				TextBox.dialogue = "> (CURIOSITY SHOP GUY) SAYS: \"I HAVE NOTHING LEFT TO SELL! ACK!\"\n";
				audio.Play();
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find("curiosityShopText").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
			}
		}
	}
}
