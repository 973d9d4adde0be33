/*
 * Plays a timed intro: a coroutine Start shows nine dialogue lines and enables three illustration
 * objects along the way. It then calls StartGame after 3+5+7+8+6+8+7+4+5 = 53 seconds. Pressing Z
 * at any point calls StartGame at once. StartGame removes the intro camera, wipes every saved
 * PlayerPrefs value, loads the House scene and instantiates the player, crosshair and manager
 * prefabs. Finally it records "GamePlayed" as 1.
 */
using System.Collections;

[System.Serializable]
public class Intro
 : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject player, crosshair, manager, cameraObj, dendygarObj, chaosgodObj, goddessrelicObj;
	int textNumber = 1;
	float waitTime;
	
	System.Collections.IEnumerator  Start () {
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WELCOME... TO MY REALM!\"";
		// Each wait is the time the line above it stays on screen before the next line replaces
		// it.
		yield return new UnityEngine.WaitForSeconds (3);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I HAVE CALLED YOU HERE ON IMPORTANT BUSINESS... THE FATE OF THIS WORLD!\"";
		yield return new UnityEngine.WaitForSeconds (5);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THE LEGIONS OF [DENDYGAR] HAVE MANAGED TO DISPLACE THE 5 [GODDESS RELICS] AND RENDER ME POWERLESS BEFORE HIM... IT'S GETTING ME DOWN!\"";
		// The illustration objects are enabled as their lines begin and are not hidden again here.
		dendygarObj.SetActive(true);
		yield return new UnityEngine.WaitForSeconds (7);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"[DENDYGAR] IS NOW MAKING FINAL PREPARATIONS FOR TOTAL DESTRUCTION OF THE 'CRYPT PLAINS' FROM HIS BASE OF OPERATIONS, DEEP IN THE TUNNELS OF THE 'BLACK CRYPT'... IT MUST END HERE!\"";
		yield return new UnityEngine.WaitForSeconds (8);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"AND EVEN WORSE, DARK WHISPERS FROM THE VOID DISCUSS THE RETURN OF THE [CHAOS GOD]... IT WOULD BE UTTER CHAOS IF IT WAS REVIVED!\"";
		chaosgodObj.SetActive(true);
		yield return new UnityEngine.WaitForSeconds (6);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THESE EVIL JERKS, WITH THEIR DISDAIN OF ORDER, AND LUST FOR CRIME, WILL RUIN MY COOL WORLD IF THEY AREN'T STOPPED!... I SPENT A LONG TIME MAKING THIS PLACE, YOU KNOW!\"";
		yield return new UnityEngine.WaitForSeconds (8);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"TO REGAIN MY POWERS, AND CRUSH THESE OBNOXIOUS PESTS, I WILL FIRST NEED TO GET BACK THE 5 [GODDESS RELICS] WHICH I HAVE NOW LOST... IT'S VERY IMPORTANT!\"";
		goddessrelicObj.SetActive(true);
		yield return new UnityEngine.WaitForSeconds (7);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHEN YOU HAVE RECOVERED THEM, COME FIND ME... IN THE DEPTHS OF THE CRYPTS!\"";
		yield return new UnityEngine.WaitForSeconds (4);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU HAVE 50 DAYS BEFORE DENDYGAR RUINS EVERYTHING- I'LL BE WAITING FOR YOU... NOW, WAKE UP!\"";
		yield return new UnityEngine.WaitForSeconds (5);
		StartGame();
	}
	
	void Update () {
		if (UnityEngine.Input.GetKeyDown("z"))
			StartGame();
	}
	
	void StartGame() {
		UnityEngine.Object.Destroy(cameraObj);
		// DeleteAll runs before "GamePlayed" is written, so a new game starts with no saved gold,
		// flags or bowl progress and only that key set.
		UnityEngine.PlayerPrefs.DeleteAll();
		UnityEngine.Application.LoadLevel("House");
		// Instantiate gives each copy a "(Clone)" suffix, which produces the names "First Person
		// Controller(Clone)" and "Manager(Clone)" that other scripts look up with GameObject.Find.
		UnityEngine.Object.Instantiate(player, player.transform.position, player.transform.rotation);
		UnityEngine.Object.Instantiate(crosshair, crosshair.transform.position, crosshair.transform.rotation);
		UnityEngine.Object.Instantiate(manager, manager.transform.position, manager.transform.rotation);
		UnityEngine.PlayerPrefs.SetInt("GamePlayed", 1);
	}
}
