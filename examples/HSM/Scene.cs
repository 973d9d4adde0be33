// The Unity host's part of Horrible Screaming Murderer: the two scenes its scripts sit in, with their inspector
// fields (Unity's scene files are not in the repository). Used by the start (Program.cs) and by the tests.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Program registers Build and BuildClosing as level builders, and the statics they fill let
/// Program and the tests reach the murderer, the girls and the screen textures.
/// </summary>
public static class Scene
{
	public static readonly List<GameObject> girls = new List<GameObject>();
	public static readonly List<GUITexture> textures = new List<GUITexture>();
	public static GameObject murderer;
	public static Intro intro;
	public static ClosingSequence closing;

	/// <summary>
	/// Puts T on a new object of its own. Each GUITexture made this way is also listed in textures
	/// so that Program can print the enabled ones. A disabled Camera is skipped by Camera.main, and
	/// a disabled GUIText is not put on the screen.
	/// </summary>
	public static T Add<T>(string name, bool enabled) where T : Behaviour
	{
		T c = new GameObject(name).AddComponent<T>();
		c.enabled = enabled;
		if (c is GUITexture) textures.Add(c as GUITexture);
		return c;
	}

	public static void Build()
	{
		// Build runs on every load of Scene, and loading destroys the old objects, so the lists
		// are emptied to drop them before they are refilled.
		girls.Clear();
		textures.Clear();
		intro = new GameObject("Intro").AddComponent<Intro>();
		intro.myTitleImg = Add<GUITexture>("Title image", false);
		intro.myGUIText = Add<GUIText>("Intro text", false);
		intro.myGUITextbox = Add<GUITexture>("Intro text box", false);
		intro.myGUIText.text = "THREE GIRLS WENT OUT FOR A WALK ONE NIGHT.";
		intro.myIntroDialogue2 = "THEY HEARD A HORRIBLE SCREAM.";
		intro.myIntroDialogue3 = "THEY WERE NOT ALONE.";
		intro.myIntroDialogue4 = "RUN!";
		// This is the one text Build makes enabled, so it is on screen from the first frame, but
		// it has no text until a script sets some.
		intro.myMurdererDialogue = Add<GUIText>("Murderer text", true);
		intro.myHSMText2 = "AAAAAAAAAAAH!";
		intro.myHSMText3 = "AAAAAAAAAAAAAAAAAAAAAH!";
		intro.myHSMText4 = "...";
		var places = new[] { new Vector3(0, 0, 10), new Vector3(8, 0, -6), new Vector3(-15, 0, 5) };
		var movements = new PlayerMovement[3];
		var cameras = new Camera[3];
		for (int i = 0; i < 3; i++)
		{
			var girl = new GameObject("Girl" + (i + 1)) { tag = "Girl" + (i + 1) };
			girl.transform.position = places[i];
			var anim = girl.AddComponent<Animation>();
			// Here a clip plays for its length at its speed, so Walk ends after 1 s and Stand
			// after 2 s unless more is queued.
			anim.AddClip(new AnimationClip { name = "Walk", length = 1 }, "Walk");
			anim.AddClip(new AnimationClip { name = "Stand", length = 2 }, "Stand");
			movements[i] = girl.AddComponent<PlayerMovement>();
			// Disabled, so Engine.Frame neither starts nor updates it until it is enabled.
			movements[i].enabled = false;
			movements[i].myPlayerAnim = anim;
			movements[i].myWalking = "Walk";
			movements[i].myStanding = "Stand";
			cameras[i] = Add<Camera>("Girl" + (i + 1) + " Camera", false);
			cameras[i].gameObject.AddComponent<SmoothFollowEdit>().target = girl.transform;
			girls.Add(girl);
		}
		murderer = new GameObject("Horrible Screaming Murderer");
		// This is also the murderer's Collider, the one that GetComponent<Collider> and
		// Physics.Raycast find.
		murderer.AddComponent<CharacterController>();
		var hsm = murderer.AddComponent<HSMScript>();
		// Like the girls' movement, it gets no Start or Update while disabled.
		hsm.enabled = false;
		hsm.myGirl1 = girls[0];
		hsm.myGirl2 = girls[1];
		hsm.myGirl3 = girls[2];
		var murder = murderer.AddComponent<GetMurdered>();
		murder.myAudioSource = murderer.AddComponent<AudioSource>();
		// When a girl dies, Program prints the name of the last one-shot played on this source, so
		// this name appears in its output.
		murder.myScream = new AudioClip { name = "scream" };
		intro.myCam1 = cameras[0];
		intro.myCam2 = cameras[1];
		intro.myCam3 = cameras[2];
		intro.myGirl1 = movements[0];
		intro.myGirl2 = movements[1];
		intro.myGirl3 = movements[2];
		intro.myMurdererCam = Add<Camera>("Murderer Camera", false);
		// Tagged MainCamera but disabled, so Camera.main passes over it until it is enabled.
		intro.myMurdererCam.tag = "MainCamera";
		intro.myHSMScript = hsm;
	}

	/// <summary>
	/// Unlike Build, this does not clear textures, so the Scene textures destroyed on load stay in
	/// the list and test false through Object's bool conversion.
	/// </summary>
	public static void BuildClosing()
	{
		closing = new GameObject("Closing").AddComponent<ClosingSequence>();
		closing.myGUIText = Add<GUIText>("Closing text", false);
		closing.myGUIText.text = "THE MURDERER WENT HOME.";
		closing.myGUITextbox = Add<GUITexture>("Closing text box", false);
		closing.myText2 = "HE HAD A CUP OF TEA.";
		closing.myText3 = "THE END.";
	}
}
