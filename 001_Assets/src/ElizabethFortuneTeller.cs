/*
 * Clicking Elizabeth within 6 units, when no fortune is running, uses a random roll to pick one of
 * four scripted fortunes. Each fortune shows timed lines in TextBox and plays the audio source on
 * each line. Player control is turned off until the end. Every fortune ends the same way: a screen
 * fade, a reload of the current scene, the day advanced and saved, and control restored. The
 * static talking flag stops a second click from starting another sequence while one is running.
 */
using UnityEngine;
using System.Collections;

public class ElizabethFortuneTeller : MonoBehaviour {

	public static GameObject player;
	/// <summary>
	/// This flag is static, so it is shared by every instance and lasts for the whole sequence.
	/// </summary>
	public static bool talking = false;

	public void Start() {
		player = GameObject.Find("First Person Controller(Clone)");
	}

  	public IEnumerator OnMouseDown () {
		var playerDistance = Vector3.Distance(player.transform.position, transform.position);
        	// This gives 1 to 99, so the last branch covers 76 to 99 (24 values) and the others
        	// cover 25 values each.
        	var fortuneNumber = Random.Range(1, 100);
		// The else-if chain belongs to the inner if, so every branch also needs the distance and
		// talking checks.
		if (playerDistance <= 6 && talking == false) if (fortuneNumber <= 25) {
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				audio.Play();
				// Control is turned off so the player cannot walk away during the pauses.
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"AH! GOT IT!- YOU WILL BECOME INVOLVED IN MANY HUMANITARIAN PROJECTS... NO, THAT'S NOT RIGHT. ONE MORE TIME...";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"YOU WILL MEET A HORRIBLE MAN WITH A MURDEROUS SCREAM ON A 3RD DAY... RIGHT BY YOUR HOME! THAT SOUNDS GOOD. ALRIGHT, NOW GO AWAY.";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1.0f);			
				// The current scene is reloaded, and the method keeps running after the call, so
				// the resets below still happen.
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				// If talking stayed true, no fortune could start again, because the flag is
				// static.
				talking = false;
				// Only the day is saved here; unlike the bed, a fortune does not change hunger.
				PlayerPrefs.SetInt("savedDay", Schedule.day);
				} else if (fortuneNumber <= 50 && fortuneNumber > 25) {
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				audio.Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"OKAY, I GOT IT... YOU WILL FIND A LEGENDARY BEAST BENEATH A TRUCK OF BLUE... WORKS FOR ME. NOW GET OUT OF MY SIGHT.\"";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1.0f);			
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			} else if (fortuneNumber <= 75 && fortuneNumber > 50) {
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				audio.Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"THIS SEEMS OK... ALRIGHT. YOU WILL STUMBLE INTO AN OPEN WELL AND MEET YOUR SOUL MATE IN A RAT TRAP... NO. JUST NO. ONCE MORE...\"";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"NOW I'VE GOT IT. YOU WILL FIND BETTER ADVICE FROM A DETECTIVE IN THE CITY... I GIVE UP. JUST GO AWAY.\"";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1.0f);			
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			} else if (fortuneNumber <= 100 && fortuneNumber > 75) {
				talking = true;
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"";
				audio.Play();
				CharacterMotor.canControl = false;
				yield return new WaitForSeconds(3.0f);
				TextBox.dialogue = "> (ELIZABETH OF THE WOODS) SAYS: \"AH! YOU WILL FIND A SOUGHT-AFTER RELIC UPON THE ROOFTOPS OF A DEAD CITY... THAT BETTER WORK FOR YOU.\"";
				audio.Play();
				yield return new WaitForSeconds(5.0f);
				Camera.main.SendMessage("fadeOut");
				yield return new WaitForSeconds(1.0f);			
				Application.LoadLevel(Application.loadedLevel);
				Schedule.day++;
				TextBox.dialogue = "> A NEW DAY!";
				CharacterMotor.canControl = true;
				talking = false;
				PlayerPrefs.SetInt("savedDay", Schedule.day);
			}
		}
}
