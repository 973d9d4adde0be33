/*
 * Lets the player take a one-time wallet by clicking within 6 units: it plays useClip on the
 * manager, adds one wallet, saves the count and a got-flag, shows two messages and destroys the
 * wallet object.
 */
using UnityEngine;

public class PersonalSpotWallet : MonoBehaviour
{
[System.NonSerialized]
public static GameObject player;
public GameObject wallet;
public AudioClip useClip;
private GameObject manager;

public void Start ()
{
manager = GameObject.Find("Manager(Clone)");
player = GameObject.Find("First Person Controller(Clone)");
}

public void Update()
{
// Checked every frame, so once the flag is saved the wallet is removed on any later visit.
if(PlayerPrefs.GetString ("GotPSpotWallet", "False") == "True")
Destroy (wallet);
}

public void OnMouseDown()
{
float playerDistance = Vector3.Distance(player.transform.position, gameObject.transform.position);
if (playerDistance <= 6)
{
manager.audio.PlayOneShot(useClip);
PlayerStates.wallet = PlayerStates.wallet + 1;
PlayerPrefs.SetInt("Wallets", PlayerStates.wallet);
PlayerPrefs.SetString("GotPSpotWallet", "True");
TextBox.dialogue = "> (YOU) SAYS: \"WOW! A WALLET! WHAT A PLEASANT SURPRISE!\"";
ActionBox.dialogue = "> YOU GOT ANOTHER WALLET! YOU CAN NOW CARRY UP TO " + PlayerStates.maxGold + " [GOLD]! BETTER GET COLLECTING!";
Destroy (wallet);
}
}
}
