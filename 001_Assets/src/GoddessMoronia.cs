/*
 * Goddess NPC that answers a click within 6 units according to the relic count and the day. With
 * exactly 5 relics it locks control, plays four timed lines with a sound each, fades out and loads
 * The Final Showdown. With fewer relics it gives one scolding line that depends on Schedule.day.
 */
using UnityEngine;
using System.Collections;

public class GoddessMoronia : MonoBehaviour
{
    public static GameObject player;
    /// <summary>
    /// Static guard, so repeated clicks cannot start a second copy of the speech while one
    /// coroutine is still running.
    /// </summary>
    public static bool talking;
    public AudioClip talkSound;
    
    public void Start()
    {
        player = GameObject.Find ("First Person Controller(Clone)");
    }
    
    public IEnumerator OnMouseDown()
    {
        var playerDistance = Vector3.Distance(player.transform.position, transform.position);
        if(playerDistance <= 6)
        {
            if(PlayerStates.relics == 5 && !talking)
            {
                talking = true;
                CharacterMotor.canControl = false;
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"YOU'VE GOT THE RELICS! FINALLY! IT TOOK YOU FOREVER! NOW THEN...\"";
                audio.PlayOneShot(talkSound);
                yield return new WaitForSeconds(3);
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE'RE GOING TO BE TAKING MY COOL ROBOT FIGHTER TO THE MOON TO DESTROY DENDYGAR'S FORCES! THESE RELICS ARE EXACTLY WHAT I NEED TO POWER IT UP!\"";
                audio.PlayOneShot(talkSound);
                yield return new WaitForSeconds(5);
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE'LL NEED TO FIND HIS BIG WAR SPACESHIP THING SO WE CAN SHOOT IT OUT OF EXISTENCE! NOW, GET READY...!\"";
                audio.PlayOneShot(talkSound);
                yield return new WaitForSeconds(5);
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE'RE GOING TO THE MOON! COME ON!\"";
                audio.PlayOneShot(talkSound);
                yield return new WaitForSeconds(3);
                // The speech waits add up to 3+5+5+3 = 16 seconds. One more second lets the fade
                // finish before the player is moved and the level is loaded.
                Camera.main.SendMessage ("fadeOut");
	             yield return new WaitForSeconds (1f);
                player.transform.position = new Vector3 (0, 10.25f, -32f);
                player.transform.rotation = Quaternion.Euler( 0f, 0f, 0f );
                Application.LoadLevel ("The Final Showdown"); 
                // Cleared after the load call so the guard does not stay set.
                talking = false;    
            }
            // These checks also run after the speech, but with 5 relics none of them match. The
            // day bands are under 30, 30 to 44 and 45 to 49; from day 50 on, a player without the
            // relics gets no line.
            if(PlayerStates.relics < 5 && Schedule.day < 30)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DO YOU HAVE THE RELICS YET? NO? WELL, SCRAM, NERD!\"";
                audio.PlayOneShot(talkSound);
            }
            else if(PlayerStates.relics < 5 && Schedule.day >= 30 && Schedule.day < 45)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HOW EMBARRASSING... HEY, GO GET THE RELICS, JEEZ!\"";
                audio.PlayOneShot(talkSound);
            }
            else if(PlayerStates.relics < 5 && Schedule.day >= 45 && Schedule.day < 50)
            {
                TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HURRY IT UP! WE'RE ALMOST OUT OF TIME! GAH!\"";
                audio.PlayOneShot(talkSound);
            }
        }
    }

	public void Main ()
	{
	}
}
