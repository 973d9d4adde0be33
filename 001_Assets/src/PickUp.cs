/*
 * Makes an object removable by clicking within 6 units, saving 0 under its per-object SaveName key
 * so Start destroys it on later loads.
 */
using System;
using UnityEngine;

public class PickUp : MonoBehaviour
{
private string savename = String.Empty;
private GameObject player;
private GameObject crosshairs;
private GameObject manager;
public GameObject item;
public bool talkable;
public bool scaled;
public string dialogueText;
public string ergotText;

public void Start()
{
player = GameObject.Find("First Person Controller(Clone)");
crosshairs = GameObject.Find("Crosshairs(Clone)");
manager = GameObject.Find("Manager(Clone)");
savename = SaveName.Key(gameObject, "pickup");
// The default of 1 means a key that was never saved keeps the object.
if(PlayerPrefs.GetInt(savename, 1) == 0){Destroy(gameObject);}
}

public void OnMouseDown()
{
float playerDistance = Vector3.Distance(gameObject.transform.position, player.transform.position);
if (playerDistance <= 6)
{
Destroy(gameObject);
PlayerPrefs.SetInt(savename, 0);
}
}
}
