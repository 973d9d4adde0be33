/*
 * Shrinks a large character in steps as piss projectiles hit it, then replaces it with a hidden
 * bug object and saves that outcome. Collisions count down a hit budget of 50, and Update maps the
 * remaining count to a scale and, at set bands, a one-time dialogue line with a sound. Start reads
 * the saved flag, so a character finished in an earlier session is removed at once and the bug
 * shown.
 */
using System;
using UnityEngine;

[Serializable]
public class PissManiacShrink : MonoBehaviour
{
    public string dialogue;

    public GameObject bug;

    AudioClip pissClip;

    string pilgrimeFilled = string.Empty;
    bool canTalk = true;
    /// <summary>
    /// Hits still needed; only a collision lowers it, and it never drops below zero.
    /// </summary>
    int holeLeftToFill = 50;

    public virtual void Start()
    {
        pissClip = Resources.Load("ow") as AudioClip;

        //Check if the pilgrime has been filled!

        pilgrimeFilled = SaveName.Key(this.gameObject, "FillPilgrime");

        if(PlayerPrefs.GetString(pilgrimeFilled, string.Empty) == "PilgrimeFilled")
        {
            // Destroy takes effect at the end of the frame, so the next line still runs.
            Destroy(this.gameObject);
            bug.SetActive(true);
        }
    }

    public virtual void Update()
    {
        // Once the count reaches zero the final line plays, the bug appears, the flag is saved and
        // the object removes itself.
        if(holeLeftToFill <= 0)
        {
            if(canTalk)
            {
                // The sound plays through the manager's audio source because this object is
                // destroyed this frame.
                GameObject.Find("Manager(Clone)").audio.PlayOneShot(pissClip);
                dialogue = "> (LARGE PILGRIME) SAYS: \"IT'S ALL OVER! YOU HAVE LEARNED MY SECRET! I AM NOTHING BUT A GOLDEN BUG! I SAY FAREWELL TO THEE...\"";
				TextBox.dialogue = dialogue;
                canTalk = false;
            }

            bug.SetActive(true);
            PlayerPrefs.SetString(pilgrimeFilled, "PilgrimeFilled");

            Destroy(this.gameObject);
        }
        else if (holeLeftToFill <= 10 && holeLeftToFill > 0)
        {
            gameObject.transform.localScale = new Vector3(0.25f, 1.8f, 0.001f);

            canTalk = true;
        }
        else if (holeLeftToFill <= 20 && holeLeftToFill > 10)
            gameObject.transform.localScale = new Vector3(0.5f, 2f, 0.001f);
        else if (holeLeftToFill <= 30 && holeLeftToFill > 20)
        {
            gameObject.transform.localScale = new Vector3(0.75f, 2.2f, 0.001f);

            if(canTalk)
            {
                audio.PlayOneShot(pissClip);
                dialogue = "> (LARGE PILGRIME) SAYS: \"THIS ISN'T SUPPOSED TO HAPPEN! MY BODY IS WEAK AGAINST PISS... OH THE IRONY! PLEASE! STOP!\"";
				TextBox.dialogue = dialogue;
                canTalk = false;
            }
        }
        else if (holeLeftToFill <= 40 && holeLeftToFill > 30)
        {
            gameObject.transform.localScale = new Vector3(1f, 2.4f, 0.001f);

            canTalk = true;
        }
        else if (holeLeftToFill <= 45 && holeLeftToFill > 40)
        {
            gameObject.transform.localScale = new Vector3(1.25f, 2.6f, 0.001f);

            if(canTalk)
            {
                audio.PlayOneShot(pissClip);
                dialogue = "> (LARGE PILGRIME) SAYS: \"WHAT ARE YOU DOING? NO! NO!\"";
				TextBox.dialogue = dialogue;
                canTalk = false;
            }

        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.name == "Piss(Clone)" && holeLeftToFill > 0)
            holeLeftToFill--;
    }
}
