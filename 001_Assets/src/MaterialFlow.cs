using UnityEngine;

//SCRIPT THAT CONTROLS THE WOOSH OF THE SCIENCE CONVEYOR AND THE EMPTINESS OF THE ENDORIUM.
//ATTACH TO THE SCIENCE CONVEYER IN THE EXTERIOR AND THE ENDORIUM IN THE NEXUS.
[System.Serializable]
public class MaterialFlow : MonoBehaviour {

	public float scrollSpeed;
	
	public MaterialFlow(){
		scrollSpeed = 0.5f;
	}
	
	public virtual void  Update (){
		float offset = Time.time * scrollSpeed;
		//changes which direction we are scrolling
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
}
