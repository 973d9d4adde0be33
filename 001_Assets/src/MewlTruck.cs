/*
 * At start, if the world is flagged as debugged, moves this object to movedSpot and activates
 * mewlEntrance.
 */
using UnityEngine;

public class MewlTruck : MonoBehaviour
{
public GameObject movedSpot;
public GameObject mewlEntrance;

public void Start()                    
{
if (PlayerStates.worldDebugged == "True")
{
gameObject.transform.position = movedSpot.transform.position;
mewlEntrance.SetActive(true);
}
}
}
