/*
 * Picks a dialogue line for a neighbor character when the player clicks it within 6 units. The
 * choice depends on a random roll, on the string flags worldGlitched and worldDebugged, and on
 * whether an object named "Piss Maniac" still exists. On rare rolls in an unaltered world, the
 * neighbor is swapped for a glitch prefab and the persistent glitch counter goes up. Once the
 * counter reaches 4, the next such swap also marks the world as glitched and saves that state.
 */
using System;
using UnityEngine;

[Serializable]
public class PissNeighborDialogue : MonoBehaviour
{

    public GameObject glitch;

    /// <summary>
    /// The field is static, so every instance shares it, and each instance's Start reassigns it.
    /// </summary>
    [NonSerialized]
    public static GameObject player;

    public AudioClip clipToPlay;

    /// <summary>
    /// The alphabet that the four random characters of the glitched-world line are drawn from.
    /// </summary>
    string glitchCharacters = "0123456789abcdefghijklmnopqrstuvwxyz";
    string glitchString;

    AudioClip glitchClip;

    public virtual void Start()
    {
        player = GameObject.Find("First Person Controller(Clone)");

        glitchClip = Resources.Load("Glitch") as AudioClip;

        // The flags are stored as the strings "True" and "False", not as booleans.
        if(PlayerStates.worldDebugged == "True")
        {
            if(renderer)
                renderer.material.mainTexture = Resources.Load("Cowboy") as Texture;
        }
    }

    public virtual void OnMouseDown()
    {
		float dist = Vector3.Distance(player.transform.position, transform.position);

        if(dist > 6)
			return;

        // The integer Range excludes its maximum, so the roll is 1 to 99. Values below 96 give
        // normal talk on 95 of 99 rolls, and 96 to 99 give the rare branches on 4 of 99.
        int talkRand = UnityEngine.Random.Range(1, 100);

        //NORMAL CONVERSATION

        if(talkRand < 96)
        {
			if(PlayerStates.worldGlitched == "False")
			{
				if(PlayerStates.worldDebugged == "False")
				{

					// Finding the object by name is used to test whether the Piss Maniac has been
					// removed from the scene.
					if(GameObject.Find("Piss Maniac"))
					{
						//Dialogue line when Piss Maniac hasn't been killed.
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\"";
					}
					else
					{
						//Dialogue line if Piss Maniac has been killed.
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\"";
					}

					if(clipToPlay != null)
						audio.PlayOneShot(clipToPlay);
					
				}
				else if(PlayerStates.worldDebugged == "True")
				{
					if(GameObject.Find("Piss Maniac"))
					{
						//Dialogue line when Piss Maniac hasn't been killed.
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\" and tips their hat.";
					}
					else
					{
						//Dialogue line if Piss Maniac has been killed.
						TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\" and tips their hat.";
					}

					if(clipToPlay != null)
						audio.PlayOneShot(clipToPlay);
				}
			}
			else if(PlayerStates.worldGlitched == "True")
			{
				string stringToAdd = "";

				// Each pass appends one random character, so after four passes glitchString holds
				// four characters, such as "0x0000" followed by "k3z9".
				for(int i = 0; i < 4; i ++)
				{
					int randIndex = UnityEngine.Random.Range(0, glitchCharacters.Length);
					stringToAdd = stringToAdd + glitchCharacters[randIndex];
					glitchString = stringToAdd;
				}

				TextBox.dialogue = "0x0000" + glitchString;
				audio.PlayOneShot(glitchClip);
			}
        }
        else if(talkRand >= 96 && PlayerStates.worldDebugged == "True")
		{
			//DEBUG DIALOGUE

			if(PlayerStates.worldGlitched == "False")
			{
				if(GameObject.Find("Piss Maniac"))
				{
					//Dialogue line when Piss Maniac hasn't been killed.
					TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\" and tips their hat.";
				}
				else
				{
					//Dialogue line if Piss Maniac has been killed.
					TextBox.dialogue = "> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\" and tips their hat.";
				}

				if(clipToPlay != null)
					audio.PlayOneShot(clipToPlay);
			}


        }
        else if(talkRand >= 96 && PlayerStates.glitchCount < 4 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch != null)
        {
			//ERROR DIALOGUE
		
			//Count not hit is debug, world not glitched, this error clone will be glitch count 0-4...

			TextBox.dialogue = "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\"";

			Destroy(this.gameObject);
			Instantiate(glitch, this.gameObject.transform.position, this.gameObject.transform.rotation);

			PlayerStates.glitchCount ++;

			// The counter is saved so that it carries across sessions.
			PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
        }
        else if(talkRand >= 96 && PlayerStates.glitchCount >= 4 && PlayerStates.worldGlitched == "False" && PlayerStates.worldDebugged == "False" && glitch != null)
        {
			//ERROR DIALOGUE

			TextBox.dialogue = "> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"";
			PlayerStates.worldGlitched = "True";
			PlayerPrefs.SetString("WorldGlitched", "True");

			Destroy(this.gameObject);
			Instantiate(glitch, this.gameObject.transform.position, this.gameObject.transform.rotation);

			PlayerStates.glitchCount ++;

			PlayerPrefs.SetInt("GlitchCount", PlayerStates.glitchCount);
        }
    }
}
