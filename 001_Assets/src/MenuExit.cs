using UnityEngine;

//MENU SCRIPT FOR CUSTOM CURSOR AND APPLIES CURSOR TO WINDOWS GAME.
//ATTACH TO MENU CAMERA.
[System.Serializable]
public class MenuExit : MonoBehaviour {
	
	public Texture2D cryptCursor;
	
	public virtual void  Update (){
		Cursor.SetCursor(cryptCursor, Vector2.zero, CursorMode.ForceSoftware);
		if (Input.GetButtonDown("Esc") && !Application.isWebPlayer) Application.Quit();
	}
}
