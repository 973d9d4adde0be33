// The start of the Crypt game. It does only the Unity host's part (Host.cs builds the scenes; here the player's clicks,
// keys and frames) and prints what a player would see: the dialogue and action boxes, the resources box, the room
// name, the piss bar and the enabled GUITexts, all drawn by the game's own scripts.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static string shown = "";

	static void Main()
	{
		Host.Prefabs();
		Engine.Level("Menu", Host.Menu);
		Engine.Level("Intro", Host.Intro);
		Engine.Level("House", Host.House);
		// Loading needs the levels registered above.
		Application.LoadLevel("Menu");
		Step("the menu", 0.1f);

		Console.WriteLine("> click \"New Game\"");
		Engine.ClickButton("New Game");
		Step("the intro", 12);
		Engine.Press("z");
		Step("z skips the intro", 0.5f);

		Click("Gold Bars");
		Click("Mart Donald's");
		Press("1");
		Click("Mart Donald's");
		Press("2");
		Click("Bed");
		Step("sleeping", 1.5f);
		Press("Esc");
		Console.WriteLine(Engine.quit ? "* the game quits" : "* the game is still running");
	}

	static void Click(string name)
	{
		Console.WriteLine("> click " + name);
		Engine.Click(GameObject.Find(name));
		// A tenth of a second lets the click's effects show on the screen.
		Step(null, 0.1f);
	}

	static void Press(string key)
	{
		Console.WriteLine("> press " + key);
		Engine.Press(key);
		Step(null, 0.1f);
	}

	// Runs the frames and prints each screen that differs from the last one.
	static void Step(string what, float seconds)
	{
		if (what != null) Console.WriteLine("> " + what);
		// The 1e-4 margin keeps float rounding in Time.time from running one frame past the
		// requested time.
		for (double end = Time.time + seconds - 1e-4; Time.time < end; )
		{
			Engine.Frame();
			string screen = "[" + Application.loadedLevelName + "] " + Engine.Text().Replace("\n", "\n    ");
			// Only screens that changed are printed; shown keeps the last one.
			if (screen != shown) Console.WriteLine(shown = screen);
		}
	}
}
