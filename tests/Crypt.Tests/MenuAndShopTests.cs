/*
 * Checks the menu, the intro, continuing a saved game, the HUD, the view effects, three shops and
 * the MD machine. Each test starts from Game.Reset or Game.Play, so the game's statics begin at
 * their start-up values. It loads levels through Engine and Game, presses keys and clicks objects.
 * Then it reads PlayerStates, PlayerPrefs, the TextBox and ActionBox dialogue, and Engine.Text,
 * the text the GUI drew in the last frame. Shop tests follow one purchase chain, so each assert's
 * numbers build on the steps before it.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuAndShopTests
{
	[Fact]
	public void Menu_QuitButtonAndEscQuit_NewGameLoadsTheIntro()
	{
		Game.Reset();
		Engine.Level("Menu", Host.Menu);
		Engine.Level("Intro", Host.Intro);
		Game.Reload("Menu");
		Engine.ClickButton("Quit");
		Engine.Frame();
		Assert.True(Engine.quit);
		Assert.Equal("cryptCursor", Engine.cursor.name);
		// Quit is cleared between the two checks, so the second assert shows that Esc alone quits.
		Engine.quit = false;
		Game.Press("Esc");
		Assert.True(Engine.quit);
		// New Game is expected to load the intro and leave no menu camera behind.
		Engine.ClickButton("New Game");
		Engine.Frame();
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Menu Camera"));
	}

	[Fact]
	public void Continue_SavesWhilePlaying_AndTheMenuButtonRestoresTheGame()
	{
		Game.Play("Tunnels");
		// GamePlayed set to 1 is what makes the menu offer Continue.
		PlayerPrefs.SetInt("GamePlayed", 1);
		Game.player.transform.position = new Vector3(5, 2, 7);
		Game.player.transform.rotation = Quaternion.Euler(0, 90, 0);
		PlayerStates.gold = 42;
		PlayerPrefs.SetInt("Gold", 42);
		// The position and rotation expected back after Continue are the ones in place during this
		// frame of play.
		Engine.Frame();
		Game.ToMenu();
		// The statics are reset after leaving the game, so the gold of 42 checked later can only
		// come from the saved Gold pref.
		Game.ResetStatics();
		Assert.Contains("Continue", Engine.Text());
		Engine.ClickButton("Continue");
		// Two frames: one for the load and one for the restored level's objects to start.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("Tunnels", Application.loadedLevelName);
		GameObject player = GameObject.Find("First Person Controller(Clone)");
		Assert.Equal(new Vector3(5, 2, 7), player.transform.position);
		Assert.Equal(90, player.transform.eulerAngles.y, 2);
		Assert.NotNull(GameObject.Find("Crosshair(Clone)"));
		Assert.NotNull(GameObject.Find("Manager(Clone)"));
		Assert.Equal(42, PlayerStates.gold);
	}

	[Fact]
	public void Intro_TimedLinesRevealTheStory_ZStartsTheGameInTheHouse()
	{
		Game.Reset();
		Engine.Level("Intro", Host.Intro);
		Game.Reload("Intro");
		// The Gold pref is set after the intro loads, so the 0 read later shows that pressing z
		// clears it.
		PlayerPrefs.SetInt("Gold", 5);
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"WELCOME... TO MY REALM!\"", TextBox.dialogue);
		// After 8.1 s the timed lines have reached the Dendygar part, and that object is shown
		// while Chaos God is not.
		Engine.Run(8.1f);
		Assert.Contains("THE LEGIONS OF [DENDYGAR]", TextBox.dialogue);
		Assert.True(GameObject.Find("Dendygar"));
		Assert.Null(GameObject.Find("Chaos God"));
		Game.Press("z");
		Assert.Equal("House", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("GamePlayed"));
		// The player, crosshair and manager found in a later level are the ones the intro spawned,
		// since Game.Reset spawned none.
		Game.Reload("Tunnels");
		Assert.NotNull(GameObject.Find("First Person Controller(Clone)"));
		Assert.NotNull(GameObject.Find("Crosshair(Clone)"));
		Assert.NotNull(GameObject.Find("Manager(Clone)"));
	}

	[Fact]
	public void Hud_ShowsBoxesResourcesRoomAndPiss_RobotStatusInTheFinalShowdown()
	{
		Game.Play("House");
		TextBox.dialogue = "> HELLO";
		ActionBox.dialogue = "> GOT IT";
		PlayerStates.gold = 7;
		PlayerStates.piss = 30;
		var buttons = Game.Add<FinalShowdownButtons>("Showdown Buttons");
		buttons.gameObject.AddComponent<GUITexture>();
		// The buttons survive level loads, so the same object is checked outside and inside the
		// showdown.
		Object.DontDestroyOnLoad(buttons);
		Engine.Frame();
		string screen = Engine.Text();
		// DAY 1 and "30 / 100" come from start-up values. 100 is maxPiss for one piss upgrade.
		foreach (string shown in new[] { "> HELLO", "> GOT IT", "GOLD: 7\nSEEDS: 0\nMEATS: 0\nCRUMBS: 0\nBONES: 0\nDAY: 1", "House", "30 / 100" })
			Assert.Contains(shown, screen);
		Assert.False(buttons.guiTexture.enabled);
		// In The Final Showdown the HUD is expected to show robot status in place of resources.
		// ActionBox draws with its robot skin in this level only.
		Game.Reload("The Final Showdown");
		Assert.Contains("STATUS: OPERATIONAL\n\nENERGY: OPTIMAL", Engine.Text());
		Assert.DoesNotContain("GOLD: 7", Engine.Text());
		Assert.True(buttons.guiTexture.enabled);
	}

	[Fact]
	public void View_CrosshairFadeCursorScreenshotsBillboardsAndConveyor()
	{
		Game.Play("Crypt");
		GameObject view = Game.player.transform.Find("Main Camera").gameObject;
		var ray = view.GetComponent<RayHit>();
		ray.talkCrosshair = new Texture2D(1, 1) { name = "talk" };
		ray.defaultCrosshair = new Texture2D(1, 1) { name = "default" };
		var skeleton = Game.Add<Collider>("Skeleton", 0, 4);
		skeleton.tag = "Character";
		var near = Game.Add<Collider>("Near Hole", 2, 2);
		near.tag = "Hole";
		Game.Add<Collider>("Far Hole", 9, 9).tag = "Hole";
		var billboard = Game.Add<FaceLookAt>("Billboard", 5, 5);
		var conveyor = Game.Add<MaterialFlow>("Conveyor", 20, 20);
		conveyor.gameObject.AddComponent<Renderer>();
		var shots = Game.Add<Screenshot>("Screenshots", 20, 21);
		// The skeleton, tagged Character, stands at z 4, where the crosshair is expected to turn
		// red with the talk texture. At z 7 it is expected to fall back to white and the default
		// texture.
		Engine.Frame();
		var crosshair = Game.crosshair.guiTexture;
		Assert.Equal(Color.red, crosshair.color);
		Assert.Equal("talk", crosshair.texture.name);
		skeleton.transform.position = new Vector3(0, 1, 7);
		Engine.Frame();
		Assert.Equal(Color.white, crosshair.color);
		Assert.Equal("default", crosshair.texture.name);
		// Only the near hole is expected, not the one at (9, 9).
		Assert.Same(near.gameObject, ray.FindPeeHole());
		// The billboard at (5, 5) is expected to face toward x = z = 0 in the ground plane.
		Assert.Equal(new Vector3(-1, 0, -1).normalized, billboard.transform.forward);
		// The texture offset is expected to scroll 0.5 per second of game time.
		Assert.Equal(Time.time * 0.5f, conveyor.renderer.material.GetTextureOffset("_MainTex").y, 4);
		Assert.True(Screen.lockCursor);

		Engine.Run(1);
		// The fade has lowered GUI alpha below 0.8 after a second. Sending fadeOut is expected to
		// raise it by 0.3 over the next second.
		float faded = GUI.color.a;
		Assert.True(faded < 0.8f);
		view.SendMessage("fadeOut");
		Engine.Run(1);
		Assert.Equal(faded + 0.3f, GUI.color.a, 2);
		view.GetComponent<Fade>().explosionTexture = new Texture2D(1, 1) { name = "explosion" };
		Fade.redFade = true;
		Engine.Frame();
		Assert.Contains("explosion", Engine.Text());

		// Holding 0 across two frames advances the image number only once, so a screenshot is
		// taken per press and not per frame.
		Engine.Hold("0");
		Engine.Frame();
		Engine.Frame();
		Engine.Release("0");
		Engine.Frame();
		Assert.Equal(2, Screenshot.imageNumber);
		Game.Press("0");
		Assert.Equal(3, Screenshot.imageNumber);
		// The files are named from the image number, so the two shots are Screenshot1 and
		// Screenshot2, and the test removes both.
		Assert.True(File.Exists("Screenshot2.png"));
		File.Delete("Screenshot1.png");
		File.Delete("Screenshot2.png");
		Game.Press("Esc");
		Assert.True(Engine.quit);
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void MartDonalds_BuysBurgsAndSodaForGold_RefusesWhenShort_GivesControlBack()
	{
		// Play with Host.House builds the real house scene, so the shop and its menu are found by
		// name.
		Game.Play("House", Host.House);
		GameObject mart = GameObject.Find("Mart Donald's");
		GameObject text = GameObject.Find("martDonaldsMenu").transform.Find("martDonaldsText").gameObject;
		PlayerStates.gold = 20;
		Engine.Click(mart);
		Assert.True(text.activeSelf);
		Assert.False(CharacterMotor.canControl);
		Assert.Equal("> (CASHIER FOOL) SAYS: \"WELCOME TO MART DONALD'S! WHAT WOULD YOU LIKE TODAY?\"\n", TextBox.dialogue);
		Engine.Frame();
		Assert.Contains("(1) MINIBURG\nFOR: 5 [GOLD]", Engine.Text());
		Game.Press("1");
		// Miniburg trace from 20 gold: gold 15, hunger 100 + 15, piss 10, one crumb, 25 points.
		// The new gold is also saved to the Gold pref.
		Assert.Equal(new[] { 15, 115, 10, 1, 25 }, new[] { PlayerStates.gold, PlayerStates.hunger, PlayerStates.piss, PlayerStates.crumbs, PlayerStates.mdPoints });
		Assert.Equal(15, PlayerPrefs.GetInt("Gold"));
		Assert.False(text.activeSelf);
		Assert.True(CharacterMotor.canControl);
		Engine.Click(mart);
		Game.Press("4");
		// Soda trace: gold 15 - 10 = 5, piss 10 + 75 = 85, points 25 + 50 = 75.
		Assert.Equal(new[] { 5, 85, 75 }, new[] { PlayerStates.gold, PlayerStates.piss, PlayerStates.mdPoints });
		Assert.Equal("> DRINKING THAT SODA GAVE A WHOLE 75 [PISS]! WOW!", ActionBox.dialogue);
		Engine.Click(mart);
		Game.Press("3");
		// Item 3 costs more than the 5 gold left, so it is refused and the gold is unchanged.
		Assert.Equal("> (CASHIER FOOL) SAYS: \"NOT ENOUGH GOLD! GET OUT!\"\n", TextBox.dialogue);
		Assert.Equal(5, PlayerStates.gold);
		Engine.Click(mart);
		Game.Press("5");
		Assert.Equal("> (CASHIER FOOL) SAYS: \"PLEASE COME AGAIN!\"\n", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
	}

	[Fact]
	public void MdMachine_TradesPointsOnce_RefusesWhenShort_CyborgHacksIt()
	{
		Game.Play("Tunnels");
		GameObject text = Host.SelectionMenu("mdPointsMenu", "mdPointsText", typeof(MDMachineText)).transform.Find("mdPointsText").gameObject;
		var machine = Game.Add<MDMachine>("MD Machine");
		machine.gameObject.AddComponent<AudioSource>();
		var spot = Game.Add<PersonalCaveState>("Personal Spot", 9, 9);
		Engine.Frame();
		Assert.False(spot.gameObject.activeSelf);
		PlayerStates.mdPoints = 350;
		Game.Click(machine);
		Engine.Frame();
		// With 350 points the wallet is offered, and without the cyborg state there is no hack
		// line.
		Assert.Contains("(2) [EXTRA WALLET]", text.guiText.text);
		Assert.DoesNotContain("(H) HACK", text.guiText.text);
		Game.Press("1");
		Assert.Equal(10, PlayerStates.gold);
		Game.Click(machine);
		Game.Press("2");
		Assert.Equal(2, PlayerStates.wallet);
		// Items 1 and 2 together cost 300 of the 350 points. After this the wallet offer is gone.
		Assert.Equal(50, PlayerStates.mdPoints);
		Game.Click(machine);
		Engine.Frame();
		Assert.DoesNotContain("(2) [EXTRA WALLET]", text.guiText.text);
		Game.Press("3");
		// With 50 points item 3 is refused, and the message reports the points left.
		Assert.Equal("> (MD-MACHINE) SAYS: \"NOT ENOUGH POINTS! YOU ONLY HAVE 50 MD POINTS! KEEP SAVING UP AND COME BACK SOON!\"", TextBox.dialogue);
		PlayerStates.mdPoints = 500;
		Game.Click(machine);
		Game.Press("4");
		Assert.Equal("True", PlayerPrefs.GetString("PersonalCavernsObtained"));
		// After item 4, the PersonalCavernsObtained pref makes a newly added spot start active.
		Assert.True(Game.Add<PersonalCaveState>("Personal Spot", 9, 8).gameObject.activeSelf);
		PlayerStates.isCyborg = "True";
		Game.Click(machine);
		Engine.Frame();
		// Two frames let the menu text pick up the cyborg state before the hack line is read.
		Engine.Frame();
		Assert.Contains("(H) HACK: [WALLET]-[PISS UPGRADE]", text.guiText.text);
		Game.Press("h");
		Assert.Equal(3, PlayerStates.wallet);
		Assert.Equal(2, PlayerStates.pissUpgrades);
		Game.Click(machine);
		Game.Press("5");
		// Item 4 and the hack together spend the 500 points down to 0.
		Assert.Equal("> (MD-MACHINE) SAYS: \"YOU HAVE 0 MD POINTS LEFT! KEEP SAVING UP AND COME BACK SOON!\"", TextBox.dialogue);
		Assert.False(text.activeSelf);
	}

	[Fact]
	public void CuriosityShop_SellsEachItemOnce_EmptiesTheShelf_RemembersPurchases()
	{
		Game.Play("Crypt Plains");
		GameObject text = Host.SelectionMenu("curiosityShopMenu", "curiosityShopText", typeof(CuriosityShopSelectionMenu)).transform.Find("curiosityShopText").gameObject;
		var shop = Game.Add<CuriosityShop>("Curiosity Shop Guy");
		shop.gameObject.AddComponent<AudioSource>();
		var shelf = Game.Add<CuriosityShopItems>("Shelf", 5, 5);
		shelf.bug = Host.Make("Shelf Bug", 5, 1, 6);
		shelf.wallet = Host.Make("Shelf Wallet", 5, 1, 7);
		shelf.pendant = Host.Make("Shelf Pendant", 5, 1, 8);
		Engine.Frame();
		PlayerStates.gold = 5;
		Game.Click(shop);
		Game.Press("1");
		// 5 gold is too little for the bug, so this purchase is refused.
		Assert.Equal("> (CURIOSITY SHOP GUY) SAYS: \"YOU'RE A BIT SHORT ON GOLD! COME BACK LATER, WILL YA!\"\n", TextBox.dialogue);
		PlayerStates.gold = 100;
		PlayerStates.bones = 5;
		Game.Click(shop);
		Game.Press("1");
		Assert.Equal(1, PlayerStates.bugs);
		Assert.Equal(90, PlayerStates.gold);
		Engine.Frame();
		Assert.False(shelf.bug);
		Game.Click(shop);
		Engine.Frame();
		// Once the bug is sold, its line (1) drops from the menu.
		Assert.Equal("BUY SOMETHIN', WILL YA?:\n(2) [EXTRA WALLET]\nFOR: 5 (BONES)\n(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n(4) EXIT", text.guiText.text);
		Game.Press("2");
		PlayerStates.gold = 160;
		Game.Click(shop);
		Game.Press("3");
		Engine.Frame();
		// The wallet costs all 5 bones, and the relic costs 150 of the 160 gold, leaving 10.
		Assert.Equal(new[] { 2, 0, 1, 10 }, new[] { PlayerStates.wallet, PlayerStates.bones, PlayerStates.relics, PlayerStates.gold });
		Assert.False(shelf.wallet || shelf.pendant);
		Game.Click(shop);
		Assert.Equal("> (CURIOSITY SHOP GUY) SAYS: \"I HAVE NOTHING LEFT TO SELL! ACK!\"\n", TextBox.dialogue);
		Assert.False(text.activeSelf);

		// With the statics reset, a new shop is expected to read its three sold flags back from
		// the prefs, and to read them as unsold once the prefs are cleared.
		Game.ResetStatics();
		Game.Add<CuriosityShop>("Curiosity Shop Guy");
		Engine.Frame();
		Assert.True(CuriosityShop.hasCBug && CuriosityShop.hasCWallet && CuriosityShop.hasCPendant);
		PlayerPrefs.DeleteAll();
		Game.Add<CuriosityShop>("Curiosity Shop Guy");
		Engine.Frame();
		Assert.False(CuriosityShop.hasCBug || CuriosityShop.hasCWallet || CuriosityShop.hasCPendant);
	}

	[Fact]
	public void FarmersMarket_BuysFiveOfAKind_RefusesTooFew_Exits()
	{
		Game.Play("Crypt Plains");
		GameObject text = Host.SelectionMenu("farmerMarketMenu", "farmerMarketText", typeof(FarmerMarketMenu)).transform.Find("farmerMarketText").gameObject;
		var suzy = Game.Add<FarmerMarket>("Farmer Suzy");
		suzy.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		PlayerStates.seeds = 5;
		PlayerStates.meats = 4;
		PlayerStates.bones = 5;
		Game.Click(suzy);
		Engine.Frame();
		// The menu lists lot (4) as 5 bones for 50 gold.
		Assert.Contains("(4) 5 [BONES]\nFOR: 50 [GOLD]", text.guiText.text);
		Game.Press("1");
		Assert.Equal("> GOT 10 [GOLD]", ActionBox.dialogue);
		Game.Click(suzy);
		Game.Press("2");
		Assert.Contains("DON'T EVEN HAVE 5 [MEAT FLAKES]", TextBox.dialogue);
		Game.Click(suzy);
		Game.Press("4");
		// Gold trace: 5 seeds sell for 10 and 5 bones for 50, giving 60. The 4 meats are too few
		// to sell, so they stay.
		Assert.Equal(new[] { 0, 4, 0, 60 }, new[] { PlayerStates.seeds, PlayerStates.meats, PlayerStates.bones, PlayerStates.gold });
		Game.Click(suzy);
		Game.Press("5");
		Assert.StartsWith("> (FARMER SUZY) SAYS: \"IT WAS A PLEASURE DOING BUSINESS!", TextBox.dialogue);
		Assert.False(text.activeSelf);
		// Leaving the market hides its menu and gives movement back to the player.
		Assert.True(CharacterMotor.canControl);
	}
}
