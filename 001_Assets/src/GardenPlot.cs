/*
 * Lets the player plant one item in a garden plot. Clicking a plot within 6 units stores it in the
 * shared static selectedPlot, opens the selection menu and freezes movement. Keys 1 to 4 then
 * spend a seed, meat, crumb or bone to switch on the matching root object and hide the plot, and
 * key 5 closes the menu. Every plot polls the same input each frame, but only the one whose
 * GameObject is selectedPlot spends an item. A filled plot is saved in PlayerPrefs under a
 * per-object key and deactivated again in Start.
 */
using UnityEngine;

public class GardenPlot : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs key for this plot's filled flag; it stays empty until Start builds it with
	/// SaveName.Key.
	/// </summary>
	string saveplot = "";
    GameObject selectionMenu;
	/// <summary>
	/// Static, so one selection is shared by every plot: OnMouseDown sets it and each key handler
	/// compares against it.
	/// </summary>
	static GameObject selectedPlot;
	GameObject player;
	
	/// <summary>
	/// Root objects switched on when the plot is planted: apple for seeds, meat for meats, bread
	/// for crumbs and corpse for bones.
	/// </summary>
	public GameObject appleRoot;
	public GameObject corpseRoot;
	public GameObject meatRoot;
	public GameObject breadRoot;
	
	public Texture2D backgroundTexture;
	public AudioClip audioClip; 
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	
	public void OnEnable()
	{
		PlayerPrefs.DeleteKey(saveplot);
	}
	
	// Use this for initialization.
	public void Start ()
	{
		saveplot = SaveName.Key (gameObject, "Filled");
  		selectionMenu = GameObject.Find( "plantSelectionMenu" );
		
		// A plot already saved as filled deactivates itself, so it cannot be planted a second
		// time.
		if (PlayerPrefs.GetString (saveplot) == "Filled")
		{
			gameObject.SetActive(false);	
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		 // Looked up every frame because OnMouseDown measures its distance against this object and
		 // Start never sets it.
		 player = GameObject.Find ("First Person Controller(Clone)");
		
		// The menu counts as open while its Text child is active. Each item branch needs the menu
		// open, a count above zero and the key pressed this frame.
		if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.seeds > 0 && Input.GetKeyDown("1"))
		{
			if (selectedPlot == this.gameObject)
			{
				// selectedPlot equals this object here, so selectedPlotScript is this same
				// component.
				GardenPlot selectedPlotScript = (GardenPlot)selectedPlot.GetComponent(typeof(GardenPlot)); 
				audio.PlayOneShot(acceptSound);
				PlayerStates.seeds--;
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				// Both the filled flag and the new count are written, so a reload keeps the plot
				// filled and the item spent. Example: with 3 seeds, pressing 1 leaves 2 saved
				// under Seeds.
				PlayerPrefs.SetString (saveplot, "Filled");
				selectedPlotScript.appleRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt ("Seeds", PlayerStates.seeds);	
			}
		}
		else if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.seeds == 0 && Input.GetKeyDown("1"))
		{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [SEEDS]";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
		}
			
		if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.meats > 0 && Input.GetKeyDown("2"))
		{
			if (selectedPlot == this.gameObject)
			{
				GardenPlot selectedPlotScript = (GardenPlot)selectedPlot.GetComponent(typeof(GardenPlot)); 
				audio.PlayOneShot(acceptSound);
				PlayerStates.meats--;
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString (saveplot, "Filled");
				selectedPlotScript.meatRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt ("Meats", PlayerStates.meats);
			}
		}
		else if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.meats == 0 && Input.GetKeyDown("2"))
		{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [MEATS]";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
		}
		
		if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.crumbs > 0 && Input.GetKeyDown("3"))
		{
			if (selectedPlot == this.gameObject)
			{
				GardenPlot selectedPlotScript = (GardenPlot)selectedPlot.GetComponent(typeof(GardenPlot)); 
				audio.PlayOneShot(acceptSound);
				PlayerStates.crumbs--;
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString (saveplot, "Filled");
				selectedPlotScript.breadRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt ("Crumbs", PlayerStates.crumbs);
			}
		}
		else if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.crumbs == 0 && Input.GetKeyDown("3"))
		{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [CRUMBS]";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
		}
		
		if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.bones > 0 && Input.GetKeyDown("4"))
		{
			if (selectedPlot == this.gameObject)
			{
				GardenPlot selectedPlotScript = (GardenPlot)selectedPlot.GetComponent(typeof(GardenPlot)); 
				audio.PlayOneShot(acceptSound);
				PlayerStates.bones--;
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
				PlayerPrefs.SetString (saveplot, "Filled");
				selectedPlotScript.corpseRoot.SetActive(true);
				selectedPlot.gameObject.SetActive(false);
				PlayerPrefs.SetInt ("Bones", PlayerStates.bones);
			}
		}
		else if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && PlayerStates.bones == 0 && Input.GetKeyDown("4"))
		{
				TextBox.dialogue = "> YOU DON'T HAVE ANY [BONES]";
				audio.PlayOneShot(cancelSound);
				selectionMenu.guiTexture.texture = null;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
				CharacterMotor.canControl = true;
		}

		// Key 5 closes the menu without spending anything, whatever the counts are.
		if (selectionMenu.transform.Find ("Text").gameObject.activeSelf && Input.GetKeyDown("5"))
		{
			selectionMenu.guiTexture.texture = null;
			audio.PlayOneShot(cancelSound);
			selectionMenu.transform.Find ("Text").gameObject.SetActive(false);
			CharacterMotor.canControl = true;
		}
	}
	
	/// <summary>
	/// Opens the menu only when the player is within 6 units. The menu stays open and movement
	/// stays locked until a key handler in Update closes it.
	/// </summary>
	public void OnMouseDown()
	{
		var playerDistance = Vector3.Distance(this.gameObject.transform.position, player.transform.position); 
			if (playerDistance <= 6)
			{
				selectedPlot = this.gameObject;
				selectionMenu.guiTexture.texture = backgroundTexture;
				selectionMenu.transform.Find ("Text").gameObject.SetActive(true);
				CharacterMotor.canControl = false;
	    		audio.PlayOneShot (audioClip);
			}
	}
	
}
