/*
 * Drives the garden, pickup and piss scripts through Game.Play, which resets the engine and the
 * game's statics and spawns the player, crosshair and manager into a named level. The tests then
 * click, press keys, deliver collisions and move the day forward, and check PlayerStates, the
 * dialogue statics and which objects are active after each step. Garden wires one plot to every
 * planting and keeps them in static fields, so Plant, Days and the asserts all reach the same
 * objects. The tests share static state and one engine, which is why Game.cs turns off parallel
 * test runs.
 */
using UnityEngine;
using Xunit;

public class GardenPickupAndPissTests
{
	/// <summary>
	/// Filled by Garden each time a test plays the Garden level, so a later Play overwrites them;
	/// both garden tests read them through these statics.
	/// </summary>
	static GameObject plot, apple, meat, hedron, bread, bush, corpse, corpseFull, bartHead, bart;

	// A garden plot with its plantings as the scene has them: all active, each hiding itself until planted.
	static void Garden()
	{
		// The planting menu must exist before the plot is clicked, since the first test finds it
		// by name and expects its Text child to be shown by the click.
		Host.SelectionMenu("plantSelectionMenu", "Text", typeof(PlantSelectionMenu));
		var p = Game.Add<GardenPlot>("Garden Plot");
		p.gameObject.AddComponent<AudioSource>();
		plot = p.gameObject;
		var a = Game.Add<RemoveApple>("Apple Tree");
		a.plot = plot;
		var m = Game.Add<Meat>("Meat Sapling");
		var mh = Game.Add<RemoveMeat>("Meat Hedron");
		mh.plot = plot;
		m.meatHedron = mh.gameObject;
		var b = Game.Add<Bread>("Bread Sapling");
		var bb = Game.Add<RemoveBread>("Bread Bush");
		bb.plot = plot;
		b.breadBush = bb.gameObject;
		var c = Game.Add<Corpse>("Corpse Sapling");
		var cf = Game.Add<RemoveCorpse>("Grown Corpse");
		cf.plot = plot;
		var bf = Game.Add<RemoveBart>("Bart");
		bf.plot = plot;
		bf.parent = bf.gameObject;
		c.corpseFull = cf.gameObject;
		c.bartFull = bf.gameObject;
		// Bart Head starts inactive, so the second test can see it appear only once the corpse
		// sapling has been hit by enough piss.
		c.bartHead = Game.Hidden("Bart Head");
		p.appleRoot = apple = a.gameObject;
		p.meatRoot = meat = m.gameObject;
		p.breadRoot = bread = b.gameObject;
		p.corpseRoot = corpse = c.gameObject;
		hedron = mh.gameObject;
		bush = bb.gameObject;
		corpseFull = cf.gameObject;
		bartHead = c.bartHead;
		bart = bf.gameObject;
	}

	/// <summary>
	/// Clicking the plot opens its planting menu, and the key then picks a crop; Game.Press also
	/// runs a frame so the choice is read at once.
	/// </summary>
	static void Plant(string key)
	{
		Engine.Click(plot);
		Game.Press(key);
	}

	/// <summary>
	/// Moves the day counter forward directly instead of sleeping, then runs one frame so
	/// day-driven growth can show the change.
	/// </summary>
	static void Days(int days)
	{
		Schedule.day += days;
		Engine.Frame();
	}

