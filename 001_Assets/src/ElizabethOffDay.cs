/*
 * Hides this object at start whenever the day is a multiple of five.
 */
using UnityEngine;

public class ElizabethOffDay : MonoBehaviour {
	public void Start () {
		if (Schedule.day % 5 == 0) gameObject.SetActive(false);
	}
}
