using UnityEngine;

public class SaveName : MonoBehaviour {
public static string Key(GameObject _object, string label)
	{
		
		//Sets a label that makes it where an item can only be taken from once. The way this works is 
		//that the name of the label (logically) contains the name of the level the item is found, as well as its position. 
		//The item is saved to PlayerPrefs with the label of the name of the level + "." plus the name of that 
		//item. 
			
		label = label +  "." + Application.loadedLevelName + "." + (int) _object.transform.position.x + "." + (int) _object.transform.position.y + "." + (int) _object.transform.position.z;
		
		return label;
	}

}
