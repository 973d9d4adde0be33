/*
 * Hidden unless the implant is saved as available. When clicked within 6 units, it makes the
 * player a cyborg, swaps the face material for the screen, saves the cyborg flag and clears
 * availability so it stays hidden on later loads, then hides itself.
 */
using UnityEngine;

[System.Serializable]
public class CryptBorgHead : MonoBehaviour
{
	public static GameObject player;
	
	public GameObject porpFace;
	public Material screenMaterial;
	
	public AudioClip machineSound;
	
	private GameObject manager;
	
	public void Start ()
	{
		player = GameObject.Find("First Person Controller(Clone)");
		manager = GameObject.Find("Manager(Clone)");
		
		if(PlayerPrefs.GetString("cyborgImplantAvailable", "False") == "False") gameObject.SetActive(false);
	}
	
	public void OnMouseDown ()
	{
		float distanceToPlayer = Vector3.Distance (gameObject.transform.position, player.gameObject.transform.position);
		
		if(distanceToPlayer <= 6)
		{
			manager.audio.PlayOneShot(machineSound);
			// IsCyborg is also saved below, under the key that Continue restores.
			PlayerStates.isCyborg = "True";
			porpFace.renderer.material = screenMaterial;
			PlayerPrefs.SetString("IsCyborg", "True");
			PlayerPrefs.SetString("cyborgImplantAvailable", "False");
			PlayerPrefs.SetString("porpGone", "True");
			TextBox.dialogue = "> (P.O.R.P.) SAYS: \"THIS BODY, FREE OF FLAWS- A FORCE AGAINST ORGANIC DECAY- WILL MAKE US ONE. YOU MUST GO NOW ON YOUR JOURNEY. I HAVE MORE IMPORTANT PLACES TO CONVERT NOW.\"";
			ActionBox.dialogue = "> YOU'RE A CYBORG NOW! YOU HAVE INCREASED PHYSICAL ABILITY, CAN HACK, AND PISS OIL! THE EXCITEMENT WILL NEVER END...";
			gameObject.SetActive(false);
		}
	}
}
