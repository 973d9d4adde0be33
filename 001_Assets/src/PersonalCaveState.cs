/*
 * Hides this object at start unless the saved PersonalCavernsObtained flag differs from False; a
 * missing key counts as False.
 */
using UnityEngine;


public class PersonalCaveState : MonoBehaviour
{
public void Start()
{
if(PlayerPrefs.GetString("PersonalCavernsObtained", "False") == "False")
gameObject.SetActive(false);
}
}
