/*
 * Runs the scripted final boss sequence as one long coroutine of timed steps: dialogue lines,
 * sounds, prefab spawns and ship moves, ending in a load of the "Epilogue" scene. Update starts it
 * once, gated by a static flag. Before it starts, Start must already have found the player. The
 * sequence talks to other scripts only through shared static fields (TextBox.dialogue,
 * CharacterMotor.canControl, Fade.redFade, PlayerStates.piss) and by setting a stage number on the
 * ship's DendyShip component. FadeAudio is a helper coroutine that ramps this object's AudioSource
 * volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinalBattle : MonoBehaviour{
	
	public GameObject playerFull;
	public GameObject playerHungry;
	public GameObject playerEmpty;
	
	public GameObject playerFullCyborg;
	public GameObject playerHungryCyborg;
	public GameObject playerEmptyCyborg;
	public GameObject playerRobotFighter;
	
	public AudioClip talkSound;
	public AudioClip fearSound;
	public AudioClip dendyTalkSound;
	
	/// <summary>
	/// Static, so the flag is shared by every FinalBattle instance and outlives any one of them;
	/// once any instance sets it, no instance starts the sequence again.
	/// </summary>
	[System.NonSerialized]
	public static bool started = false;
	public GameObject cartSpawn1;
	public GameObject cartSpawn2;
	public GameObject cartSpawn3;
	public GameObject cartSpawn4;
	public GameObject dendyShipObj;
	public GameObject dendyBombBig;
	private GameObject player;
	
	private Transform landingPointStart;
	private Transform dendyBombStart;
	private Transform dendy1end;
	private Vector2 hotSpot = new Vector2(16, 16);
	
	//fade shit
	public Texture2D fadeTexture;
	private float alphaFadeValue = 1;
	private bool explode = false;
	private float fadeTime = 1.0f;

	// Use this for initialization
	public virtual void Start () {
		// Looks the player up by its runtime clone name, so the player prefab must already be
		// instantiated under that exact name before this Start runs; otherwise player is null and
		// the sequence fails when it first uses it.
		player = GameObject.Find("First Person Controller(Clone)");
		player.transform.rotation = Quaternion.Euler(0,0,0);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The scene-name check and the flag together make the coroutine start on the first frame
		// in that scene and never again; without the flag, every frame would start another
		// overlapping copy.
		if(Application.loadedLevelName == "The Final Showdown" && !started) { 
			StartCoroutine(FinalShowdownStart());
			 started = true;
		}
	}
	
	/// <summary>
	/// Every step is paced by WaitForSeconds, so the whole scene is a fixed timeline; changing any
	/// wait shifts all later dialogue and ship moves. Calling StopCoroutine or disabling this
	/// object mid-sequence would leave player input disabled, since control is only restored at the
	/// very end.
	/// </summary>
	public virtual IEnumerator FinalShowdownStart() {
		// Clears the counter in memory and in PlayerPrefs under "savedPiss", so a later load of
		// saved state also reads zero.
		PlayerStates.piss = 0;
		PlayerPrefs.SetInt("savedPiss", PlayerStates.piss);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WE MADE IT! WHAT A MISERABLE PLACE...\"";
		audio.PlayOneShot(talkSound);
		(player.GetComponent("MouseLook") as Behaviour).enabled = false;	
		(Camera.main.gameObject.GetComponent("MouseLook") as Behaviour).enabled = false;	
		// Together with the two MouseLook components above, this freezes both looking and moving
		// for the cutscene; all three are switched back on just before the scene change.
		CharacterMotor.canControl = false;
		
		// Shows only the robot fighter model and hides all six other player variants, whichever
		// one was active before.
		playerRobotFighter.SetActive(true);
		playerFull.SetActive(false);
		playerHungry.SetActive(false);
		playerEmpty.SetActive(false);
		
		playerFullCyborg.SetActive(false);
		playerHungryCyborg.SetActive(false);
		playerEmptyCyborg.SetActive(false);
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HEY WHERE IS DENDYGAR ANYWAY? HE WAS SUPPOSED TO ALREADY BE HERE!\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(3);
		
		// Each spawn follows the same pattern: instantiate the prefab at its own stored pose, then
		// replace the field with the live "(Clone)" found by name. Later calls therefore act on
		// the instance, not the prefab asset. The names passed to Find must match the prefab names
		// plus "(Clone)".
		Instantiate(cartSpawn1, cartSpawn1.transform.position, cartSpawn1.transform.rotation);
		cartSpawn1 = GameObject.Find("CartSpawn1(Clone)");
		// The short wait gives the new spawner time to run before spawning is switched off. From
		// instantiation to canSpawn being set true again, the waits are 0.25 + 2 + 3 + 3 + 2.5 + 2
		// + 3 = 15.75 seconds.
		yield return new WaitForSeconds(0.25f);
		(cartSpawn1.GetComponent(typeof(CartSpawn)) as CartSpawn).canSpawn = false;
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DID YOU SEE THAT? WHAT WAS THAT THING?!\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(3);

		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WAIT... I THINK THAT WAS...\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(3);	

		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"I THINK... NO! AW, COME ON!\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(2.5f);	

		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"A DENDY GAME CARTRIDGE! GAH!\"";
		audio.PlayOneShot(fearSound);
		yield return new WaitForSeconds(2);	

		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THIS IS IT! GET READY!\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(3);	

		(cartSpawn1.GetComponent(typeof(CartSpawn)) as CartSpawn).canSpawn = true;
		
		Instantiate(cartSpawn2, cartSpawn2.transform.position, cartSpawn2.transform.rotation);
		cartSpawn2 = GameObject.Find("CartSpawn2(Clone)");
		
		yield return new WaitForSeconds(5);
		
		Instantiate(cartSpawn3, cartSpawn3.transform.position, cartSpawn3.transform.rotation);
		// The clone name comes from the prefab assigned to cartSpawn3, so that prefab must be
		// named CartSpawn1Low for this lookup to succeed; the same holds for cartSpawn4 and
		// CartSpawn2Low.
		cartSpawn3 = GameObject.Find("CartSpawn1Low(Clone)");
		
		Instantiate(cartSpawn4, cartSpawn4.transform.position, cartSpawn4.transform.rotation);
		cartSpawn4 = GameObject.Find("CartSpawn2Low(Clone)");
		
		yield return new WaitForSeconds(3);
		
		Instantiate(dendyShipObj, dendyShipObj.transform.position, dendyShipObj.transform.rotation);
		dendyShipObj = GameObject.Find("DendyShip(Clone)");
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THAT'S HIM! WAIT FOR IT- HIS SPACESHIP IS COMING BACK AROUND!\"";
		audio.PlayOneShot(talkSound);
		
		// Found once and kept in a field, because it is used twice: for the first landing and
		// again after the big bomb.
		landingPointStart = GameObject.Find("Landing Start Point").transform;
		
		yield return new WaitForSeconds(5);
		
		// The ship is moved by teleporting its transform to a named marker, then switching its
		// behaviour with a stage number. The stage values 2 to 6 have meaning only inside
		// DendyShip.
		dendyShipObj.transform.position = landingPointStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 2;
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HE'S LANDING! ACK! SHOOT HIM! JUST SHOOT HIM!\"";
		audio.PlayOneShot(talkSound);		
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"HEY GUYS, SORRY ABOUT THAT. I HAD TO GET SOME GROCERIES.\"";
		// Plays on the ship's own AudioSource, while the other speaker's lines play on this
		// object's AudioSource.
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"GROCERIES? REALLY?\"";
		audio.PlayOneShot(talkSound);		
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"SORRY. PLEASE TRY AND UNDERSTAND- ANYWAY, NOW THAT I'M BACK, I GUESS YOU HAVE TO DIE. SORRY AGAIN.\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(3);
		
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 3;
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"SERIOUSLY? ARE YOU FOR REAL? I HATE THIS GUY, KILL HIM!\"";
		audio.PlayOneShot(talkSound);
		
		dendyBombStart = GameObject.Find("DendyBombStart").transform;
		
		yield return new WaitForSeconds(2);
		
		// Start of a three-step pass that is repeated four times in all: stage 4 at
		// DendyBombStart, stage 5 at DendyBomb2Start, then stage 6 at DendyEnd1, with 2, 1 and 3
		// seconds between moves.
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 4;
		
		yield return new WaitForSeconds(2);
		
		dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
		
		yield return new WaitForSeconds(1);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 5;
		
		yield return new WaitForSeconds(2);
		
		// Local variable, kept across all four passes; the marker is looked up only once.
		Transform dendy1End = GameObject.Find("DendyEnd1").transform;
		
		yield return new WaitForSeconds(1);
		
		dendyShipObj.transform.position = dendy1End.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 6;
		
		yield return new WaitForSeconds(3);
		
		// The marker is looked up again by name before each pass, so dendyBombStart always ends up
		// on the object named for that step.
		dendyBombStart = GameObject.Find("DendyBombStart").transform;
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"OH, HOW CREATIVE. HE'S RUNNING LOOPS- TALK ABOUT ANNOYING! WELL, KEEP SHOOTING.\"";
		audio.PlayOneShot(talkSound);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 4;
		
		yield return new WaitForSeconds(2);
		
		dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
		
		yield return new WaitForSeconds(1);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 5;
		
		yield return new WaitForSeconds(3);
		
		dendyShipObj.transform.position = dendy1End.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 6;
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HEY DENDYGAR! THIS ISN'T HOW YOU DO A BOSS FIGHT! COME BACK DOWN- SERIOUSLY!\"";
		audio.PlayOneShot(talkSound);
		
		dendyBombStart = GameObject.Find("DendyBombStart").transform;
		
		yield return new WaitForSeconds(2);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 4;
		
		yield return new WaitForSeconds(2);
		
		dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
		
		yield return new WaitForSeconds(1);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 5;
		
		yield return new WaitForSeconds(3);
		
		dendyShipObj.transform.position = dendy1End.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 6;
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"CAN HE HEAR US? IS HE JUST GONNA KEEP SPINNING IN CIRCLES? HOW IMMATURE.\"";
		audio.PlayOneShot(talkSound);
		
		dendyBombStart = GameObject.Find("DendyBombStart").transform;
		
		yield return new WaitForSeconds(2);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 4;
		
		yield return new WaitForSeconds(2);
		
		dendyBombStart = GameObject.Find("DendyBomb2Start").transform;
		
		yield return new WaitForSeconds(1);
		
		dendyShipObj.transform.position = dendyBombStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 5;
		
		yield return new WaitForSeconds(3);
		
		dendyShipObj.transform.position = dendy1End.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 6;
		
		yield return new WaitForSeconds(5);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHERE'D HE GO?\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(2);
		
		// Spawns the bomb prefab at its own stored pose without keeping a reference; the clone is
		// found by name and destroyed later, once the screen has faded out.
		Instantiate(dendyBombBig, dendyBombBig.transform.position, dendyBombBig.transform.rotation);
		
		yield return new WaitForSeconds(2);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"UH...!\"";
		audio.PlayOneShot(fearSound);
		
		// The same landing marker and stage 2 are used as in the first landing, so the ship
		// returns to that spot.
		dendyShipObj.transform.position = landingPointStart.position;
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 2;
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"IT'S TOO BAD IT HAD TO END LIKE THIS. OH WELL.\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU'VE HAD PLENTY OF TIME TO COLLECT BONES, OR WHATEVER IT IS YOU DO.\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"THE GAME CAN'T END LIKE THIS! IT WOULD BE TOO ABRUPT!\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"THIS GAME WILL END NOW. I DON'T CARE WHAT THE CRITICS THINK ANY MORE!\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"IT'S ALL FUTILE! THE CRITICS, THIS BOSSFIGHT- THIS WHOLE GAME!\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(4);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"YOU'VE WASTED YOUR TIME! I'M ENDING THIS WORLD NOW. I'M SORRY, BUT IT'S FOR YOUR OWN GOOD!\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		
		yield return new WaitForSeconds(5);
		
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"DENDYGAR- YOU'RE SUCH A WEIRD NERD!\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"LEAVE ME ALONE! I'VE GOT A WORLD TO DESTROY. I'LL BE LEAVING NOW- SORRY AGAIN...\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);
		
		yield return new WaitForSeconds(2);
		
		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 3;

		yield return new WaitForSeconds(0.5f);

		(dendyShipObj.GetComponent(typeof(DendyShip)) as DendyShip).stage = 2;

		yield return new WaitForSeconds(1.5f);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"UM... JUST A MOMENT... LET ME TRY PULLING THIS AGAIN, AND... UGH!\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"IF I PUSH THIS... OH. THIS IS EMBARRASSING. UH!\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"I GUESS THE ENGINE BROKE DOWN. I KNEW MY STUNTS WERE TOO EXTREME...\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);	
		yield return new WaitForSeconds(3);
				
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"SEE! I TOLD YOU IT WAS STUPID!\"";
		audio.PlayOneShot(talkSound);
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"WELL, I GUESS THIS IS IT. SORRY IT HAD TO END LIKE THIS- AGAIN.\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"I ONLY WISH NOW, I COULD SEE HER FACE ONCE MORE...\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);
		
		// Turns on a red tint through a static flag on Fade; it stays on across the next several
		// lines until it is cleared after the fade back in.
		Fade.redFade = true;
		
		yield return new WaitForSeconds(3);
		
		TextBox.dialogue = "> (DENDYGAR) SAYS: \"MARIA...\"";
		dendyShipObj.audio.PlayOneShot(dendyTalkSound);
		yield return new WaitForSeconds(2);
		
		// SendMessage calls a method named fadeOut on any component of the main camera; with the
		// default options, Unity logs an error if no component has it. The ship is hidden and the
		// bomb removed only while the screen is dark, 2 seconds after the fade starts.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		dendyShipObj.SetActive(false);
		// GameObject.Find returns the first active object with that name, so only one bomb clone
		// is destroyed even if several exist.
		Destroy(GameObject.Find("DendyBomb(Clone)"));
		yield return new WaitForSeconds(2);
		Camera.main.SendMessage("fadeIn");
		yield return new WaitForSeconds(1);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"...\"";

		yield return new WaitForSeconds(2);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"... DENDYGAR...\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(2);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"HE SHIELDED US FROM THE EXPLOSION! WELL, I GUESS THAT'S IT!\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(4);
		Fade.redFade = false;
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"WHAT? THE CHAOS GOD? FORGET ABOUT IT! WE'RE GOING HOME NOW.\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(4);
		TextBox.dialogue = "> (GODDESS MORONIA) SAYS: \"GOODBYE, DENDYGAR...\"";
		audio.PlayOneShot(talkSound);
		
		yield return new WaitForSeconds(5);
		
		Camera.main.SendMessage("fadeOut");
		// The audio fade runs alongside this coroutine. With fadeTime at 1 second, it covers about
		// the same second as the wait below before the level loads.
		StartCoroutine(FadeAudio(fadeTime, AudioFadeFinal.Out));
		
		yield return new WaitForSeconds(1);
		
		// Puts the player at a fixed pose and turns input back on before the level loads.
		// Otherwise the static canControl flag would stay false into the next scene.
		player.transform.position = new Vector3(-13, -4.45f, -26);
		player.transform.rotation = Quaternion.Euler(0,45,0);
		(player.GetComponent("MouseLook") as Behaviour).enabled = true;	
		(Camera.main.gameObject.GetComponent("MouseLook") as Behaviour).enabled = true;	
		CharacterMotor.canControl = true;
		 
		Application.LoadLevel("Epilogue");
}
	
	// Fading audio in/out
	public  virtual IEnumerator FadeAudio(float timer, AudioFadeFinal fadeType) {
		// In goes from silent (0) to full (1) and Out goes the other way. The start volume is
		// fixed and does not use the source's current volume, so an Out fade first jumps to full
		// volume.
		float start = fadeType == AudioFadeFinal.In ? 0.0f : 1.0f;
		float end = fadeType == AudioFadeFinal.In ? 1.0f : 0.0f;
		float i = 0.0f;
		float step = 1.0f / timer;
		
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			this.audio.volume = Mathf.Lerp(start, end, i);
		// Yielding null waits one frame, so each step's deltaTime matches real elapsed time.
		yield return null;
		}
	}
	public virtual void Main(){}
}

/// <summary>
/// Selects the fade direction for FadeAudio: In ramps volume 0 to 1, Out ramps 1 to 0.
/// </summary>
public enum AudioFadeFinal { In, Out }
