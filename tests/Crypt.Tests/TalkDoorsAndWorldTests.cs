/*
 * Runs game components through a test host: each test loads a level with Game.Play, adds
 * components with Game.Add, steps time with Engine.Frame or Engine.Run, clicks or triggers
 * objects, then checks the shown dialogue, the loaded level, the player's transform and the saved
 * PlayerPrefs. Several steps depend on static flags such as PlayerStates.worldGlitched and
 * worldDebugged, which earlier steps change and later steps set by hand. TalkUntilCorrupt repeats
 * talks until the glitched flag leaves "False", and Bed builds the sleeping door used by two
 * tests.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TalkDoorsAndWorldTests
{
	const string Line = "> (SKELETON) SAYS: \"GOOD DAY.\"";

	// Talks to fresh characters until the save is corrupt; returns what they said.
	static string[] TalkUntilCorrupt<T>(Action<T> setUp) where T : MonoBehaviour
	{
		// The Glitch prefab is fetched once and written into each talker's public field named
		// "glitch" by reflection, so T must declare that field; otherwise GetField returns null
		// and the SetValue call throws.
		GameObject glitch = Engine.Prefab("Glitch");
		var said = new System.Collections.Generic.List<string>();
		// The cap of 1000 keeps the loop finite if the flag never changes. The condition is
		// checked before the first talk, so the array is empty if the flag is already anything but
		// the exact string "False".
		for (int i = 0; i < 1000 && PlayerStates.worldGlitched == "False"; i++)
		{
			T talker = Game.Add<T>("Talker");
			talker.gameObject.AddComponent<AudioSource>();
			typeof(T).GetField("glitch").SetValue(talker, glitch);
			setUp(talker);
			// One frame runs after setup and before the click, so the new component has run once
			// with its glitch and dialogue already set.
			Engine.Frame();
			Game.Click(talker);
			said.Add(TextBox.dialogue);
			// Each talker is destroyed after one click, so every round talks to a newly added
			// object.
			UnityEngine.Object.Destroy(talker.gameObject);
		}
		return said.ToArray();
	}

	/// <summary>
	/// A Door named Bed whose target level is House; its callers expect a click to start a new day,
	/// to starve the player, or on day 49 to load Above The Earth.
	/// </summary>
	static Door Bed()
	{
		var bed = Game.Add<Door>("Bed", 0, 1);
		bed.gameObject.AddComponent<AudioSource>();
		bed.levelName = "House";
		return bed;
	}

	[Fact]
	public void Talk_LinesHatTipsGlitchErrorsAndTheOtherTalkers()
	{
		Game.Play("Crypt");
		// Every talker gets the same Line, so any other entry is an error. The 6 error lines plus
		// the final corrupt-save line make 7, and said.Length - 7 counts the rest; for example, 20
		// talks would give 13 copies of Line.
		string[] said = TalkUntilCorrupt<Dialogue>(d => d.dialogue = Line);
		Assert.Equal(6, said.Count(s => s == "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\""));
		Assert.Equal("> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"", said.Last());
		Assert.Equal(said.Length - 7, said.Count(s => s == Line));
		// GlitchCount of 7 matches those 7 error messages, and the saved WorldGlitched "True" is
		// what ended the loop.
		Assert.Equal(7, PlayerPrefs.GetInt("GlitchCount"));
		Assert.Equal("True", PlayerPrefs.GetString("WorldGlitched"));
		Assert.NotNull(GameObject.Find("Glitch(Clone)"));
		var talker = Game.Add<Dialogue>("Skeleton");
		talker.gameObject.AddComponent<AudioSource>();
		talker.dialogue = Line;
		Engine.Frame();
		Game.Click(talker);
		// In the glitched world a fresh talker is expected to show "0x0000" plus four lowercase
		// letters or digits instead of its line, and its last one-shot is the clip named Glitch.
		Assert.Matches("^0x0000[0-9a-z]{4}$", TextBox.dialogue);
		Assert.Equal("Glitch", talker.audio.oneShots.Last().name);

		// The flags are set by hand to leave the glitched state and enter the debugged one. The
		// talker below is then expected to take the Cowboy texture and end its line with " and
		// tips their hat.".
		PlayerStates.worldGlitched = "False";
		PlayerStates.worldDebugged = "True";
		talker = Game.Add<Dialogue>("Skeleton");
		talker.dialogue = Line;
		talker.gameObject.AddComponent<Renderer>();
		// The neighbor's line depends on whether the object named Piss Maniac exists: it complains
		// while it is present and says it misses him once it is destroyed.
		var neighbor = Game.Add<PissNeighborDialogue>("Medium Pilgrime", 1);
		neighbor.gameObject.AddComponent<AudioSource>();
		GameObject maniac = Host.Make("Piss Maniac", 9, 1, 9);
		Engine.Frame();
		Assert.Equal("Cowboy", talker.renderer.material.mainTexture.name);
		Game.Click(talker);
		Assert.Equal(Line + " and tips their hat.", TextBox.dialogue);
		Game.Click(neighbor);
		Assert.Equal("> (MEDIUM PILGRIME) SAYS: \"THAT WEIRD PISS-GUY NEXT DOOR IS ALWAYS FREAKING ME OUT\" and tips their hat.", TextBox.dialogue);
		UnityEngine.Object.Destroy(maniac);
		Game.Click(neighbor);
		Assert.Equal("> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\" and tips their hat.", TextBox.dialogue);

		// These are all added before one shared frame. Mewl and Glitch Guy are expected to show
		// their dialogue unchanged, with no hat tip even in debug mode; each jukebox click toggles
		// playback; one click gives the crate a velocity of (0, 0, 5).
		var mewl = Game.Add<Mewl>("Mewl", 2);
		mewl.dialogue = "> (MEWL) SAYS: \"MEWL.\"";
		var glitchTalk = Game.Add<GlitchDialogue>("Glitch Guy", 3);
		glitchTalk.dialogue = "> (GLITCH) SAYS: \"0x0000\"";
		var joe = Game.Add<DetectiveJoe>("Detective Joe", -1);
		joe.gameObject.AddComponent<Animation>();
		var jukebox = Game.Add<Jukebox>("Jukebox", -2);
		jukebox.gameObject.AddComponent<AudioSource>();
		var crate = Game.Add<Push>("Crate", 0, 2);
		crate.gameObject.AddComponent<Rigidbody>();
		// Both radios use lowTime 2 and endTime 4, but only this one has playAtStartup. So after
		// the first frame it has one one-shot and the quiet radio none, and after 2.05 s, just
		// past lowTime, each has one more.
		var radio = Game.Add<PlayClipAtInterval>("Radio", 20, 20);
		radio.gameObject.AddComponent<AudioSource>();
		radio.playAtStartup = true;
		radio.lowTime = 2;
		radio.endTime = 4;
		var quietRadio = Game.Add<PlayClipAtInterval>("Quiet Radio", 20, 22);
		quietRadio.gameObject.AddComponent<AudioSource>();
		quietRadio.lowTime = 2;
		quietRadio.endTime = 4;
		Engine.Frame();
		Game.Click(mewl);
		Assert.Equal(mewl.dialogue, TextBox.dialogue);
		Game.Click(glitchTalk);
		Assert.Equal(glitchTalk.dialogue, TextBox.dialogue);
		Game.Click(joe);
		Assert.StartsWith("> (DETECTIVE JOE) SAYS: \"I OVERHEARD SOME", TextBox.dialogue);
		Game.Click(jukebox);
		Assert.True(jukebox.audio.isPlaying);
		Game.Click(jukebox);
		Assert.False(jukebox.audio.isPlaying);
		Game.Click(crate);
		Assert.Equal(new Vector3(0, 0, 5), crate.rigidbody.velocity);
		Assert.Single(radio.audio.oneShots);
		Assert.Empty(quietRadio.audio.oneShots);
		Engine.Run(2.05f);
		Assert.Equal(2, radio.audio.oneShots.Count);
		Assert.Single(quietRadio.audio.oneShots);
	}

	[Fact]
	public void Talk_TheNeighborsGlitchErrorsCorruptTheSaveAfterFour()
	{
		Game.Play("Pilgrime Village");
		string[] said = TalkUntilCorrupt<PissNeighborDialogue>(n => { });
		Assert.Equal(4, said.Count(s => s == "> (ERROR) SAYS: \"TEXT NO LOAD SORRY I ERROR TRY A FURTHER\""));
		Assert.Equal("> (ERROR) SAYS: \"SAVE FILE CORRUPT SORRY BAD WRITE START NEW GAIN WATCH OUT\"", said.Last());
		Assert.Contains("> (MEDIUM PILGRIME) SAYS: \"I AM BEGINNING TO MISS THAT PISS-GUY NEXT DOOR. I SHOULD HAVE VALUED HIM MORE.\"", said);
	}

	[Fact]
	public void DoorsAndDays_DoorsMoveThePlayer_BedStartsADay_LockedAndGlitchDoorsBeamsAndFalls()
	{
		Game.Play("House");
		var door = Game.Add<Door>("Front Door");
		door.gameObject.AddComponent<AudioSource>();
		// The asserts show that the player arrives at (x, y, z) and turns to yaw yy.
		door.levelName = "Crypt Plains";
		door.x = 4;
		door.y = 1;
		door.z = 5;
		door.yy = 90;
		Engine.Frame();
		Game.Click(door);
		// The level still reads House at 0.9 s and has changed by 1.05 s, so the load comes
		// between the two. Afterward the door's volume is near zero.
		Engine.Run(0.9f);
		Assert.Equal("House", Application.loadedLevelName);
		Engine.Run(0.15f);
		Assert.Equal("Crypt Plains", Application.loadedLevelName);
		Assert.Equal(new Vector3(4, 1, 5), Game.player.transform.position);
		Assert.Equal(90, Game.player.transform.eulerAngles.y, 2);
		Assert.InRange(door.audio.volume, 0, 0.05f);

		var bed = Bed();
		var leyak = Game.Add<LeyakDoor>("Leyak Door", 2);
		leyak.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		// The Leyak door does not move the player. It shows a locked note and carries the tag
		// Inspectable.
		Game.Click(leyak);
		Assert.Equal("> (YOU) SAYS: \"IT'S LOCKED! A NOTE LODGED IN THE DOOR SAYS: 'ROB LEYAK'S SPOT - BUG OFF!'... HOW UNPLEASANT.\"", TextBox.dialogue);
		Assert.Equal("Inspectable", leyak.tag);
		Game.Click(bed);
		// Sleeping reloads House, sets the day to 2 and the hunger to 75, and saves both values
		// under savedDay and savedHunger.
		Engine.Run(1.05f);
		Assert.Equal("House", Application.loadedLevelName);
		Assert.Equal(new[] { 2, 75 }, new[] { Schedule.day, PlayerStates.hunger });
		Assert.Equal(new[] { 2, 75 }, new[] { PlayerPrefs.GetInt("savedDay"), PlayerPrefs.GetInt("savedHunger") });
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);

		// With the world glitched, the same door to Crypt Plains is expected to load the level
		// named "0x0000666F" and put the player at (-32, -62.25, 100).
		PlayerStates.worldGlitched = "True";
		door = Game.Add<Door>("Front Door");
		door.gameObject.AddComponent<AudioSource>();
		door.levelName = "Crypt Plains";
		Engine.Frame();
		Game.Click(door);
		Engine.Run(1.05f);
		Assert.Equal("0x0000666F", Application.loadedLevelName);
		Assert.Equal(new Vector3(-32, -62.25f, 100), Game.player.transform.position);

		Game.player.transform.position = new Vector3(0, 1, 0);
		// A GlitchDoor with x 7 moves the player to (7, 0, 0) after the delay, without the
		// level-load asserts used by the plain door.
		var glitchDoor = Game.Add<GlitchDoor>("Glitch Door", 0, 1);
		glitchDoor.x = 7;
		var fall = Game.Add<GlitchWorldFall>("Glitch World Floor", 7, 7);
		Engine.Frame();
		Game.Click(glitchDoor);
		Engine.Run(1.05f);
		Assert.Equal(new Vector3(7, 0, 0), Game.player.transform.position);
		// When the player falls through the floor, they return to the glitch-world spawn point and
		// see a GOD message. When BigGlitchBod falls through, the flags at once switch to debugged
		// and not glitched, and House loads 1.05 s later.
		Engine.Trigger(fall.gameObject, Game.player);
		Engine.Run(1.05f);
		Assert.Equal(new Vector3(-32, -62.25f, 100), Game.player.transform.position);
		Assert.StartsWith("> (GOD) SAYS: \"YOU HAVE FALLEN", TextBox.dialogue);
		var bigGlitch = Host.Make("BigGlitchBod", 7, 1, 7);
		bigGlitch.AddComponent<Collider>();
		Engine.Trigger(fall.gameObject, bigGlitch);
		Assert.Equal(new[] { "True", "False" }, new[] { PlayerStates.worldDebugged, PlayerStates.worldGlitched });
		Engine.Run(1.05f);
		Assert.Equal("House", Application.loadedLevelName);

		// The beam moves the player within the level to (-4, -3, -39). The portal loads Hellzone
		// at (-10.2, -3.5, 10), which is the same spot the starvation test expects.
		var portal = Game.Add<HellPortal>("Hell Portal", 5, 5);
		var beam = Game.Add<CryptOfficesBeam>("Crypt Offices Beam", 6, 6);
		Engine.Frame();
		Engine.Trigger(beam.gameObject, Game.player);
		Engine.Run(1.05f);
		Assert.Equal(new Vector3(-4, -3, -39), Game.player.transform.position);
		Engine.Trigger(portal.gameObject, Game.player);
		Engine.Run(1.05f);
		Assert.Equal("Hellzone", Application.loadedLevelName);
		Assert.Equal(new Vector3(-10.2f, -3.5f, 10), Game.player.transform.position);
	}

	[Fact]
	public void Bed_StarvesToHellzoneAtNoHunger_AboveTheEarthFromDay49()
	{
		Game.Play("House");
		// At hunger 25 the bed starves the player: Hellzone loads, a GOD message shows, and hunger
		// is reset to 100 and saved.
		PlayerStates.hunger = 25;
		var bed = Bed();
		Engine.Frame();
		Game.Click(bed);
		Engine.Run(1.05f);
		Assert.Equal("Hellzone", Application.loadedLevelName);
		Assert.StartsWith("> (GOD) SAYS: YOU HAVE STARVED TO DEATH!", TextBox.dialogue);
		Assert.Equal(100, PlayerStates.hunger);
		Assert.Equal(100, PlayerPrefs.GetInt("savedHunger"));
		Assert.Equal(new Vector3(-10.2f, -3.5f, 10), Game.player.transform.position);

		// From day 49 the bed loads Above The Earth at (0, 18, 96) and the day stays at 49 instead
		// of advancing.
		Schedule.day = 49;
		Game.player.transform.position = new Vector3(0, 1, 0);
		bed = Bed();
		Engine.Frame();
		Game.Click(bed);
		Engine.Run(1.05f);
		Assert.Equal("Above The Earth", Application.loadedLevelName);
		Assert.Equal(49, Schedule.day);
		Assert.Equal(new Vector3(0, 18, 96), Game.player.transform.position);
	}

	[Fact]
	public void WorldState_ByDayAndFlags_AndTheStarvationWarning()
	{
		// The setup callback stores its objects in these locals, so the same references are
		// checked after the first load and again after Game.Reload.
		GameObject phase = null, elizabeth = null, summoned = null, bowl = null, hsm = null, cowboy = null, truck = null, entrance = null, deactivated = null, skeletal = null, cyborg = null;
		GameObject[] grates = null;
		PilgrimeSwitcher pilgrime = null;
		Game.Play("Crypt Plains", () =>
		{
			var p = Game.Add<Phase>("Phase Two");
			p.phaseStart = 10;
			p.nextPhaseStart = 20;
			phase = p.gameObject;
			elizabeth = Game.Add<ElizabethOffDay>("Elizabeth").gameObject;
			var summoning = Game.Add<ElizabethSummoning>("Summoned Elizabeth");
			summoning.bowlObj = bowl = Host.Make("Ritual Bowl", 1, 1, 1);
			summoned = summoning.gameObject;
			hsm = Game.Add<HSM>("Horrible Screaming Murderer").gameObject;
			cowboy = Game.Add<DebugModeActivate>("Cowboy").gameObject;
			var t = Game.Add<MewlTruck>("Mewl Truck");
			t.movedSpot = Host.Make("Moved Spot", 20, 1, 20);
			t.mewlEntrance = entrance = Game.Hidden("Mewl Entrance");
			truck = t.gameObject;
			grates = new[] { Game.Add<CityGrateAlphaState>("Grate Alpha").gameObject, Game.Add<CityGrateBetaState>("Grate Beta").gameObject, Game.Add<CityGrateOmegaState>("Grate Omega").gameObject };
			deactivated = Game.Add<DeactivateOnStart>("Hint").gameObject;
			pilgrime = Game.Add<PilgrimeSwitcher>("Pilgrime", 3, 3);
			pilgrime.skeletalPilgrime = skeletal = Host.Make("Skeletal Pilgrime", 3, 1, 3);
			pilgrime.cyborgPilgrime = cyborg = Host.Make("Cyborg Pilgrime", 3, 1, 3);
		});
		// The expected booleans match the object array by position. For example, after the reload
		// index 1 (elizabeth) and index 11 (skeletal) turn off, while index 12 (cyborg) turns on.
		Assert.Equal(new[] { false, true, false, false, false, false, false, false, false, false, false, true, false },
			new[] { phase, elizabeth, summoned, bowl, hsm, cowboy, entrance, grates[0], grates[1], grates[2], deactivated, skeletal, cyborg }.Select(o => o.activeSelf));
		Assert.Equal(new Vector3(0, 1, 3), truck.transform.position);

		// Day 15 lies between phaseStart 10 and nextPhaseStart 20, and Phase Two is expected to
		// turn active. Each grate is opened through its PlayerPrefs key, such as
		// CityGrateAlphaOpen.
		Schedule.day = 15;
		PlayerStates.worldDebugged = "True";
		foreach (string grate in new[] { "Alpha", "Beta", "Omega" }) PlayerPrefs.SetString("CityGrate" + grate + "Open", "True");
		pilgrime.pilgrimeTurnedCyborgState = true;
		// Hunger 25 is expected to turn on fog at density 0.035, show PlayerEmpty instead of
		// PlayerFull, and show the GOD warning.
		PlayerStates.hunger = 25;
		Game.Reload();
		Assert.Equal(new[] { true, false, true, true, true, true, true, true, true, true, false, false, true },
			new[] { phase, elizabeth, summoned, bowl, hsm, cowboy, entrance, grates[0], grates[1], grates[2], deactivated, skeletal, cyborg }.Select(o => o.activeSelf));
		Assert.Equal(new Vector3(20, 1, 20), truck.transform.position);
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.035f, RenderSettings.fogDensity);
		Assert.True(Game.player.transform.Find("PlayerEmpty").gameObject.activeSelf);
		Assert.False(Game.player.transform.Find("PlayerFull").gameObject.activeSelf);
		Assert.StartsWith("> (GOD) SAYS: \"LOOK. I KNOW YOU'RE DEPRESSED.", TextBox.dialogue);
	}
}
