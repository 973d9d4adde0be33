/*
 * Holds a static day counter, starting at 1, that ResourceCounter displays.
 */
using UnityEngine;

public class Schedule : MonoBehaviour {

static public int day = 1;	

}