	[Fact]
	public void Gardening_PlantsRefusesWithoutSeed_GrowsOverDays_HarvestFreesThePlot()
	{
		Game.Play("Garden", Garden);
		// Every planting starts hidden, so the bare plot is the only thing the player can click.
		Assert.False(apple.activeSelf || meat.activeSelf || hedron.activeSelf || bread.activeSelf || corpse.activeSelf || bart.activeSelf);
		Engine.Click(plot);
		Assert.True(GameObject.Find("plantSelectionMenu").transform.Find("Text").gameObject.activeSelf);
		// The menu text reaches Engine.Text only after a frame has drawn it.
		Engine.Frame();
		Assert.Contains("(1) PLANT [SEED]\n(2) PLANT [MEAT]", Engine.Text());
		Game.Press("1");
		// Seeds are still at their start-up value of 0, so key 1 is refused and nothing is
		// planted.
		Assert.Equal("> YOU DON'T HAVE ANY [SEEDS]", TextBox.dialogue);
		PlayerStates.meats = 1;
		// Planting meat uses up the only meat and hides the plot until the harvest.
		Plant("2");
		Assert.Equal(0, PlayerStates.meats);
		Assert.True(meat.activeSelf);
		Assert.False(plot.activeSelf);
		// Meat timing: nothing shows 2 days after planting, and the hedron shows on the third day.
		Days(2);
		Assert.False(hedron.activeSelf);
		Days(1);
		Assert.True(hedron.activeSelf);
		Assert.Equal("> CHECK YOUR GARDEN! NEW FOOD APPEARS.", ActionBox.dialogue);
		Engine.Click(hedron);
		Assert.Equal(1, PlayerStates.meats);
		// Hunger starts at 100 in PlayerStates, so the harvest adds 15 to it and gives one meat
		// back (0 to 1).
		Assert.Equal(115, PlayerStates.hunger);
		Assert.True(plot.activeSelf);
		Assert.False(hedron.activeSelf);
		PlayerStates.seeds = 1;
		Plant("1");
		Assert.True(apple.activeSelf);
		Engine.Click(apple);
		// Planting took the one seed, leaving 0, so the apple harvest is expected to give back one
		// or two seeds.
		Assert.InRange(PlayerStates.seeds, 1, 2);
		Assert.True(plot.activeSelf);

		// A plot left without planting does not take the next planting on another plot.
		var plotB = Game.Add<GardenPlot>("Garden Plot B", 3);
		plotB.gameObject.AddComponent<AudioSource>();
		plotB.appleRoot = Game.Add<RemoveApple>("Apple Tree B", 3).gameObject;
		Engine.Frame();
		// Key 5 leaves the first plot's menu without planting. The next key 1 must then plant on
		// plot B, so only plot B's apple tree appears.
		Plant("5");
		Engine.Click(plotB.gameObject);
		Game.Press("1");
		Assert.True(plotB.appleRoot.activeSelf);
		Assert.False(apple.activeSelf);
	}

	[Fact]
	public void Gardening_BreadGrowsOnTheFourthDayCorpseOnTheFifth_PissedCorpseBecomesBartOnce()
	{
		Game.Play("Garden", Garden);
		// Bread timing: nothing shows after 3 days, and the bush shows on the fourth day.
		PlayerStates.crumbs = 1;
		Plant("3");
		Days(3);
		Assert.False(bush.activeSelf);
		Days(1);
		Assert.True(bush.activeSelf);
		Engine.Click(bush);
		PlayerStates.bones = 2;
		Plant("4");
		// Corpse timing: nothing after 4 days, and the grown corpse shows on the fifth.
		Days(4);
		Assert.False(corpseFull.activeSelf);
		Days(1);
		Assert.True(corpseFull.activeSelf);
		Engine.Click(corpseFull);
		// Bones trace: 2 are set and planting takes 1, leaving 1; the harvest adds 1 or 2, so the
		// result is 2 to 3.
		Assert.InRange(PlayerStates.bones, 2, 3);
		Plant("4");
		// Game.Hit makes a new object named Piss(Clone) with a Collider, delivers this many
		// collisions to the sapling and destroys the object. 24 hits leave the corpse unchanged,
		// and the 25th turns it.
		Game.Hit(corpse.transform, "Piss(Clone)", 24);
		Engine.Frame();
		Assert.False(bartHead.activeSelf);
		Game.Hit(corpse.transform, "Piss(Clone)", 1);
		Engine.Frame();
		Assert.True(bartHead.activeSelf);
		Assert.False(corpse.activeSelf);
		// The days are added and the level reloaded, rather than a frame run, so the grown Bart is
		// checked across a level load.
		Schedule.day += 5;
		Game.Reload();
		Assert.True(bart.activeSelf);
		Assert.False(bartHead.activeSelf);
		int bones = PlayerStates.bones;
		Engine.Click(bart);
		// Harvesting Bart pays 3 or 4 bones on top of the count before the click, and frees the
		// plot.
		Assert.InRange(PlayerStates.bones, bones + 3, bones + 4);
		Assert.True(plot.activeSelf);
		Engine.Frame();
		Plant("4");
		// A second corpse grows as an ordinary corpse and not as Bart, so the pissed corpse turns
		// into Bart only once.
		Days(5);
		Assert.True(corpseFull.activeSelf);
		Assert.False(bart.activeSelf);
	}

