// The start of Horrible Screaming Murderer. It does only the Unity host's part: Scene.cs builds the scenes; here it
// clicks, runs frames and delivers the murderer's contacts as Unity's physics would, and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static string shown = "", level = "";

	static void Main()
	{
		Engine.Level("Scene", Scene.Build);
		Engine.Level("ClosingScene", Scene.BuildClosing);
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
			foreach (GameObject girl in Scene.girls.Where(g => g && Vector3.Distance(g.transform.position, Scene.murderer.transform.position) < 1))
			{
				Engine.Trigger(Scene.murderer, girl);
				Console.WriteLine("* " + girl.name + " is murdered (" + Scene.murderer.GetComponent<AudioSource>().oneShots.Last().name + ")");
			}
		}
		Show();
		Engine.Run(0.6f);
		Show();
		while (!Engine.quit) Click();
		Console.WriteLine("* the game quits");
	}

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
		string now = string.Join("\n", new[] { Engine.Text() }.Concat(Scene.textures.Where(t => t && t.enabled).Select(t => "[" + t.name + "]")).Where(t => t != ""));
		if (now != shown && now != "") Console.WriteLine(now);
		shown = now;
	}
}
