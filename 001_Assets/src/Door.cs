/*
 * Clicking an unlocked door or bed within 6 units plays a sound, fades the screen and this
 * object's audio, and waits one second. It then places the player and loads the target scene. In a
 * glitched world it uses a fixed position and scene instead. An object named "Bed" also advances
 * the saved day and drains hunger by 25. At zero hunger the player is sent to Hellzone, and from
 * day 49 the bed sends them to "Above The Earth".
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {
	public float x;
	public float y;
	/// <summary>
	/// This is the yaw in degrees set on arrival; x, y and z give the arrival position.
	/// </summary>
	public float yy;
	public float z;
	public string levelName;
	public bool unlocked = true;
    private float fadeTime = 1.0f;
	private AudioClip doorClip;
	public  AudioClip bedSound;
	public static GameObject player;

	public void Start () {
		doorClip = (AudioClip)Resources.Load("opendoor");
	}

	/// <summary>
	/// Unity runs an IEnumerator OnMouseDown as a coroutine, which is why the waits below work.
	/// </summary>
	public IEnumerator OnMouseDown () {
  	
		player = GameObject.Find("First Person Controller(Clone)");
		var playerDistance = Vector3.Distance(player.transform.position, transform.position);                                

   	        if (unlocked == true && playerDistance <= 6) {
				if (PlayerStates.worldGlitched == "False") {
					if (audio && gameObject.name != "Bed") audio.PlayOneShot(doorClip);
					else if (audio && gameObject.name == "Bed") audio.PlayOneShot(bedSound);
					// The screen fade is handled by a component on the main camera that receives
					// the fadeOut message.
					Camera.main.SendMessage("fadeOut");
					StartCoroutine(FadeAudio(fadeTime,AudioFadeDoor.Out));
					// The one-second wait matches fadeTime, so both fades finish before the scene
					// changes.
					yield return new WaitForSeconds(1.0f);
					player.transform.position = new Vector3(x, y, z);
					player.transform.rotation = Quaternion.Euler(0, yy ,0);
					Application.LoadLevel(levelName);
				}
				else if (PlayerStates.worldGlitched == "True") {
					if (audio && gameObject.name != "Bed") audio.PlayOneShot(doorClip);
					else if (audio && gameObject.name == "Bed") audio.PlayOneShot(bedSound);
					Camera.main.SendMessage("fadeOut");
					StartCoroutine(FadeAudio(fadeTime,AudioFadeDoor.Out));
					yield return new WaitForSeconds(1.0f);
					player.transform.position = new Vector3(-32, -62.25f, 100);
					player.transform.rotation = Quaternion.Euler(0, 0 ,0);
					Application.LoadLevel("0x0000666F");
                		}

				// This bed handling runs after either branch, so it also runs in a glitched world.
				if (gameObject.name == "Bed")
                    if (Schedule.day < 49) {
						Schedule.day++;
						// For example, hunger 50 drops to 25 and a new day is shown; 25 drops to
						// 0, which is not above zero, so the player starves.
						PlayerStates.hunger -= 25;
						if (PlayerStates.hunger > 0) TextBox.dialogue = "> A NEW DAY!";
						else { 
					    	player.transform.position = new Vector3(-10.2f,-3.5f,10);
					    	player.transform.rotation = Quaternion.Euler(0,135,0);
					    	Application.LoadLevel("Hellzone");
					    	TextBox.dialogue = "> (GOD) SAYS: YOU HAVE STARVED TO DEATH! YOU SHOULD'VE LISTENED! NOW I'M SENDING YOU TO HELLZONE- THINK ABOUT WHAT YOU'VE DONE.";
						// Hunger is reset before the save below, so a restart does not starve the
						// player again.
						PlayerStates.hunger = 100;
						}						
						PlayerPrefs.SetInt("savedDay", Schedule.day);
						PlayerPrefs.SetInt("savedHunger", PlayerStates.hunger);

					} else if (Schedule.day >= 49) {
					    player.transform.position = new Vector3(0,18,96);
					    player.transform.rotation = Quaternion.Euler(0,180,0);
					    Application.LoadLevel("Above The Earth");
					}
		}
	}

public IEnumerator FadeAudio (float timer, AudioFadeDoor fadeType) {

  		// Out runs from volume 1 to 0, and In runs from 0 to 1.
  		float start = fadeType == AudioFadeDoor.In ? 0 : 1.0f;
		float end = fadeType == AudioFadeDoor.In ? 1.0f : 0;
		float i = 0;
		// The step is 1/timer, so i reaches 1 after about timer seconds; with timer 1, i grows by
		// deltaTime each frame.
		float step = 1.0f/timer;
		while (i <= 1.0f) {
			i += step*Time.deltaTime;
			audio.volume = Mathf.Lerp(start, end, i);
			yield return null; 
  		}
	
      	}
}

public enum AudioFadeDoor { In, Out }
