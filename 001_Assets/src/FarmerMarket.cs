/*
 * Runs a sell-only trade menu. Clicking this object from within 6 units opens a shared menu
 * object. While that menu's text child is active, Update maps keys 1 to 4 to trading five of one
 * PlayerStates item for gold, and key 5 to leaving. The text child's active state is the only flag
 * marking the menu open: OnMouseDown sets it, and every Update branch clears it, removes the
 * background texture and re-enables player control. Start must run first, since both methods use
 * the objects it looks up by name.
 */
using UnityEngine;

[System.Serializable]
public class FarmerMarket : MonoBehaviour
{
	/// <summary>
	/// Shared menu object found by name in Start; its guiTexture shows the background, and its
	/// child named farmerMarketText marks whether the menu is open.
	/// </summary>
	GameObject selectionMenu;
	/// <summary>
	/// Player object found by name in Start, used only for the click distance check.
	/// </summary>
	GameObject player;
	public Texture2D backgroundTexture;
	/// <summary>
	/// Played after a completed sale; cancelSound plays on refusals and on exit.
	/// </summary>
	public AudioClip acceptSound;
	public AudioClip cancelSound;

	public virtual void Start()
	{
		selectionMenu = GameObject.Find("farmerMarketMenu");
		player = GameObject.Find("First Person Controller(Clone)");
	}

	public virtual void Update()
	{
		// Sales need at least five units. With 7 seeds, pressing 1 leaves 2 seeds and adds 10
		// gold; with 4 seeds the else branch refuses and nothing changes. Each branch deactivates
		// the text child, so later checks in the same frame see the menu closed and one key press
		// completes at most one action.
		if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.seeds >= 5 && Input.GetKeyDown("1")) // SELL SEEDS
		{
			PlayerStates.seeds -= 5;
			PlayerStates.gold += 10;
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"HERE YA GO- 10 [GOLD] FOR THESE PATHETIC SEEDS. THANKS A TON, HUN!\"\n";
			ActionBox.dialogue = "> GOT 10 [GOLD]";
			// Both changed counts are written to PlayerPrefs so the new totals are saved across
			// sessions.
			PlayerPrefs.SetInt("Seeds", PlayerStates.seeds);
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			// Clearing the texture and deactivating the text hides the menu and makes Update
			// ignore further keys; restoring canControl gives movement back to the player.
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.seeds < 5 && Input.GetKeyDown("1")) // SELL SEEDS
		{
			// Refusal changes no counts or PlayerPrefs, only the dialogue and sound, but the menu
			// still closes.
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"YOU DON'T EVEN HAVE 5 [SEEDS]! WHAT SORT OF FARMER ARE YA, HUH? HUH?\"\n";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.meats >= 5 && Input.GetKeyDown("2")) // SELL MEATS
		{
			PlayerStates.meats -= 5;
			PlayerStates.gold += 15;
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! I'LL MAKE A KILLING PAWNING THIS OFF ON THOSE SHADY MARTDONALD'S GUYS. IDIOT!\"\n";
			ActionBox.dialogue = "> GOT 15 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Meats", PlayerStates.meats);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.meats < 5 && Input.GetKeyDown("2")) // SELL MEATS
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"YOU'RE A REAL NERD! AWFUL! DON'T EVEN HAVE 5 [MEAT FLAKES]! WELL IF YOU EVER SHAPE UP YOU OWE ME. SCRAM!\"\n";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.crumbs >= 5 && Input.GetKeyDown("3")) // SELL CRUMBS
		{
			PlayerStates.crumbs -= 5;
			PlayerStates.gold += 20;
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! I'LL POISON THESE AND SOON ALL MY ENEMIES WILL BE DEAD. SEE YA!\"\n";
			ActionBox.dialogue = "> GOT 20 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.crumbs < 5 && Input.GetKeyDown("3")) // SELL CRUMBS
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"UGH! WHY WOULD YOU TRY TO SELL ME SOMETHING YOU DON'T HAVE? I'LL HAVE TO PUT YOU ON 'THE LIST'... WATCH OUT, JERK!\"\n";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.bones >= 5 && Input.GetKeyDown("4")) // SELL BONES
		{
			PlayerStates.bones -= 5;
			PlayerStates.gold += 50;
			audio.PlayOneShot(acceptSound);
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"THANKS A TON, HUN! THESE WILL BE GREAT FOR HEXES! NEVER HURTS TO HAVE EXTRAS!\"\n";
			ActionBox.dialogue = "> GOT 50 [GOLD]";
			PlayerPrefs.SetInt("Gold", PlayerStates.gold);
			PlayerPrefs.SetInt("Bones", PlayerStates.bones);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		else if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && PlayerStates.bones < 5 && Input.GetKeyDown("4")) // SELL BONES
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"GET OUT! GET OUT! YOU WILL END UP AS MERE BONES YOURSELF IF YOU KEEP THIS UP! YOU DON'T EVEN HAVE 5 [BONES]! GET OUT!\"\n";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
		// Exit needs no item count and closes the menu like the other branches.
		if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf == true && Input.GetKeyDown("5")) // EXIT
		{
			TextBox.dialogue = "> (FARMER SUZY) SAYS: \"IT WAS A PLEASURE DOING BUSINESS! I HOPE YOU DIE! BRING ME ALL YOUR VALUABLE BELONGINGS, HUN! BYE!\"\n";
			audio.PlayOneShot(cancelSound);
			selectionMenu.guiTexture.texture = null;
			selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}

	public virtual void OnMouseDown()
{
		var dist = Vector3.Distance (this.gameObject.transform.position, player.transform.position);
		// Clicks farther than 6 units from the player are ignored.
		if (dist <= 6)
		{
			// Opening only while the text is inactive keeps a second click from replaying the
			// greeting and sound while the menu is open.
			if(selectionMenu.transform.Find("farmerMarketText").gameObject.activeSelf != true)
			{		
				TextBox.dialogue = "> (FARMER SUZY) SAYS: \"I'LL BUY ANY EXTRA FARMING MATERIALS YA GOT, HUN!\"\n";
				selectionMenu.guiTexture.texture = backgroundTexture;
				selectionMenu.transform.Find("farmerMarketText").gameObject.SetActive(true);
				// Movement stays disabled until one of the Update branches restores it.
				CharacterMotor.canControl = false;
				audio.Play();
			}
		}
	}
}
