/*
 * Records the level loaded when this object wakes, and shows the god's food warning in TextBox
 * when a PlayerEmpty or BorgEmpty object is enabled in a different level.
 */
using UnityEngine;

public class Mood : MonoBehaviour
{
[System.NonSerialized]
public static GameObject textBox;
[System.NonSerialized]
public static string firstRoom;

public void Awake()
{
textBox = GameObject.Find("dialogueBox");
firstRoom = Application.loadedLevelName;
}

public void Update()
{
// After the first level change firstRoom becomes null, so the OnEnable checks pass from then on,
// even back in the first level, until Awake sets it again.
if(Application.loadedLevelName != firstRoom)
firstRoom = null;
}
public void OnEnable()
{
if (gameObject.name == "PlayerEmpty" && Application.loadedLevelName != firstRoom)
TextBox.dialogue = "> (GOD) SAYS: \"LOOK. I KNOW YOU'RE DEPRESSED. WE ALL ARE SOME TIMES. YOU CAN'T JUST NEGLECT YOUR DIET THOUGH! YOU WILL DIE IF YOU CONTINUE LIKE THIS. AS AN OMNISCIENT BEING I DEMAND YOU FIND FOOD!\"";

if (gameObject.name == "BorgEmpty" && Application.loadedLevelName != firstRoom)
TextBox.dialogue = "> (GOD) SAYS: \"LOOK. I KNOW YOU'RE DEPRESSED. WE ALL ARE SOME TIMES. YOU CAN'T JUST NEGLECT YOUR DIET THOUGH! YOU WILL DIE IF YOU CONTINUE LIKE THIS. AS AN OMNISCIENT BEING I DEMAND YOU FIND FOOD!\"";
}
}
