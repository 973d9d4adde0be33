/*
 * Shows either the skeletal or the cyborg pilgrim according to pilgrimeTurnedCyborgState, which
 * Start loads from a per-object saved string; Update applies the state and writes it back every
 * frame.
 */
using System;
using UnityEngine;

public class PilgrimeSwitcher : MonoBehaviour
{
public bool pilgrimeTurnedCyborgState;
public GameObject skeletalPilgrime;
public GameObject cyborgPilgrime;
private string pilgrimeTurnedCyborg = String.Empty;

public void Start()
{
pilgrimeTurnedCyborg = SaveName.Key(gameObject, "pilgrimeTurnedCyborg");
if(PlayerPrefs.GetString(pilgrimeTurnedCyborg) =="True")
pilgrimeTurnedCyborgState = true;
}

public void Update()
{
// Because the state is saved each frame, setting the field from elsewhere is persisted without any
// further call.
if(pilgrimeTurnedCyborgState == true)
{
skeletalPilgrime.SetActive(false);
cyborgPilgrime.SetActive(true);
PlayerPrefs.SetString(pilgrimeTurnedCyborg, "True");
}
else
{
skeletalPilgrime.SetActive(true);
cyborgPilgrime.SetActive(false);
PlayerPrefs.SetString(pilgrimeTurnedCyborg, "False");
}
}
}
