/*
 * Drives the conversion of a skeletal pilgrime with the helmet. Every frame its tag follows
 * whether the player holds the helmet, so the crosshair shows it as interactive rather than as a
 * character. Clicking within 6 units while holding the helmet and not a cyborg flags the linked
 * PilgrimeSwitcher and uses up the helmet. It also decrements pilgrimesToConvert, saves both
 * values and shows a dialogue line.
 */
using UnityEngine;

public class SkeletalPilgrimeTransform : MonoBehaviour {
public GameObject cyborgImplant;
public GameObject pilgrimeSwitcher;
public GameObject porpHelmet;
static public GameObject player;
GameObject manager;	
public AudioClip machineSound;

	void Start()
	{
	manager = GameObject.Find("Manager(Clone)");
	player = GameObject.Find("First Person Controller(Clone)");	
	}
	
	void Update()
	{
	// The helmet and cyborg states are kept as the strings "True" and "False", matching what is
	// written to PlayerPrefs.
	if(PlayerStates.hasPorpHelmet == "True")
		{
			tag = "Interactive";
		}
	else
		{
			tag = "Character";
		}
	}
	
	void OnMouseDown()
	{
		//calculate distance between two positions
		float distance = Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position);
		
		//you can only interact withing a certain distance
		if(distance <= 6)
		{
			if(PlayerStates.hasPorpHelmet == "True" && PlayerStates.isCyborg == "False")
			{
				// With 2 or more conversions left, the helmet object is re-enabled for another
				// run; for example, 3 left becomes 2.
				if(PlayerStates.pilgrimesToConvert >= 2)
				{
				manager.audio.PlayOneShot(machineSound);
				PilgrimeSwitcher pilgrimeSwitcherScript = (PilgrimeSwitcher) pilgrimeSwitcher.GetComponent(typeof (PilgrimeSwitcher));
				pilgrimeSwitcherScript.pilgrimeTurnedCyborgState = true;
				PlayerStates.hasPorpHelmet = "False";
				PlayerStates.pilgrimesToConvert = PlayerStates.pilgrimesToConvert - 1;
				TextBox.dialogue = "> (P.O.R.P.) SAYS: \"YES- ASSIMILATION OF THE FORM IS ALL I DESIRE. RETURN FOR ANOTHER HELMET, AND REMOVE THESE DISGUSTING INSECTS FROM MY HALLS.\"";
				porpHelmet.SetActive(true);
				PlayerPrefs.SetString("HasPorpHelmet", "False");
				PlayerPrefs.SetInt("PilgrimesToConvert", PlayerStates.pilgrimesToConvert);
				}
				else
				{
				// Below 2 remaining (for example, 1 becomes 0), the cyborg implant is enabled and
				// its availability saved instead of a new helmet.
				PilgrimeSwitcher pilgrimeSwitcherScript = (PilgrimeSwitcher) pilgrimeSwitcher.GetComponent(typeof (PilgrimeSwitcher));
				pilgrimeSwitcherScript.pilgrimeTurnedCyborgState = true;
				manager.audio.PlayOneShot(machineSound);
				PlayerStates.hasPorpHelmet = "False";
				PlayerStates.pilgrimesToConvert = PlayerStates.pilgrimesToConvert - 1;
				TextBox.dialogue = "> (P.O.R.P.) SAYS: \"MY PERFECTION HAS ENVELOPED THIS WASTELAND. THIS IS ONLY THE FIRST STEP TOWARDS A UNIVERSE UNBOUND. COME, SEE ME IN MY CHAMBER FOR YOUR REWARD. YOU MAY CARRY MY FORM WITHIN YOU NOW, AND DEVOUR ALL IN OUR GLORY.\"";
				cyborgImplant.SetActive(true);
				PlayerPrefs.SetString("cyborgImplantAvailable", "True");
				PlayerPrefs.SetString("HasPorpHelmet", "False");
				PlayerPrefs.SetInt("PilgrimesToConvert", PlayerStates.pilgrimesToConvert);
				}

			}
		}
	}
}
