using UnityEngine;

//Used for object respawning.

public class SpawnPoint : MonoBehaviour {

public GameObject itemSpawn;

public int daysToSpawn;

int dayUsed;

string saveday ="";
string saveused ="";

	void Start()
	{
	//This label is saved to PlayerPrefs, and deleted after item respawns.
	saveday = SaveName.Key(gameObject, "dayUsed");
	// Both keys are tied to level and position, so each spawn point tracks its own state.
	saveused = SaveName.Key(gameObject, "itemUsed");
	
		//Keeps the stump deactivated until it is used.
		if(PlayerPrefs.GetString(saveused) != "Used")
		{
		// The stump stays hidden until its item has been taken.
		gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		//On enable of the stump, it will calculate the day it was used at.
		dayUsed = Schedule.day;
		//Our string label is saved and mapped to the day that this item will respawn at.
		PlayerPrefs.SetInt(saveday, dayUsed);
		//Calling this function turns stump into the "Used" state. This keeps our stump deactivated when situated back into the
		//current level.
		PlayerPrefs.SetString(saveused, "Used");
	}
	
	void Update()
	{
		//Checks if the amount of days save to a stump's label is smaller than current day minus time to respawn. If it is, respawn
		//object, and only object, deactivate spawner since object is now active. Delete label afterwards.
		
		if(PlayerPrefs.GetInt(saveday) < Schedule.day - daysToSpawn)
		{
			itemSpawn.SetActive(true);
			gameObject.SetActive(false);
			// Clearing both keys lets the next enable record a fresh day.
			PlayerPrefs.DeleteKey(saveday);
			PlayerPrefs.DeleteKey(saveused);
		}
	}
}
