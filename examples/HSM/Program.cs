// The start of Horrible Screaming Murderer. It does only the Unity host's part: builds the scenes the scripts sit in
// (the scene files are not in the repository), clicks, runs frames and delivers the murderer's contacts as Unity's
// physics would, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	static readonly List<GameObject> girls = new List<GameObject>();
	static readonly List<GUITexture> textures = new List<GUITexture>();
	static GameObject murderer;
	static string shown = "", level = "";

	static void Main()
	{
		Engine.Level("Scene", BuildScene);
		Engine.Level("ClosingScene", BuildClosingScene);
		Application.LoadLevel("Scene");
		Engine.Frame();
		Engine.Run(2);
		Show();
		Engine.Run(5.2f);
		Show();
		for (int page = 0; page < 4; page++) Click();
		for (int page = 0; page < 3; page++) Click();
		for (float t = 0; t < 60 && Application.loadedLevelName == "Scene"; t += 0.02f)
		{
			Engine.Frame();
			foreach (GameObject girl in girls.Where(g => g && Flat(g.transform.position - murderer.transform.position) < 1))
			{
				Engine.Trigger(murderer, girl);
				Console.WriteLine("* " + girl.name + " is murdered (" + murderer.GetComponent<AudioSource>().oneShots.Last().name + ")");
			}
		}
		Show();
		Engine.Run(0.6f);
		Show();
		while (!Engine.quit) Click();
		Console.WriteLine("* the game quits");
	}

	static float Flat(Vector3 v) { return new Vector3(v.x, 0, v.z).magnitude; }

	static void Click()
	{
		Engine.Press("mouse 0");
		Engine.Frame();
		Show();
		Engine.Run(0.5f);
	}

	// Prints the level when it changes and the screen's text (the enabled GUITexts and GUITextures) when it changes.
	static void Show()
	{
		if (level != Application.loadedLevelName) Console.WriteLine("[level " + (level = Application.loadedLevelName) + "]");
		string now = string.Join("\n", new[] { Engine.Text() }.Concat(textures.Where(t => t && t.enabled).Select(t => "[" + t.name + "]")).Where(t => t != ""));
		if (now != shown && now != "") Console.WriteLine(now);
		shown = now;
	}

	static T Add<T>(string name, bool enabled) where T : Behaviour
	{
		T c = new GameObject(name).AddComponent<T>();
		c.enabled = enabled;
		if (c is GUITexture) textures.Add(c as GUITexture);
		return c;
	}

	static void BuildScene()
	{
		var intro = new GameObject("Intro").AddComponent<Intro>();
		intro.myTitleImg = Add<GUITexture>("Title image", false);
		intro.myGUIText = Add<GUIText>("Intro text", false);
		intro.myGUITextbox = Add<GUITexture>("Intro text box", false);
		intro.myGUIText.text = "THREE GIRLS WENT OUT FOR A WALK ONE NIGHT.";
		intro.myIntroDialogue2 = "THEY HEARD A HORRIBLE SCREAM.";
		intro.myIntroDialogue3 = "THEY WERE NOT ALONE.";
		intro.myIntroDialogue4 = "RUN!";
		intro.myMurdererDialogue = Add<GUIText>("Murderer text", true);
		intro.myHSMText2 = "AAAAAAAAAAAH!";
		intro.myHSMText3 = "AAAAAAAAAAAAAAAAAAAAAH!";
		intro.myHSMText4 = "...";
		girls.Clear();
		var places = new[] { new Vector3(0, 0, 10), new Vector3(8, 0, -6), new Vector3(-15, 0, 5) };
		var movements = new PlayerMovement[3];
		var cameras = new Camera[3];
		for (int i = 0; i < 3; i++)
		{
			var girl = new GameObject("Girl" + (i + 1)) { tag = "Girl" + (i + 1) };
			girl.transform.position = places[i];
			var anim = girl.AddComponent<Animation>();
			anim.AddClip(new AnimationClip { name = "Walk", length = 1 }, "Walk");
			anim.AddClip(new AnimationClip { name = "Stand", length = 2 }, "Stand");
			movements[i] = girl.AddComponent<PlayerMovement>();
			movements[i].enabled = false;
			movements[i].myPlayerAnim = anim;
			movements[i].myWalking = "Walk";
			movements[i].myStanding = "Stand";
			cameras[i] = Add<Camera>("Girl" + (i + 1) + " Camera", false);
			cameras[i].gameObject.AddComponent<SmoothFollowEdit>().target = girl.transform;
			girls.Add(girl);
		}
		murderer = new GameObject("Horrible Screaming Murderer");
		murderer.AddComponent<CharacterController>();
		var hsm = murderer.AddComponent<HSMScript>();
		hsm.enabled = false;
		hsm.myGirl1 = girls[0];
		hsm.myGirl2 = girls[1];
		hsm.myGirl3 = girls[2];
		var murder = murderer.AddComponent<GetMurdered>();
		murder.myAudioSource = murderer.AddComponent<AudioSource>();
		murder.myScream = new AudioClip { name = "scream" };
		intro.myCam1 = cameras[0];
		intro.myCam2 = cameras[1];
		intro.myCam3 = cameras[2];
		intro.myGirl1 = movements[0];
		intro.myGirl2 = movements[1];
		intro.myGirl3 = movements[2];
		intro.myMurdererCam = Add<Camera>("Murderer Camera", false);
		intro.myMurdererCam.tag = "MainCamera";
		intro.myHSMScript = hsm;
	}

	static void BuildClosingScene()
	{
		var closing = new GameObject("Closing").AddComponent<ClosingSequence>();
		closing.myGUIText = Add<GUIText>("Closing text", false);
		closing.myGUIText.text = "THE MURDERER WENT HOME.";
		closing.myGUITextbox = Add<GUITexture>("Closing text box", false);
		closing.myText2 = "HE HAD A CUP OF TEA.";
		closing.myText3 = "THE END.";
	}
}
