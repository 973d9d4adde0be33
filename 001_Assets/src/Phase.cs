/*
 * Keeps this object active only while Schedule.day is at least phaseStart and below
 * nextPhaseStart.
 */
using UnityEngine;

public class Phase : MonoBehaviour
{
public int phaseStart;
public int nextPhaseStart;

public void Start()
{
if (Schedule.day < nextPhaseStart && Schedule.day >= phaseStart)
gameObject.SetActive(true);
else
gameObject.SetActive(false);
}
}
