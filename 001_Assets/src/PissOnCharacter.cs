/*
 * Lets a character drop an item when hit by piss, at most once per in-game day, and otherwise
 * shows one of two dialogue lines. Start restores the saved per-object flag and clears it once the
 * saved day is older than Schedule.day. Each collision then rolls a chance and, on a drop, saves
 * the current day.
 */
using System;
using UnityEngine;

[Serializable]
public class PissOnCharacter : MonoBehaviour
{
	bool canDropItem = true;

	string pissedOnToday = string.Empty;
	string savePissedDay = string.Empty;
	int dayPissed;

	AudioClip pissClip;

    public string pissDialogueNoItem;
    public string pissDialogueItemUnobtained;
	public GameObject pissItem;

	public virtual void Start()
	{
		pissClip = Resources.Load("ow") as AudioClip;

		pissedOnToday = SaveName.Key(this.gameObject, "characterPissedOn");
		savePissedDay = SaveName.Key(this.gameObject, "dayPissedOn");

		if(PlayerPrefs.GetString(pissedOnToday) == "True")
		{
			canDropItem = false;
		}

		// When the day key is missing, dayPissed is still 0 and serves as the default, so an
		// earlier day clears both keys and re-enables the drop.
		if(PlayerPrefs.GetInt(savePissedDay, dayPissed) < Schedule.day)
		{
			canDropItem = true;
			PlayerPrefs.DeleteKey(pissedOnToday);
			PlayerPrefs.DeleteKey(savePissedDay);
		}

	}

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Piss(Clone)")
        {
            //Check if there's an item to drop.
            if (pissItem)
            {
                //Check if this NPC can drop an item.
                if(canDropItem == true)
                {
                    // The roll is 1 to 99, so a value of 5 or less gives the drop 5 chances in 99.
                    int chance = UnityEngine.Random.Range(1, 100);

                    if( chance <= 5)
                    {

                        //Instantiate item, occasionally throw the item in a direction!
                        GameObject item = (GameObject)Instantiate(pissItem, this.gameObject.transform.position, this.gameObject.transform.rotation);

                        if (item.rigidbody)
                            item.rigidbody.AddForce(transform.forward * -50);

                        canDropItem = false;

						dayPissed = Schedule.day;

						PlayerPrefs.SetInt(savePissedDay, dayPissed);
						PlayerPrefs.SetString(pissedOnToday, "True");
                    }
                    else
                    {
                        TextBox.dialogue = pissDialogueItemUnobtained; 
                    }

                }
                else
                {
                    TextBox.dialogue = pissDialogueNoItem; 
                }
            }
            else
            {
                TextBox.dialogue = pissDialogueNoItem; 
            }

            // The hit sound plays for every piss hit, whichever branch ran, but only if the object
            // has an audio source.
            if(audio)
                audio.PlayOneShot(pissClip);
        }
    }
}
