/*
 * Runs in two stages once three tears of god are held and the world-end sequence has started: it
 * plays the Ascend animation, saves the world as ended and shows god's line; after the animation
 * stops it fades out, moves the player and loads House.
 */
using UnityEngine;
using System.Collections;
using System;

public class OldGodReturn : MonoBehaviour
{
[System.NonSerialized]
public static GameObject player;
private bool animationPlayed;

public void Start()
{
player = GameObject.Find("First Person Controller(Clone)").gameObject;
}

public void Update()
{
if (PlayerStates.tearOfGodCount == 3 && EndWorldStart.started == true && animationPlayed == false)
{
animation.Play("Ascend");
PlayerStates.worldEnded = "True";
PlayerPrefs.SetString("WorldEnded", "True");
TextBox.dialogue = "> (GOD) SAYS: \"YOU HAVE USHERED IN A NEW ERA OF TERROR! THE OLD GOD WAKES- NOW! LOOK UP! LONG LIVE THE NEW FLESH.\"";
animationPlayed = true;
}
else if (PlayerStates.tearOfGodCount == 3 && animation.isPlaying == false && animationPlayed == true)
{
StartCoroutine(Ascend());
enabled = false;
}
}

public IEnumerator Ascend()
{
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds(1);
player.transform.position = new Vector3(-3.75f, -1.5f, 8.25f);
player.transform.rotation = Quaternion.Euler (0, 0, 0);
Application.LoadLevel ("House");
CharacterMotor.canControl = true;
TextBox.dialogue = "> (GOD) SAYS: \"WELCOME TO THE NEW WORLD.\"";
}
}
