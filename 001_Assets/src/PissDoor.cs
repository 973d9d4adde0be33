/*
 * Controls a door that Piss(Clone) hits push toward endPoint, saving its position after each push.
 * Once it reaches endPoint it is saved as moved, becomes enterable and is tagged Interactive. A
 * click within 6 units then fades out, places the player and loads Ancient Citadel, or 0x0000666F
 * when the world is glitched; before that a click plays a sound and a locked-door message.
 */
using UnityEngine;
using System.Collections;

public class PissDoor : MonoBehaviour
{
public float x;
public float y;
public float yy;
public float z;
public int speed;
public GameObject endPoint;
[System.NonSerialized]
public static bool doorCanBeEntered;
[System.NonSerialized]
public static GameObject player;
private AudioClip doorClip;
	
public void Start()
{
doorCanBeEntered = PlayerPrefs.GetString("PissDoorMoved", "False") == "True";
// Restores the last pushed position, falling back to the scene position when nothing is saved.
transform.position = PlayerPrefsX.GetVector3("PissDoorPosition", transform.position);
doorClip = (AudioClip) Resources.Load("opendoor");
}

public void Update() 
{

if (doorCanBeEntered == true)
gameObject.tag = "Interactive";
else
gameObject.tag = "Inspectable";

// Reaching the end point sets both the saved flag and the static, so the door stays enterable
// after reloads.
if(transform.position == endPoint.transform.position) 
{
PlayerPrefs.SetString("PissDoorMoved", "True");
doorCanBeEntered = true;
}
}

public void OnCollisionEnter(Collision other) 
{
// Each hit moves the door speed × deltaTime units, so speed 10 in a 0.02 s frame moves it 0.2.
float step = speed * Time.deltaTime;

if(other.gameObject.name == "Piss(Clone)" && doorCanBeEntered == false)
{
transform.position = Vector3.MoveTowards(transform.position, endPoint.transform.position, step);
PlayerPrefsX.SetVector3("PissDoorPosition", transform.position);
}
// Snaps onto the end point on touching an object with that name, so the position check in Update
// can match.
if(other.gameObject.name == "PissDoorEndPoint")
transform.position = other.gameObject.transform.position;
}

/// <summary>
/// Running as a coroutine lets the fade play for a second before the player is moved and the level
/// loads.
/// </summary>
public IEnumerator OnMouseDown()
{
player = GameObject.Find("First Person Controller(Clone)").gameObject;
float playerDistance = Vector3.Distance(player.transform.position, transform.position);
if (doorCanBeEntered == true && playerDistance <= 6)
{
if(PlayerStates.worldGlitched == "False")
{
if(audio) {audio.pitch = 2.0f; audio.PlayOneShot(doorClip);}
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds(1);
// x, y and z give the player's arrival spot and yy its yaw for Ancient Citadel.
player.transform.position = new Vector3(x, y, z);
player.transform.rotation = Quaternion.Euler (0, yy, 0);
Application.LoadLevel ("Ancient Citadel");
}
else if(PlayerStates.worldGlitched == "True")
{
if(audio) {audio.pitch = 2.0f; audio.PlayOneShot(doorClip);}
Camera.main.SendMessage("fadeOut");
yield return new WaitForSeconds(1);
player.transform.position = new Vector3(-32, -62.25f, 100);
player.transform.rotation = Quaternion.Euler (0, 0, 0);
Application.LoadLevel ("0x0000666F");
}
}
else if (doorCanBeEntered == false && playerDistance <= 6)
{
audio.pitch = 1.25f;
audio.Play();
TextBox.dialogue = "> (YOU) SAYS: \"THE DOOR WON'T BUDGE! IT IS INSCRIBED WITH ANCIENT RUNES, BUT ALAS, I CANNOT READ THEM!\"";
}
}
}
