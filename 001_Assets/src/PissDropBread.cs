/*
 * Clicking this bread within 6 units of the player, who is found by name in Start, plays useClip
 * on the manager's audio, adds 2 crumbs and 20 each to hunger and piss, saves those three values
 * and destroys the object.
 */
using UnityEngine;

public class PissDropBread : MonoBehaviour
{
[System.NonSerialized]
public static GameObject player;
public AudioClip useClip;
private GameObject manager;

public void Start ()
{
player = GameObject.Find("First Person Controller(Clone)");
manager = GameObject.Find("Manager(Clone)");
}

public void OnMouseDown()
{
float playerDistance = Vector3.Distance(player.transform.position, transform.position);
if (playerDistance <= 6)
{
manager.audio.PlayOneShot(useClip);
PlayerStates.crumbs = PlayerStates.crumbs + 2;
PlayerStates.hunger = PlayerStates.hunger + 20;
PlayerStates.piss = PlayerStates.piss + 20;
ActionBox.dialogue = "> You got 2 [[CRUMBS]]!";
PlayerPrefs.SetInt("Crumbs", PlayerStates.crumbs);
PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
Destroy (gameObject);
}
}
}
