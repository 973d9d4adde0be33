/*
 * Counts the Piss(Clone) hits this hole still needs, saves the count under per-object keys, and
 * raises and retextures the hole in stages as it fills; at zero it shows bug and deactivates
 * itself.
 */
using System;
using UnityEngine;

public class PeeHoleFill : MonoBehaviour
{
private int holeLeftToFill = 50;
private string filled = String.Empty;
private string filledFull = String.Empty;
public Texture2D empty;
public Texture2D full;
public GameObject bug;
public GameObject hole;

public void Start()
{
filled = SaveName.Key(gameObject, "HoleLeftToFill");
filledFull = SaveName.Key(gameObject, "HoleBeganFilled");
// The count is read only when the marker string was saved, because GetInt on a missing key returns
// 0, which would treat an untouched hole as already full.
if (PlayerPrefs.GetString(filledFull) == "HoleFilled") holeLeftToFill = PlayerPrefs.GetInt(filled);
}

public void Update()
{
// Remaining counts map to heights: above 45 nothing changes, 41 to 45 uses the empty texture at 0,
// 31 to 40 is 0.05, 21 to 30 is 0.1, 11 to 20 is 0.2, 1 to 10 is 0.3, and 0 or less is 0.4. For
// example, after 12 hits 38 remain, so the hole shows full at 0.05.
if (holeLeftToFill <= 0)
{
hole.renderer.material.mainTexture = full;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0.4f;
hole.transform.localPosition = holePosition;
bug.SetActive(true);
// On a later load Start reads the saved 0, so the first Update reaches this branch again and
// restores the finished state.
gameObject.SetActive(false);
}
else if (holeLeftToFill <= 10 && holeLeftToFill > 0)
{
hole.renderer.material.mainTexture = full;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0.3f;
hole.transform.localPosition = holePosition;
}
else if (holeLeftToFill <= 20 && holeLeftToFill > 10)
{
hole.renderer.material.mainTexture = full;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0.2f;
hole.transform.localPosition = holePosition;
}
else if (holeLeftToFill <= 30 && holeLeftToFill > 20)
{
hole.renderer.material.mainTexture = full;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0.1f;
hole.transform.localPosition = holePosition;
}
else if (holeLeftToFill <= 40 && holeLeftToFill > 30)
{
hole.renderer.material.mainTexture = full;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0.05f;
hole.transform.localPosition = holePosition;
}
else if (holeLeftToFill <= 45 && holeLeftToFill > 40)
{
hole.renderer.material.mainTexture = empty;
Vector3 holePosition = hole.transform.localPosition;
holePosition.y = 0;
hole.transform.localPosition = holePosition;
}
}

public void OnTriggerEnter(Collider collision)
{
if(collision.gameObject.name == "Piss(Clone)")
{
// Hits stop counting at zero, and each counted hit writes both the count and the marker so
// progress survives reloads.
if(holeLeftToFill > 0)
{
holeLeftToFill = holeLeftToFill - 1;
PlayerPrefs.SetInt(filled, holeLeftToFill);
PlayerPrefs.SetString(filledFull, "HoleFilled");
}
}
}
}
