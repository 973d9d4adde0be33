/*
 * Clicking this object within 6 units of the player shows its dialogue in TextBox and, when both
 * clipToPlay and an audio source exist, plays the clip once.
 */
using UnityEngine;

public class Mewl : MonoBehaviour
{
public string dialogue;
public AudioClip clipToPlay;
[System.NonSerialized]
public static GameObject player;
public void Start()
{
player = GameObject.Find("First Person Controller(Clone)");
}
public void OnMouseDown()
{
float playerDistance = Vector3.Distance(player.transform.position, transform.position);
if (playerDistance <= 6)
{
TextBox.dialogue = dialogue;
if (clipToPlay && audio) 
{
audio.PlayOneShot(clipToPlay);
}
}
}
}