	[Fact]
	public void Pickups_GiveTheirThings_AreRememberedByLevelAndPosition_SpawnPointsRespawn()
	{
		GameObject bug = null, relic = null, tear = null, upgrade = null, skull = null, chest = null, temple = null, gate = null;
		// The objects are made in the build callback, so they exist when Game.Play loads the level
		// and their scripts start with it.
		Game.Play("Crypt Plains", () =>
		{
			bug = Game.Add<GoldBugCollect>("Gold Bug", 1).gameObject;
			relic = Game.Add<GoddessRelic>("Goddess Relic", 2).gameObject;
			tear = Game.Add<TearOfGod>("Tear Of God", 3).gameObject;
			upgrade = Game.Add<PissUpgrade>("Piss Upgrade", -1).gameObject;
			skull = Game.Add<PickUp>("Skull", -2).gameObject;
			chest = Game.Add<EpilogueChest>("Chest", -3).gameObject;
			temple = Game.Add<TempleState>("Bug Temple", 9, 9).gameObject;
			gate = Game.Add<TearOfGodActivate>("Hellzone Gate", 9, 8).gameObject;
		});
		// The temple and the gate both start hidden.
		Assert.False(temple.activeSelf || gate.activeSelf);
		// Each count is set one short of complete, so each pickup's "you have all" message is
		// checked.
		PlayerStates.bugs = 9;
		PlayerStates.relics = 4;
		PlayerStates.tearOfGodCount = 2;
		Engine.Click(relic);
		Assert.Equal("> YOU HAVE ALL 5 [GODDESS RELICS]! RETURN TO THE GODDESS AT ONCE FOR THE ULTIMATE REWARD.", ActionBox.dialogue);
		Engine.Click(tear);
		Assert.Equal("> YOU HAVE ALL 3 [TEAR OF GOD]! BRING THEM TO THE HELLZONE TO UNLOCK AN ANCIENT SECRET.", ActionBox.dialogue);
		Engine.Click(upgrade);
		// 200 is 100 times the two piss upgrades, as PlayerStates.maxPiss computes it.
		Assert.Contains("UP TO 200 [PISS] UNITS!", ActionBox.dialogue);
		Engine.Click(bug);
		Assert.StartsWith("> YOU NOW HAVE ALL 10 [GOLD BUG]!", ActionBox.dialogue);
		Engine.Click(chest);
		Engine.Click(skull);
		// 100 gold is also maxGold for one wallet, the cap that PlayerStates.Update applies each
		// frame.
		Assert.Equal(new[] { 10, 5, 3, 2, 100 }, new[] { PlayerStates.bugs, PlayerStates.relics, PlayerStates.tearOfGodCount, PlayerStates.pissUpgrades, PlayerStates.gold });
		// A destroyed object tests false. The chest is checked through activeSelf, so it is
		// expected to be hidden rather than destroyed.
		Assert.False(bug || relic || tear || upgrade || skull || chest.activeSelf);
		// After the level loads again, the collected pickups are still expected gone, and the
		// temple and gate are expected to show.
		Game.Reload();
		Assert.False(bug || relic || tear || upgrade || skull || chest.activeSelf);
		Assert.True(temple.activeSelf && gate.activeSelf);

		// Paired with PickUp, before and after it: every script on the object hears the click that destroys it.
		var bars = Game.Add<GoldBars>("Gold Bars", 4);
		bars.gameObject.AddComponent<PickUp>();
		var crumbs = Game.Add<PickUp>("Dropped Bread", 5).gameObject.AddComponent<PissDropBread>();
		var wallet = Game.Add<PersonalSpotWallet>("Wallet Stand", 0, 5);
		wallet.wallet = Host.Make("Wallet", 0, 1, 6);
		var laterChest = Game.Add<EpilogueChest>("Chest", -4);
		var stump = Game.Add<SpawnPoint>("Stump", 7);
		stump.itemSpawn = Game.Hidden("Mushroom");
		stump.daysToSpawn = 2;
		Engine.Frame();
		// The stump hides itself on start, so the test re-enables it later to see it spawn.
		Assert.False(stump.gameObject.activeSelf);
		// Gold is still at 100, the cap for one wallet, so this chest is refused.
		Game.Click(laterChest);
		Assert.Equal("> (YOU) SAYS: \"I CAN'T HANDLE IT! I AM TIRED FROM CARRYING SO MUCH GOLD! I REFUSE TO TAKE ANY MORE!\"", TextBox.dialogue);
		PlayerStates.gold = 0;
		Game.Click(bars);
		Game.Click(crumbs);
		Game.Click(wallet);
		// Totals expected from gold 0 and start-up hunger 100, piss 0, crumbs 0 and wallet 1,
		// after the bars, bread and wallet stand are clicked.
		Assert.Equal(new[] { 6, 2, 120, 20, 2 }, new[] { PlayerStates.gold, PlayerStates.crumbs, PlayerStates.hunger, PlayerStates.piss, PlayerStates.wallet });
		Assert.False(bars || crumbs || wallet.wallet);
		// New pickups with the same names and x positions as the ones taken are expected to be
		// destroyed within a frame.
		var back = new[] { Game.Add<PickUp>("Gold Bars", 4), Game.Add<PickUp>("Dropped Bread", 5) };
		Engine.Frame();
		Assert.False(back[0] || back[1]);
		stump.gameObject.SetActive(true);
		// With daysToSpawn 2, the asserts expect nothing after 2 days and the item on the third,
		// with the stump hidden again.
		Schedule.day += 2;
		Engine.Frame();
		Assert.False(stump.itemSpawn.activeSelf);
		Schedule.day += 1;
		Engine.Frame();
		Assert.True(stump.itemSpawn.activeSelf);
		Assert.False(stump.gameObject.activeSelf);
	}

