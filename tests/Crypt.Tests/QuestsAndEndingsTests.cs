/*
 * Plays whole scenes through scripted frames, clicks, key presses and triggers, and checks quest
 * chains and endings against static game state. The chains covered are Elizabeth's ritual bowl and
 * fortune teller, the tape trade, the cyborg conversion, the end of the world and the moon crash,
 * the scripted final battle, the two ending screens and the waiting room. Each test sets values
 * such as Schedule.day, PlayerStates fields or PlayerPrefs before it acts. It reads results back
 * from TextBox.dialogue, menu text, active flags, PlayerPrefs and Application.loadedLevelName.
 * Engine.Run advances by seconds, and waits like 1.05 or 3.05 step just past a whole-second mark
 * so the check lands after it.
 */
using UnityEngine;
using Xunit;

public class QuestsAndEndingsTests
{
	/// <summary>
	/// Adds an Animation holding a single clip with the given name and length, and returns it so a
	/// caller can chain further clips, as the murderer setup does with "Sit".
	/// </summary>
	static Animation Animated(Component c, string clip, float length)
	{
		var animation = c.gameObject.AddComponent<Animation>();
		animation.AddClip(new AnimationClip { name = clip, length = length }, clip);
		return animation;
	}

	[Fact]
	public void Elizabeth_RitualOfferingsOnceADay_FortunesAndGiftsEndTheDay()
	{
		GameObject text = null, tape = null, relic = null;
		ElizabethRitualBowl bowl = null;
		Schedule.day = 5;
		Game.Play("Woods", () =>
		{
			text = Host.SelectionMenu("elizabethMenu", "elizabethText", typeof(ElizabethRitualText)).transform.Find("elizabethText").gameObject;
			bowl = Game.Add<ElizabethRitualBowl>("Ritual Bowl");
			bowl.gameObject.AddComponent<AudioSource>();
			bowl.fortuneElizabethObj = Game.Hidden("Fortune Elizabeth");
			bowl.ritualElizabethObj = Game.Hidden("Ritual Elizabeth");
			bowl.tape = tape = Game.Add<ElizabethTape>("Tape", 1).gameObject;
			bowl.relic = relic = Game.Add<ElizabethRelic>("Relic", 2).gameObject;
			tape.SetActive(false);
			relic.SetActive(false);
			Game.Add<ElizabethSummoning>("Summoned Elizabeth", 3).bowlObj = bowl.gameObject;
		});
		// The day is set again after scene setup so the reload starts on day 5 whatever the setup
		// left in it.
		Schedule.day = 5;
		Game.Reload();
		Game.Click(bowl);
		Engine.Frame();
		// On day 5 the menu offers all three rituals with their prices, including the relic offer
		// (3); on day 10 that offer is absent.
		Assert.Equal("WHAT IS YOUR DESIRE?:\n(1) [FORTUNE TELL]\nFOR: 1 (SEEDS)\n(2) [TAPE RITUAL]\nFOR: 5 (BONES)\n(3) [GODDESS RELIC]\nFOR: 150 (GOLD BARS)\n(4) EXIT", text.guiText.text);
		// Choosing the fortune with no seeds gives Elizabeth's refusal rather than a fortune.
		Game.Press("1");
		Assert.Equal("> (ELIZABETH OF THE WOODS) SAYS: \"JUST SO YOU KNOW- 0 SEEDS IS NOT 1. REALLY.\"", TextBox.dialogue);
		// Wallet is raised to 2 before gold is set to 150, because a single wallet caps gold at
		// 100 (see the limits test); with 2 wallets, 150 is kept and the 150-gold relic leaves
		// exactly 0.
		PlayerStates.gold = 100;
		PlayerStates.wallet = 2;
		PlayerStates.gold = 150;
		Game.Click(bowl);
		Game.Press("3");
		Assert.True(relic.activeSelf);
		Assert.Equal(0, PlayerStates.gold);
		// A second click after an offering must not reopen the menu, since the bowl accepts one
		// offering per day.
		Game.Click(bowl);
		Assert.False(text.activeSelf);
		Engine.Frame();
		// Taking the relic counts it, and about a second later the day moves from 5 to 6 with the
		// new-day line.
		Game.Click(relic.transform);
		Assert.Equal(1, PlayerStates.relics);
		Engine.Run(1.05f);
		Assert.Equal(6, Schedule.day);
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);

