/*
 * Saves the player's level, position and rotation every frame while a player clone exists. On the
 * Menu scene, a Continue button reloads that level, spawns the player, crosshair and manager
 * prefabs at the saved pose, and restores PlayerStates and Schedule.day from PlayerPrefs. The
 * saved pose is read only once, in Start.
 */
using UnityEngine;

[System.Serializable]
public class Continue : MonoBehaviour
{
	/// <summary>
	/// Prefabs that the Continue button spawns.
	/// </summary>
	public GameObject player;
	public GameObject crosshair;
	public GameObject manager;
	
	public GUISkin guiSkin;
	
	public GameObject cameraObj;
	
	private string lastLevel = "";
	
	private Vector3 lastPosition;
	private Quaternion lastRotation;
	
	public void Start ()
	{
		lastLevel = PlayerPrefs.GetString("LastLevel", lastLevel);
		lastPosition = PlayerPrefsX.GetVector3("LastPosition", lastPosition);
		lastRotation = PlayerPrefsX.GetQuaternion("LastRotation", lastRotation);
	}
	
	public void Update ()
	{
		if(GameObject.Find("First Person Controller(Clone)"))
		{
			// This local shadows the player prefab field; it is the live clone whose pose gets
			// saved.
			GameObject player = GameObject.Find("First Person Controller(Clone)");
			// Written every frame, so the save always holds the latest pose.
			PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
			PlayerPrefsX.SetVector3("LastPosition", player.transform.position);
			PlayerPrefsX.SetQuaternion("LastRotation", player.transform.rotation);
		}	
	}
	
	public void OnGUI ()
	{
		GUI.skin = guiSkin;
		
		if(Application.loadedLevelName == "Menu"){
			// A GamePlayed value of 1 gives a working button. A value of 0 or a missing key draws
			// a button that does nothing, and any other value draws no button.
			if (PlayerPrefs.GetInt("GamePlayed") == 1)
			{
				if(GUI.Button(new Rect(20, 140, 120, 60), "Continue")){
					// The menu camera is destroyed before the level load and the spawns.
					Destroy(cameraObj);
					Application.LoadLevel(lastLevel);
					// The player spawns at the pose read in Start, not the one Update keeps
					// writing.
					Instantiate(player, lastPosition, lastRotation);
					Instantiate(crosshair, crosshair.transform.position, crosshair.transform.rotation);
					Instantiate(manager, manager.transform.position, manager.transform.rotation);
					
					// Each value falls back to its current static value when the key is missing,
					// so absent keys leave that state unchanged.
					PlayerStates.hunger = PlayerPrefs.GetInt("savedHunger", PlayerStates.hunger);
					PlayerStates.piss = PlayerPrefs.GetInt("savedPiss", PlayerStates.piss);
					PlayerStates.wallet = PlayerPrefs.GetInt("Wallets", PlayerStates.wallet);
					PlayerStates.bugs = PlayerPrefs.GetInt("Bugs", PlayerStates.bugs);
					PlayerStates.mdPoints = PlayerPrefs.GetInt("mdPoints", PlayerStates.mdPoints);
					PlayerStates.crumbs = PlayerPrefs.GetInt("Crumbs", PlayerStates.crumbs);
					PlayerStates.seeds = PlayerPrefs.GetInt("Seeds", PlayerStates.seeds);
					PlayerStates.meats = PlayerPrefs.GetInt("Meats", PlayerStates.meats);
					PlayerStates.bones = PlayerPrefs.GetInt("Bones", PlayerStates.bones);
					PlayerStates.gold = PlayerPrefs.GetInt("Gold", PlayerStates.gold);
					PlayerStates.tearOfGodCount = PlayerPrefs.GetInt("TearOfGodCount", PlayerStates.tearOfGodCount);
					PlayerStates.worldEnded = PlayerPrefs.GetString("WorldEnded", PlayerStates.worldEnded);
					PlayerStates.glitchCount = PlayerPrefs.GetInt("GlitchCount", PlayerStates.glitchCount);
					PlayerStates.worldGlitched = PlayerPrefs.GetString("WorldGlitched", PlayerStates.worldGlitched);
					PlayerStates.worldDebugged = PlayerPrefs.GetString("WorldDebugged", PlayerStates.worldDebugged);
					PlayerStates.hasTape = PlayerPrefs.GetString("HasTape", PlayerStates.hasTape);
					PlayerStates.hasLeyakKey = PlayerPrefs.GetString("HasLeyakKey", PlayerStates.hasLeyakKey);
					PlayerStates.tapeSigned = PlayerPrefs.GetString("TapeSigned", PlayerStates.tapeSigned);
					PlayerStates.relics = PlayerPrefs.GetInt("Relics", PlayerStates.relics);
					PlayerStates.hasPorpHelmet = PlayerPrefs.GetString("HasPorpHelmet", PlayerStates.hasPorpHelmet);
					PlayerStates.isCyborg = PlayerPrefs.GetString("IsCyborg", PlayerStates.isCyborg);
					PlayerStates.pilgrimesToConvert = PlayerPrefs.GetInt("PilgrimesToConvert", PlayerStates.pilgrimesToConvert);
					PlayerStates.pissUpgrades = PlayerPrefs.GetInt("PissUpgrades", PlayerStates.pissUpgrades);
					Schedule.day = PlayerPrefs.GetInt("savedDay", Schedule.day);
				}
			} else {
				if (PlayerPrefs.GetInt("GamePlayed", 0) == 0)
				{
					if(GUI.Button(new Rect(20, 140, 120, 60), "Continue")){}
				}
			}
		}
	}
}