	[Fact]
	public void Piss_ShootsWhileThereIsAny_FillsHoles_ShrinksTheManiac_MovesThePissDoor()
	{
		Game.Play("Crypt");
		var gun = Game.player.transform.Find("Main Camera").gameObject.AddComponent<GunShoot>();
		GameObject piss = Engine.Prefab("Piss");
		piss.AddComponent<Rigidbody>();
		piss.AddComponent<Collider>();
		piss.AddComponent<CyborgPiss>();
		piss.AddComponent<Renderer>();
		// All five entries are the same prefab, so whichever entry is fired, the shot is found as
		// Piss(Clone).
		gun.bullet = new[] { piss, piss, piss, piss, piss };
		var fill = Game.Add<PeeHoleFill>("Pee Hole", 2);
		fill.hole = Host.Make("Hole", 2, 1, 3);
		fill.hole.AddComponent<Renderer>();
		fill.full = new Texture2D(1, 1) { name = "full" };
		fill.bug = Game.Hidden("Hole Bug");
		var maniac = Game.Add<PissManiacShrink>("Piss Maniac", -2);
		maniac.gameObject.AddComponent<AudioSource>();
		maniac.bug = Game.Hidden("Maniac Bug");
		var door = Game.Add<PissDoor>("Piss Door", 0, 2);
		door.gameObject.AddComponent<AudioSource>();
		door.endPoint = Host.Make("PissDoorEndPoint", 0, 1, 5);
		door.speed = 50;
		var glitch = Game.Add<BigGlitch>("Big Glitch", 8);
		Engine.Frame();

		// Piss is set to 2 and the player is a cyborg. Holding fire for 0.1 s is expected to use
		// up all the piss, save 0 to the savedPiss pref, colour the shot black and send it forward
		// along positive z.
		PlayerStates.piss = 2;
		PlayerStates.isCyborg = "True";
		Engine.Hold("mouse 1");
		Engine.Run(0.1f);
		Engine.Release("mouse 1");
		GameObject shot = GameObject.Find("Piss(Clone)");
		Assert.Equal(0, PlayerStates.piss);
		Assert.Equal(0, PlayerPrefs.GetInt("savedPiss"));
		Assert.Equal(Color.black, shot.renderer.material.color);
		Assert.True(shot.transform.position.z > 0);

		// Trigger hits, not collisions, fill the hole: 45 hits raise it to 0.3, and 5 more reveal
		// the bug and hide the filler.
		Game.Hit(fill, "Piss(Clone)", 45, true);
		Engine.Frame();
		Assert.Equal(0.3f, fill.hole.transform.localPosition.y, 4);
		Game.Hit(fill, "Piss(Clone)", 5, true);
		Engine.Frame();
		Assert.True(fill.bug.activeSelf);
		Assert.False(fill.gameObject.activeSelf);

		// After 25 hits the maniac has shrunk to this scale; 50 hits in all destroy it, reveal its
		// bug and play "ow" on the manager.
		Game.Hit(maniac, "Piss(Clone)", 25);
		Engine.Frame();
		Assert.Equal(new Vector3(0.75f, 2.2f, 0.001f), maniac.transform.localScale);
		Assert.StartsWith("> (LARGE PILGRIME) SAYS: \"THIS ISN'T SUPPOSED TO HAPPEN!", TextBox.dialogue);
		Game.Hit(maniac, "Piss(Clone)", 20);
		Engine.Frame();
		Game.Hit(maniac, "Piss(Clone)", 5);
		Engine.Frame();
		Assert.True(maniac.bug.activeSelf);
		Assert.False(maniac);
		Assert.Contains(Game.manager.audio.oneShots, clip => clip.name == "ow");
		Assert.StartsWith("> (LARGE PILGRIME) SAYS: \"IT'S ALL OVER!", TextBox.dialogue);

		Game.Hit(glitch, "Piss(Clone)", 1);
		Assert.Equal("> (BIG GLITCH) SAYS: \"ACK! DON'T DO THAT! HAVE YOU NO DECENCY? UGH!\"", TextBox.dialogue);
		var thrown = Game.Add<DestroyOnCollision>("Thrown Skull", 3);
		thrown.transform.rotation = Quaternion.Euler(0, 90, 0);
		// The asserts allow the random offset to move x by up to 0.025 and the y rotation by up to
		// 0.03 degrees.
		thrown.gameObject.AddComponent<PissRotPosRandom>();
		Engine.Frame();
		Assert.InRange(thrown.transform.position.x, 2.975f, 3.025f);
		Assert.InRange(thrown.transform.eulerAngles.y, 89.97f, 90.03f);
		// A hit by piss leaves the thrown skull alive, but a hit by anything else, here a Wall,
		// destroys it.
		Game.Hit(thrown, "Piss(Clone)", 1);
		Assert.True(thrown);
		Game.Hit(thrown, "Wall", 1);
		Assert.False(thrown);

		// A click alone does not move the door. One piss hit moves it from z 2 to z 3 and saves
		// that position under PissDoorPosition.
		Game.Click(door);
		Assert.StartsWith("> (YOU) SAYS: \"THE DOOR WON'T BUDGE!", TextBox.dialogue);
		Game.Hit(door, "Piss(Clone)", 1);
		Assert.Equal(3, door.transform.position.z, 3);
		Assert.Equal(door.transform.position, PlayerPrefsX.GetVector3("PissDoorPosition", Vector3.zero));
		// After touching its end point and two frames, the door is expected to be marked moved in
		// the prefs and to become clickable. Clicking it then loads Ancient Citadel within about a
		// second.
		Engine.Collide(door.gameObject, door.endPoint);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("True", PlayerPrefs.GetString("PissDoorMoved"));
		Assert.Equal("Interactive", door.tag);
		Game.Click(door);
		Engine.Run(1.05f);
		Assert.Equal("Ancient Citadel", Application.loadedLevelName);
		// Once the prefs are cleared, a new door starts unmoved and keeps the Inspectable tag.
		PlayerPrefs.DeleteAll();
		var unmoved = Game.Add<PissDoor>("Piss Door", 0, 2);
		unmoved.endPoint = Host.Make("PissDoorEndPoint", 0, 1, 5);
		Engine.Frame();
		Assert.Equal("Inspectable", unmoved.tag);
	}
}
