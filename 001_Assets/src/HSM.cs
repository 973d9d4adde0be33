/// <summary>
/// Runs an NPC that stays active only on days divisible by 3 and reacts to clicks from within 6
/// units, based on the string tape flags in PlayerStates. With no tape it only greets. With an
/// unsigned tape it signs it, setting tapeSigned and saving "TapeSigned" to PlayerPrefs. With a
/// signed tape it only plays the sound and a refusal line.
/// </summary>
[System.Serializable]
public class HSM
 : UnityEngine.MonoBehaviour {
	public static UnityEngine.GameObject player;
	public UnityEngine.AudioClip scaredSound;

	void Start()
	{
		player = UnityEngine.GameObject.Find("First Person Controller(Clone)");
		// Day 6 keeps the object active, while day 7 hides it for the rest of this scene load.
		if (Schedule.day % 3 != 0)
			gameObject.SetActive(false);
	}

	void OnMouseDown()
	   {
		 var playerDistance = UnityEngine.Vector3.Distance (player.transform.position, transform.position);

		// The distance check ignores clicks from farther than 6 units, so hovering over the model
		// from across the room does nothing.
		if (playerDistance <= 6){
	   if (PlayerStates.hasTape == "False") {
				audio.PlayOneShot (scaredSound);
				animation.Play ("Scared");
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"HUH! WHO ARE YOU? OH... A FAN MAYBE? I HAVE A HARD TIME WITH PEOPLE BUT I'M GLAD YOU CAME TO SEE ME ANYWAY! LET ME KNOW IF YOU WANT ANYTHING SIGNED.\"";
				animation.PlayQueued ("Sit");
			} else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "False") {
				animation.Play ("Scared");
				audio.PlayOneShot (scaredSound);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"OH! OH! WHERE DID YOU FIND THAT? I THOUGHT ALL THOSE TAPES HAD BEEN DESTROYED IN 'THE GREAT WAR'! QUICK- LET ME SIGN IT! THE VALUE... IS THROUGH THE ROOF!\"";
				ActionBox.dialogue = "> YOU GOT THE TAPE SIGNED! NOW IT'S WORTH EVEN MORE! SOMEBODY WILL DEFINITELY WANT THIS!";
				PlayerStates.tapeSigned = "True";
				UnityEngine.PlayerPrefs.SetString("TapeSigned", "True");
				animation.PlayQueued ("Sit");
			} else if (PlayerStates.hasTape == "True" && PlayerStates.tapeSigned == "True") {
				audio.PlayOneShot (scaredSound);
				TextBox.dialogue = "> (HORRIBLE SCREAMING MURDERER) SAYS: \"PLEASE, YOU GOT WHAT YOU WANTED... LEAVE ME BE...\"";
				}
			}
		}
}
