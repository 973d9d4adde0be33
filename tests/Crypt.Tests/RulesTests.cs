/*
 * Checks game rules that live in static player state and PlayerPrefs: the once-a-day bowl blessing
 * and pilgrime item drops, the caps on gold and piss, the menu Continue button restoring a save,
 * and the intro's timed handover to the House.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void OncePerDay_TheHolyBowlPays50Gold_PissedOnCharactersDropTheirItem()
	{
		GameObject bowl = null;
		GoldBugTemple priestess = null;
		PissOnCharacter pilgrime = null;
		Game.Play("Bug Temple", () =>
		{
			var holy = Game.Add<HolyBowlPiss>("Holy Bowl");
			holy.bowlObj = bowl = holy.gameObject;
			holy.pissInBowl = Game.Hidden("Piss In Bowl");
			priestess = Game.Add<GoldBugTemple>("Bug Priestess", 1);
			priestess.gameObject.AddComponent<AudioSource>();
			pilgrime = Game.Add<PissOnCharacter>("Pilgrime", -1);
			pilgrime.pissItem = Engine.Prefab("Burg");
			pilgrime.pissItem.AddComponent<Rigidbody>();
			pilgrime.pissDialogueItemUnobtained = "> (PILGRIME) SAYS: \"NO!\"";
			pilgrime.pissDialogueNoItem = "> (PILGRIME) SAYS: \"STOP!\"";
		});
		const string worship = "> (BUG PRIESTESS) SAYS: \"HAVE YOU COME TO WORSHIP TODAY? PISS IN THE HOLY BOWL IN FRONT OF ME TO RECEIVE THE BLESSING OF THE GODDESS.\"";
		Game.Click(priestess);
		Assert.Equal(worship, TextBox.dialogue);
		// Forty-nine hits pay nothing, and the fiftieth pays 50 gold, removes the bowl and starts
		// the priestess's blessing.
		Game.Hit(bowl.transform, "Piss(Clone)", 49, true);
		Engine.Frame();
		Assert.Equal(0, PlayerStates.gold);
		Game.Hit(bowl.transform, "Piss(Clone)", 1, true);
		Engine.Run(0.1f);
		Assert.Equal(50, PlayerStates.gold);
		Assert.False(bowl);
		Assert.StartsWith("> (BUG PRIESTESS) SAYS: \"REJOICE!", TextBox.dialogue);
		Game.Click(priestess);
		Assert.Equal("> (BUG PRIESTESS) SAYS: \"YOU HAVE ALREADY RECEIVED YOUR BLESSING TODAY!\"", TextBox.dialogue);
		// The bowl stays gone after a same-day reload.
		Game.Reload();
		Assert.False(bowl);

		int hits = 0;
		for (; hits < 1000 && GameObject.Find("Burg(Clone)") == null; hits++) Game.Hit(pilgrime, "Piss(Clone)", 1);
		// The range shows the drop neither comes on the first hit nor never comes.
		Assert.InRange(hits, 2, 999);
		Assert.Equal("> (PILGRIME) SAYS: \"NO!\"", TextBox.dialogue);
		// The dropped item is pushed with velocity (0, 0, -1).
		Assert.Equal(new Vector3(0, 0, -1), GameObject.Find("Burg(Clone)").rigidbody.velocity);
		Game.Reload();
		// After the drop, a reload and a hundred more hits only give the no-item line and no
		// second item.
		Game.Hit(pilgrime, "Piss(Clone)", 100);
		Assert.Equal("> (PILGRIME) SAYS: \"STOP!\"", TextBox.dialogue);
		Assert.Null(GameObject.Find("Burg(Clone)"));

		// A new day restores the bowl, another 50 hits bring gold to 100, and the pilgrime drops
		// its item again.
		Schedule.day = 2;
		Game.Reload();
		Assert.True(bowl);
		Game.Click(priestess);
		Assert.Equal(worship, TextBox.dialogue);
		Game.Hit(bowl.transform, "Piss(Clone)", 50, true);
		Engine.Frame();
		Assert.Equal(100, PlayerStates.gold);
		for (hits = 0; hits < 1000 && GameObject.Find("Burg(Clone)") == null; hits++) Game.Hit(pilgrime, "Piss(Clone)", 1);
		Assert.NotNull(GameObject.Find("Burg(Clone)"));
	}

	[Fact]
	public void Limits_GoldAndPissAreHeldToWhatWalletsAndBladderHold()
	{
		Game.Play("House");
		PlayerStates.gold = 150;
		PlayerStates.piss = 130;
		Engine.Frame();
		// With the starting wallet and bladder, both values are held at 100 and the HUD shows "100
		// / 100".
		Assert.Equal(new[] { 100, 100 }, new[] { PlayerStates.gold, PlayerStates.piss });
		Assert.Contains("100 / 100", Engine.Text());
		// Two wallets allow 200, so 250 becomes 200. Three piss upgrades raise the bladder to 300,
		// so 130 is kept.
		PlayerStates.wallet = 2;
		PlayerStates.pissUpgrades = 3;
		PlayerStates.gold = 250;
		PlayerStates.piss = 130;
		Engine.Frame();
		Assert.Equal(new[] { 200, 130 }, new[] { PlayerStates.gold, PlayerStates.piss });
		Assert.Contains("130 / 300", Engine.Text());
	}

	[Fact]
	public void Continue_DoesNothingBeforeAGameWasPlayed_ThenRestoresEverySavedState()
	{
		Game.Reset();
		Engine.Level("Menu", Host.Menu);
		Game.Reload("Menu");
		// Before GamePlayed is saved, Continue stays on the menu and spawns no player.
		Engine.ClickButton("Continue");
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Null(GameObject.Find("First Person Controller(Clone)"));

		var ints = new[] { "savedHunger", "savedPiss", "Wallets", "Bugs", "mdPoints", "Crumbs", "Seeds", "Meats", "Bones", "Gold", "TearOfGodCount", "GlitchCount", "Relics", "PilgrimesToConvert", "PissUpgrades", "savedDay" };
		// Each int key gets i + 2, giving distinct values 2 to 17, so the state list below must
		// follow the key order exactly.
		for (int i = 0; i < ints.Length; i++) PlayerPrefs.SetInt(ints[i], i + 2);
		var strings = new[] { "WorldEnded", "WorldGlitched", "WorldDebugged", "HasTape", "HasLeyakKey", "TapeSigned", "HasPorpHelmet", "IsCyborg" };
		foreach (string key in strings) PlayerPrefs.SetString(key, "True");
		PlayerPrefs.SetInt("GamePlayed", 1);
		PlayerPrefs.SetString("LastLevel", "Crypt");
		Game.Reload("Menu");
		Engine.ClickButton("Continue");
		// Two frames pass before the saved last level, Crypt, is checked.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Crypt", Application.loadedLevelName);
		Assert.Equal(Enumerable.Range(2, ints.Length), new[] { PlayerStates.hunger, PlayerStates.piss, PlayerStates.wallet, PlayerStates.bugs, PlayerStates.mdPoints,
			PlayerStates.crumbs, PlayerStates.seeds, PlayerStates.meats, PlayerStates.bones, PlayerStates.gold, PlayerStates.tearOfGodCount, PlayerStates.glitchCount,
			PlayerStates.relics, PlayerStates.pilgrimesToConvert, PlayerStates.pissUpgrades, Schedule.day });
		Assert.All(new[] { PlayerStates.worldEnded, PlayerStates.worldGlitched, PlayerStates.worldDebugged, PlayerStates.hasTape, PlayerStates.hasLeyakKey,
			PlayerStates.tapeSigned, PlayerStates.hasPorpHelmet, PlayerStates.isCyborg }, s => Assert.Equal("True", s));
		// With IsCyborg saved and saved hunger 2, the cyborg's empty body is the one shown.
		Assert.True(GameObject.Find("First Person Controller(Clone)").transform.Find("BorgEmpty").gameObject.activeSelf);
	}

	[Fact]
	public void Intro_WithoutZTheGameStartsAfterTheLastLine()
	{
		Game.Reset();
		Engine.Level("Intro", Host.Intro);
		Game.Reload("Intro");
		// At 38 seconds both figures are present. At 52.9 seconds the goddess's last line shows
		// while the Intro is still loaded, and by 53.1 seconds the House has loaded with a player.
		Engine.Run(38);
		Assert.True(GameObject.Find("Chaos God") && GameObject.Find("Goddess Relic"));
		Engine.Run(14.9f);
		Assert.StartsWith("> (GODDESS MORONIA) SAYS: \"YOU HAVE 50 DAYS", TextBox.dialogue);
		Assert.Equal("Intro", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("House", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("First Person Controller(Clone)"));
	}
}
