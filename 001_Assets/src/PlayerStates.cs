using UnityEngine;

//HOLDS WHAT THE PLAYER CARRIES AND THE STATE OF THE WORLD, READ BY THE OTHER SCRIPTS.
//ATTACH TO THE FIRST PERSON CONTROLLER PREFAB.
public class PlayerStates : MonoBehaviour {

static public int gold;
static public int seeds;
static public int meats;
static public int crumbs;
static public int bones;
static public int hunger = 100;
static public int piss;
static public int wallet = 1;
static public int pissUpgrades = 1;
static public int bugs;
static public int mdPoints;
static public int relics;
static public int tearOfGodCount;
static public int glitchCount;
static public int pilgrimesToConvert = 3;
static public string worldEnded = "False";
static public string worldGlitched = "False";
static public string worldDebugged = "False";
static public string hasTape = "False";
static public string hasLeyakKey = "False";
static public string tapeSigned = "False";
static public string hasPorpHelmet = "False";
static public string isCyborg = "False";

//each wallet holds 100 [GOLD], each piss upgrade 100 [PISS]
static public int maxGold { get { return 100 * wallet; } }
static public float maxPiss { get { return 100 * pissUpgrades; } }

public GameObject playerFull;
public GameObject playerHungry;
public GameObject playerEmpty;
public GameObject playerFullCyborg;
public GameObject playerHungryCyborg;
public GameObject playerEmptyCyborg;

	void Start()
	{
		SetBody();
	}

	void OnLevelWasLoaded()
	{
		SetBody();
	}

	void Update()
	{
		//you can't carry more than your wallets and bladder hold
		if(gold > maxGold) gold = maxGold;
		if(piss > maxPiss) piss = (int)maxPiss;
	}

	//shows the body for how hungry the player is
	void SetBody()
	{
		playerFull.SetActive(false);
		playerHungry.SetActive(false);
		playerEmpty.SetActive(false);
		playerFullCyborg.SetActive(false);
		playerHungryCyborg.SetActive(false);
		playerEmptyCyborg.SetActive(false);

		GameObject[] bodies = isCyborg == "True" ? new GameObject[] {playerFullCyborg, playerHungryCyborg, playerEmptyCyborg} : new GameObject[] {playerFull, playerHungry, playerEmpty};
		if(hunger > 50) bodies[0].SetActive(true);
		else if(hunger > 25) bodies[1].SetActive(true);
		else bodies[2].SetActive(true);
	}
}
