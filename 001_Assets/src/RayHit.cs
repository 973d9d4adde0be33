/*
 * Each frame, casts a ray forward from this object and recolours and swaps the crosshair texture
 * by the tag of the first collider hit within 5 units. When nothing with one of those tags is in
 * reach, Clear resets it to white with the default texture. In the level "The Final Showdown" no
 * ray is cast and only the translucent texture is set. FindPeeHole separately returns the nearest
 * object tagged "Hole", or null when none exist.
 */
using UnityEngine;

public class RayHit : MonoBehaviour {

public GUITexture crosshairTexture;
public Texture2D defaultCrosshair;
public Texture2D talkCrosshair;
public Texture2D pissCrosshair;
public Texture2D interactCrosshair;
public Texture2D inspectCrosshair;
public Texture2D sleepCrosshair;
public Texture2D translucentCrosshair;

	void Update () {

		RaycastHit hit = new RaycastHit();


		// The crosshair is looked up by name every frame, so an object named "Crosshair(Clone)"
		// with a GUITexture must be in the scene.
		crosshairTexture = GameObject.Find("Crosshair(Clone)").guiTexture;

		if(Application.loadedLevelName != "The Final Showdown")
		{
			if (Physics.Raycast(transform.position, transform.forward, out hit))
			{
				// Hits farther than 5 units count as no target and reset the crosshair.
				if (hit.distance <= 5)
				{
					if(hit.collider.gameObject.tag == "Character")
					{
						crosshairTexture.color = Color.red;
						crosshairTexture.texture = talkCrosshair;   
					}
					else if(hit.collider.gameObject.tag == "Interactive")
					{
						crosshairTexture.color = Color.green;
						crosshairTexture.texture = interactCrosshair;
					}
					else if(hit.collider.gameObject.tag == "Inspectable")
					{
						crosshairTexture.color = Color.blue;
						crosshairTexture.texture = inspectCrosshair;
					}
					else if(hit.collider.gameObject.tag == "Hole")
					{
						crosshairTexture.color = Color.yellow;
						crosshairTexture.texture = pissCrosshair;
					}
					else if(hit.collider.gameObject.tag == "Bed")
					{
						crosshairTexture.color = Color.cyan;
						crosshairTexture.texture = sleepCrosshair;
					}

					else
					{
						Clear();
					}
				}

				else
				{
					Clear();
				}
			}

			else 
			{
				Clear();
			}
		}
		else
		{
			crosshairTexture.texture = translucentCrosshair;
		}
	}


	public void Clear()
	{
		crosshairTexture.color = Color.white;
		crosshairTexture.texture = defaultCrosshair;
	}
	
	public GameObject FindPeeHole()
	{
		GameObject[] holes = GameObject.FindGameObjectsWithTag ("Hole");
		GameObject closest = null;
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		
		
		foreach(GameObject hole in holes)
		{
			Vector3 diff = hole.transform.position - position;
			// Squared distances keep the same ordering as true distances without a square root;
			// holes 3 and 4 units away compare as 9 and 16.
			float curDistance = diff.sqrMagnitude;
			
			if (curDistance < distance)
			{
				closest = hole;
				distance = curDistance;
			}
		}
		
		return closest;
	}
}