		Schedule.day = 10;
		Game.Reload();
		// Five bones pay the tape ritual price shown in the menu.
		PlayerStates.bones = 5;
		Game.Click(bowl);
		Engine.Frame();
		Assert.DoesNotContain("(3) [GODDESS RELIC]", text.guiText.text);
		Game.Press("2");
		Assert.True(tape.activeSelf);
		Engine.Frame();
		// The first click on the tape picks it up, and the second click ends the day, moving it
		// from 10 to 11.
		Game.Click(tape.transform);
		Assert.Equal("True", PlayerStates.hasTape);
		Engine.Frame();
		Game.Click(tape.transform);
		Engine.Frame(1);
		Assert.Equal(11, Schedule.day);

		// The fortune teller is tested standalone: the click shows a waiting line and takes
		// control away, a real fortune follows after about 3 seconds, and 12 seconds later the day
		// ends and control returns.
		var fortune = Game.Add<ElizabethFortuneTeller>("Elizabeth Of The Woods");
		fortune.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		Game.Click(fortune);
		Assert.Equal("> (ELIZABETH OF THE WOODS) SAYS: \"I'M TRYING TO FIGURE OUT A FORTUNE... JUST A SECOND...\"", TextBox.dialogue);
		Assert.False(CharacterMotor.canControl);
		Engine.Run(3.05f);
		Assert.StartsWith("> (ELIZABETH OF THE WOODS) SAYS:", TextBox.dialogue);
		Assert.DoesNotContain("JUST A SECOND", TextBox.dialogue);
		Engine.Run(12);
		Assert.Equal(12, Schedule.day);
		Assert.Equal("> A NEW DAY!", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);
	}

	[Fact]
	public void TapeQuest_TheMurdererSignsIt_RobLeyakTradesItForGoldAndHisKey()
	{
		Game.Play("Crypt");
		Schedule.day = 3;
		var hsm = Game.Add<HSM>("Horrible Screaming Murderer");
		hsm.gameObject.AddComponent<AudioSource>();
		// Both "Scared" and "Sit" clips last one second.
		Animated(hsm, "Scared", 1).AddClip(new AnimationClip { length = 1 }, "Sit");
		GameObject text = Host.SelectionMenu("leyakMenu", "leyakText", typeof(LeyakText)).transform.Find("leyakText").gameObject;
		var leyak = Game.Add<Leyak>("Rob Leyak", 1);
		var door = Game.Add<LeyakDoor>("Leyak Door", 2);
		door.gameObject.AddComponent<AudioSource>();
		door.levelName = "Leyak House";
		Engine.Frame();
		Game.Click(hsm);
		Assert.StartsWith("> (HORRIBLE SCREAMING MURDERER) SAYS: \"HUH! WHO ARE YOU?", TextBox.dialogue);
		// Without the tape, Leyak only hints at the rumours.
		Game.Click(leyak);
		Assert.StartsWith("> (ROB LEYAK) SAYS: \"I'VE HEARD RUMORS", TextBox.dialogue);
		PlayerStates.hasTape = "True";
		Game.Click(leyak);
		Engine.Frame();
		// The unsigned tape is offered for 100 gold, and refusing it keeps the tape.
		Assert.Equal("TRADE UNSIGNED TAPE\nFOR: 100 [GOLD]\n(Y)/(N)?", text.guiText.text);
		Game.Press("n");
		Assert.Equal("> (ROB LEYAK) SAYS: \"OH. WELL, THAT'S DISAPPOINTING.\"", TextBox.dialogue);
		// Clicking the murderer while holding the tape signs it and stores the flag in
		// PlayerPrefs.
		Game.Click(hsm);
		Assert.Equal("True", PlayerPrefs.GetString("TapeSigned"));
		Assert.Equal("> YOU GOT THE TAPE SIGNED! NOW IT'S WORTH EVEN MORE! SOMEBODY WILL DEFINITELY WANT THIS!", ActionBox.dialogue);
		Game.Click(leyak);
		Engine.Frame();
		// The signed tape trades for the key plus 100 gold, after which the door becomes
		// Interactive.
		Assert.Equal("TRADE SIGNED TAPE\nFOR: [LEYAK HOUSE KEY]\n100 [GOLD]\n(Y)/(N)?", text.guiText.text);
		Game.Press("y");
		Assert.Equal(new[] { "False", "True" }, new[] { PlayerStates.hasTape, PlayerStates.hasLeyakKey });
		Assert.Equal(100, PlayerStates.gold);
		Assert.Equal("Interactive", door.tag);
		// At z 20 the click gives no lock message, and once the door is moved to z 3 the click
		// loads "Leyak House" about a second later.
		door.transform.position = new Vector3(2, 1, 20);
		Game.Click(door);
		Assert.DoesNotContain("IT'S LOCKED", TextBox.dialogue);
		door.transform.position = new Vector3(2, 1, 3);
		Game.Click(door);
		Engine.Run(1.05f);
		Assert.Equal("Leyak House", Application.loadedLevelName);
	}

	[Fact]
	public void CyborgQuest_HelmetsConvertPilgrimes_TheBorgHeadMakesACyborg()
	{
		Game.Play("Tunnels");
		var helmet = Game.Add<TakePorpHelmet>("P.O.R.P. Helmet");
		var head = Game.Add<CryptBorgHead>("Crypt Borg Head", 1);
		head.porpFace = Host.Make("P.O.R.P. Face", 1, 2, 3);
		head.porpFace.AddComponent<Renderer>();
		head.screenMaterial = new Material { name = "screen" };
		var pilgrimes = new SkeletalPilgrimeTransform[3];
		for (int i = 0; i < 3; i++)
		{
			// i - 2 places the three pilgrimes at x -2, -1 and 0, each linked to the same helmet
			// and head.
			pilgrimes[i] = Game.Add<SkeletalPilgrimeTransform>("Skeletal Pilgrime", i - 2, 4);
			var switcher = pilgrimes[i].gameObject.AddComponent<PilgrimeSwitcher>();
			switcher.skeletalPilgrime = Host.Make("Skeleton", i - 2, 1, 5);
			switcher.cyborgPilgrime = Host.Make("Cyborg", i - 2, 1, 6);
			pilgrimes[i].pilgrimeSwitcher = switcher.gameObject;
			pilgrimes[i].porpHelmet = helmet.gameObject;
			pilgrimes[i].cyborgImplant = head.gameObject;
		}
		var speed = Game.player.AddComponent<CyborgMoveSpeed>();
		Engine.Frame();
		Assert.False(head.gameObject.activeSelf);
		for (int i = 0; i < 3; i++)
		{
			Game.Click(helmet);
			// Each helmet click reports how many are left: 3 on the first pass, then 2, then 1.
			Assert.EndsWith("THERE ARE " + (3 - i) + " LEFT.\"", TextBox.dialogue);
			Engine.Frame();
			Assert.Equal("Interactive", pilgrimes[i].tag);
			Game.Click(pilgrimes[i]);
			Engine.Frame();
			Assert.True(pilgrimes[i].pilgrimeSwitcher.GetComponent<PilgrimeSwitcher>().cyborgPilgrime.activeSelf);
			// The helmet stays active after the first and second conversions (i is 0 or 1) and is
			// gone after the third.
			Assert.Equal(i < 2, helmet.gameObject.activeSelf);
		}
		// Converting all three reveals the head and saves its availability in PlayerPrefs.
		Assert.True(head.gameObject.activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("cyborgImplantAvailable"));
		// Taking the head makes the player a cyborg, swaps the face to the screen material and
		// sets forward speed to 9. After a reload the cyborg body replaces the normal one.
		Game.Click(head);
		Assert.Equal("True", PlayerStates.isCyborg);
		Assert.Equal("screen", head.porpFace.renderer.material.name);
		Engine.Frame();
		Assert.Equal(9, Game.player.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		Game.Reload();
		Assert.True(Game.player.transform.Find("BorgFull").gameObject.activeSelf);
		Assert.False(Game.player.transform.Find("PlayerFull").gameObject.activeSelf);
	}

	[Fact]
	public void EndOfTheWorld_ThreeTearsWakeTheOldGod_TheMoonCrashLeadsToTheBadEnd()
	{
		Game.Play("Hellzone");
		var play = Game.Add<HellzoneEndWorldPlay>("Crystal Stand");
		play.crystal = Game.Hidden("Crystal");
		play.endAnimation = "End";
		Animated(play, "End", 2);
		var start = Game.Add<EndWorldStart>("End Trigger", 1);
		var oldGod = Game.Add<OldGodReturn>("Old God", 5, 9);
		Animated(oldGod, "Ascend", 3);
		Engine.Frame();
		// Two tears are not enough, so the trigger must leave the crystal hidden.
		PlayerStates.tearOfGodCount = 2;
		Engine.Trigger(start.gameObject, Game.player);
		Engine.Frame();
		Assert.False(play.crystal.activeSelf);
		// With three tears the same trigger shows the crystal, takes control away, saves
		// WorldEnded and starts the god's speech.
		PlayerStates.tearOfGodCount = 3;
		Engine.Trigger(start.gameObject, Game.player);
		Engine.Frame();
		Assert.True(play.crystal.activeSelf);
		Assert.False(CharacterMotor.canControl);
		Assert.Equal("True", PlayerPrefs.GetString("WorldEnded"));
		Assert.StartsWith("> (GOD) SAYS: \"YOU HAVE USHERED IN A NEW ERA OF TERROR!", TextBox.dialogue);
		// At 2.9 seconds the level is still Hellzone, and by 4.1 seconds the House has loaded with
		// control restored.
		Engine.Run(2.9f);
		Assert.Equal("Hellzone", Application.loadedLevelName);
		Engine.Run(1.2f);
		Assert.Equal("House", Application.loadedLevelName);
		Assert.Equal("> (GOD) SAYS: \"WELCOME TO THE NEW WORLD.\"", TextBox.dialogue);
		Assert.True(CharacterMotor.canControl);

		Game.Reload("Above The Earth");
		var moon = Game.Add<MoonMove>("Moon", 0, 50);
		moon.planet = Host.Make("Planet", 0, 1, 100).transform;
		moon.speed = 10;
		Game.Add<MoonCrash>("Moon Crash", 9, 9).gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"YOU FOOL! EVERYTHING IS RUINED! ALL WE CAN DO NOW IS WATCH...\"", TextBox.dialogue);
		Engine.Run(4);
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"I STILL CAN'T BELIEVE THIS! HOW EMBARRASSING!\"", TextBox.dialogue);
		// Precision 0 compares whole numbers. The value fits a move from z 50 toward the planet at
		// z 100 at speed 10 for 4 seconds: 50 + 40 = 90.
		Assert.Equal(90, moon.transform.position.z, 0);
		// After the crash the BadEnd level loads, and the player and manager clones are gone.
		Engine.Run(12);
		Assert.Equal("BadEnd", Application.loadedLevelName);
		Assert.Null(GameObject.Find("First Person Controller(Clone)"));
		Assert.Null(GameObject.Find("Manager(Clone)"));
	}

	[Fact]
	public void FinalShowdown_TheGoddessTakesYouThere_TheScriptedBattleEndsInTheEpilogue()
	{
		GameObject end = null;
		Game.Play("Crypt");
		var goddess = Game.Add<GoddessMoronia>("Goddess Moronia");
		goddess.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		PlayerStates.relics = 4;
		// Four relics are not enough. On day 45 the refusal turns into the hurry line.
		Game.Click(goddess);
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"DO YOU HAVE THE RELICS YET? NO? WELL, SCRAM, NERD!\"", TextBox.dialogue);
		Schedule.day = 45;
		Game.Click(goddess);
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"HURRY IT UP! WE'RE ALMOST OUT OF TIME! GAH!\"", TextBox.dialogue);

		// The battle prefabs are registered with the components they need, and the bomb, ship and
		// bullet each point at the prefab they spawn.
		GameObject cart = Engine.Prefab("DendyCart");
		cart.AddComponent<Renderer>();
		cart.AddComponent<Collider>();
		cart.AddComponent<DendyCartMove>();
		cart.AddComponent<DendyCartColor>();
		GameObject explosion = Engine.Prefab("Explosion");
		GameObject bomb = Engine.Prefab("DendyBomb");
		bomb.AddComponent<DendyBomb>().explosion = explosion;
		GameObject ship = Engine.Prefab("DendyShip");
		ship.AddComponent<AudioSource>();
		ship.AddComponent<Collider>();
		ship.AddComponent<DendyShip>().bomb = bomb;
		GameObject bullet = Engine.Prefab("Bullet");
		bullet.AddComponent<Bullet>().explosion = explosion;
		var battle = Game.player.AddComponent<FinalBattle>();
		battle.playerFull = Game.player.transform.Find("PlayerFull").gameObject;
		battle.playerHungry = Game.player.transform.Find("PlayerHungry").gameObject;
		battle.playerEmpty = Game.player.transform.Find("PlayerEmpty").gameObject;
		battle.playerFullCyborg = Game.player.transform.Find("BorgFull").gameObject;
		battle.playerHungryCyborg = Game.player.transform.Find("BorgHungry").gameObject;
		battle.playerEmptyCyborg = Game.player.transform.Find("BorgEmpty").gameObject;
		battle.playerRobotFighter = Host.Child(Game.player, "Robot Fighter");
		battle.playerRobotFighter.SetActive(false);
		battle.cartSpawn1 = Spawner("CartSpawn1", -10, 10, cart);
		battle.cartSpawn2 = Spawner("CartSpawn2", 10, 10, cart);
		battle.cartSpawn3 = Spawner("CartSpawn1Low", -10, 40, cart);
		battle.cartSpawn4 = Spawner("CartSpawn2Low", 10, 40, cart);
		battle.dendyShipObj = ship;
		battle.dendyBombBig = Engine.Prefab("DendyBombBig");
		Game.player.AddComponent<AudioSource>();
		Game.player.transform.Find("Main Camera").gameObject.AddComponent<ShootBullet>().bullet = bullet;
		// The battle level is built with the named waypoints, and CartEnd1 at x -10 carries the
		// cart destroyer used below.
		Engine.Level("The Final Showdown", () =>
		{
			foreach (string point in new[] { "Landing Start Point", "Landing End Point", "DendyBombStart", "DendyBomb2Start", "DendyBombEnd", "DendyBomb2End", "DendyEnd1", "DendyStart1", "CartEnd2", "CartEnd1Low", "CartEnd2Low" })
				Host.Make(point, 0, 30, 200);
			end = Host.Make("CartEnd1", -10, 10, 100);
			end.AddComponent<DestroyDendyCart>();
		});

		PlayerStates.relics = 5;
		// Five relics start the trip, and the level changes about 17 seconds later.
		Game.Click(goddess);
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"YOU'VE GOT THE RELICS! FINALLY! IT TOOK YOU FOREVER! NOW THEN...\"", TextBox.dialogue);
		Engine.Run(17.05f);
		Assert.Equal("The Final Showdown", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("> (GODDESS MORONIA) SAYS: \"WE MADE IT! WHAT A MISERABLE PLACE...\"", TextBox.dialogue);
		// On arrival mouse look and movement are off, and the robot fighter replaces the normal
		// body.
		Assert.False(((Behaviour)Game.player.GetComponent("MouseLook")).enabled);
		Assert.True(battle.playerRobotFighter.activeSelf && !battle.playerFull.activeSelf);
		Assert.False(CharacterMotor.canControl);
		Engine.Run(6.3f);
		// After 6.3 seconds a cart has spawned and its spawner is waiting. The next frame shows
		// the cart moving past z 10 while keeping x -10.
		GameObject firstCart = GameObject.Find("DendyCart(Clone)");
		Assert.False(GameObject.Find("CartSpawn1(Clone)").GetComponent<CartSpawn>().canSpawn);
		Engine.Frame();
		Assert.True(firstCart.transform.position.z > 10 && firstCart.transform.position.x == -10);
		Engine.Trigger(end, firstCart);
		// Unity's bool conversion is false for a destroyed object, so this checks that CartEnd1
		// destroyed the cart.
		Assert.False(firstCart);
		Engine.Run(24);
		Assert.NotNull(GameObject.Find("DendyShip(Clone)"));
		Engine.Press("mouse 0");
		Engine.Frame();
		GameObject shot = GameObject.Find("Bullet(Clone)");
		Engine.Frame();
		Transform target = GameObject.Find("DendyShip(Clone)").transform;
		// A dot product above 0.9 means the bullet heads within about 26 degrees of the ship.
		Assert.True(Vector3.Dot(shot.transform.forward, (target.position - shot.transform.position).normalized) > 0.9f);
		Engine.Trigger(shot, target.gameObject);
		Assert.False(shot);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// Capped at 3000 frames so a bomb that never drops fails the next assert instead of
		// hanging.
		for (int i = 0; i < 3000 && GameObject.Find("DendyBomb(Clone)") == null; i++) Engine.Frame();
		Assert.NotNull(GameObject.Find("DendyBomb(Clone)"));
		// The battle runs to its end, landing in the Epilogue with control back and the player at
		// the fixed spawn point.
		Engine.Run(200);
		Assert.Equal("Epilogue", Application.loadedLevelName);
		Assert.True(((Behaviour)Game.player.GetComponent("MouseLook")).enabled);
		Assert.True(CharacterMotor.canControl);
		Assert.Equal(new Vector3(-13, -4.45f, -26), Game.player.transform.position);
	}

	/// <summary>
	/// Creates a spawner prefab at (x, y, 10) whose CartSpawn spawns the given cart with a wait
	/// time of 2.
	/// </summary>
	static GameObject Spawner(string name, float x, float y, GameObject cart)
	{
		GameObject spawner = Engine.Prefab(name);
		spawner.transform.position = new Vector3(x, y, 10);
		var spawn = spawner.AddComponent<CartSpawn>();
		spawn.dendyCart = cart;
		spawn.waitTime = 2;
		return spawner;
	}

	[Fact]
	public void Endings_TheFinalDoorLeadsToTheGoodEnd_ZClearsTheSaveAndReturnsToTheMenu()
	{
		Game.Play("Epilogue");
		foreach (string ending in new[] { "GoodEnd", "BadEnd" })
			Engine.Level(ending, () =>
			{
				var view = new GameObject("Ending Camera") { tag = "MainCamera" };
				view.AddComponent<Camera>();
				view.AddComponent<Fade>();
				view.AddComponent<AudioSource>();
				if (Application.loadedLevelName == "GoodEnd") view.AddComponent<GoodEnd>();
				else view.AddComponent<BadEnd>();
			});
		Engine.Level("Menu", Host.Menu);
		var door = Game.Add<EpilogueFinalDoor>("Final Door");
		door.gameObject.AddComponent<AudioSource>();
		Engine.Frame();
		// The final door loads GoodEnd after about a second, with the player removed.
		Game.Click(door);
		Engine.Run(1.05f);
		Assert.Equal("GoodEnd", Application.loadedLevelName);
		Assert.Null(GameObject.Find("First Person Controller(Clone)"));
		Engine.Frame();
		Assert.EndsWith("GOOD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU.", Engine.Text());
		// Gold is set to 5 and the cursor locked first, so the checks after pressing Z prove the
		// save is cleared and the cursor released.
		PlayerPrefs.SetInt("Gold", 5);
		Screen.lockCursor = true;
		Game.Press("z");
		Engine.Run(1.05f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
		Assert.False(Screen.lockCursor);
		Game.Reload("BadEnd");
		Assert.EndsWith("BAD END. START NEW GAME.\nPRESS (Z) TO RETURN TO MENU.", Engine.Text());
		Game.Press("z");
		Engine.Run(1.05f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void WaitingRoom_TheWaitOpensTheHellDoor_TheResetButtonRestartsIt()
	{
		Game.Play("Job Sim");
		var room = Game.Add<WaitingRoom>("Waiting Room", 9, 9);
		room.door = Host.Make("Hell Door", 9, 1, 10);
		var reset = Game.Add<ResetWaitingRoom>("Reset Button");
		// With a 2-second wait the door is still shown at 1.9 seconds and gone at 2.1 seconds,
		// when the open state is also saved.
		WaitingRoom.waitTime = 2;
		Engine.Run(1.9f);
		Assert.True(room.door.activeSelf);
		Engine.Run(0.2f);
		Assert.True(WaitingRoom.doorOpen);
		Assert.False(room.door.activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("HellDoorOpen"));
		// Reset saves the door as closed, draws a new wait between 30 and 49, and shows the door
		// again on the next frame.
		Game.Click(reset);
		Assert.Equal("False", PlayerPrefs.GetString("HellDoorOpen"));
		Assert.InRange(WaitingRoom.waitTime, 30, 49);
		Engine.Frame();
		Assert.True(room.door.activeSelf);
	}
}
