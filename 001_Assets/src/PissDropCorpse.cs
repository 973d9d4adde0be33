/*
 * Clicking this corpse within 6 units of the player, who is found by name in Start, plays useClip
 * on the manager's audio, adds 1 bone and 25 each to hunger and piss, saves those three values and
 * destroys the object.
 */
using UnityEngine;

public class PissDropCorpse : MonoBehaviour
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
PlayerStates.bones = PlayerStates.bones + 1;
PlayerStates.hunger = PlayerStates.hunger + 25;
PlayerStates.piss = PlayerStates.piss + 25;
ActionBox.dialogue = "> You got 1 [[BONES]]!";
PlayerPrefs.SetInt("Bones", PlayerStates.bones);
PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);
PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
Destroy (gameObject);
}
}
}
