/*
 * Provides a one-time pickup that the player clicks within 6 units to raise the saved piss-upgrade
 * count. It marks the pickup as used under a per-object key, and Start checks that key so a used
 * pickup is removed on later loads.
 */
using System;
using UnityEngine;

[Serializable]
public class PissUpgrade : MonoBehaviour
{
    [NonSerialized]
    public static GameObject player;

    string saveused = string.Empty;

    public AudioClip useClip;

    GameObject manager;

    public virtual void Start()
    {
        manager = GameObject.Find("Manager(Clone)");
        player = GameObject.Find("First Person Controller(Clone)");

        saveused = SaveName.Key(gameObject, "upgradeUsed");

        if(PlayerPrefs.GetString(saveused) == "Used")
            Destroy(this.gameObject);
    }

    public virtual void OnMouseDown()
	{
		float dist = Vector3.Distance(player.transform.position, this.gameObject.transform.position);

        if(dist > 6)
			return;

        // The sound plays on the manager's source because this object is destroyed at the end of
        // the method.
        manager.audio.PlayOneShot(useClip);
        PlayerStates.pissUpgrades++;
        // The upgrade count is saved to PlayerPrefs so that it persists across sessions.
        PlayerPrefs.SetInt("PissUpgrades", PlayerStates.pissUpgrades);

        PlayerPrefs.SetString(saveused, "Used");

        TextBox.dialogue = "> (YOU) SAYS: \"A PISS UPGRADE! NOW I CAN HOLD EVEN MORE IN! MY BLADDER IS PLEASED BY THIS NEWS!\"";
        ActionBox.dialogue = "> YOU GOT A PISS UPGRADE! YOU CAN NOW HOLD UP TO " + PlayerStates.maxPiss + " [PISS] UNITS! MAKE SURE TO STOCK UP ON SODA AT MART DONALD'S!";

        Destroy(this.gameObject);
    }
}
