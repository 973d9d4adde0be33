// The Unity host's part of the Crypt game: the prefabs and scenes its scripts sit in, with their inspector fields
// (Unity's scene and prefab files are not in the repository). Used by the start (Program.cs) and by the tests.
using UnityEngine;

/// <summary>
/// Every builder makes its objects through Engine, so they land in Engine.objects. Prefabs must run
/// before Menu and Intro, because those copy the static player, crosshair and manager into their
/// scripts and would otherwise hand them null.
/// </summary>
public static class Host
{
	public static GameObject player, crosshair, manager;

	public static GameObject Make(string name, float x, float y, float z)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		// Setting the parent keeps the child's world position, so the local position is zeroed
		// afterwards to put the child exactly on its parent: a parent at (0, 1, 0) gives a child
		// at (0, 1, 0).
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	// A selection menu: a GUITexture with its text child, hidden until the shop is clicked.
	public static GameObject SelectionMenu(string name, string textName, System.Type textScript)
	{
		var menu = new GameObject(name);
		menu.AddComponent<GUITexture>();
		GameObject text = Child(menu, textName);
		text.AddComponent<GUIText>();
		if (textScript != null) text.AddComponent(textScript);
		// An inactive child is not live, so its GUIText and script get no Awake, Start or Update
		// until something activates it.
		text.SetActive(false);
		return menu;
	}

	public static void Prefabs()
	{
		// An Engine.Prefab object and all its children are not live, so nothing added here wakes
		// or updates. They act only through copies made by Object.Instantiate, and in such a copy
		// the PlayerStates body fields point at the copied bodies.
		player = Engine.Prefab("First Person Controller");
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		player.AddComponent<DoNotDestroy>();
		var states = player.AddComponent<PlayerStates>();
		GameObject view = Child(player, "Main Camera");
		// Camera.main takes the first live, enabled camera tagged MainCamera; the Menu and Intro
		// cameras carry the same tag.
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.AddComponent<AudioSource>();
		view.AddComponent<Fade>();
		view.AddComponent<MouseLook>();
		view.AddComponent<RayHit>();
		// All six bodies start active, and PlayerStates.SetBody switches them off and shows one.
		// Hunger 100 shows PlayerFull, 40 shows PlayerHungry and 20 shows PlayerEmpty, or the
		// matching Borg body when isCyborg is "True".
		states.playerFull = Body("PlayerFull");
		states.playerHungry = Body("PlayerHungry");
		states.playerEmpty = Body("PlayerEmpty");
		states.playerFullCyborg = Body("BorgFull");
		states.playerHungryCyborg = Body("BorgHungry");
		states.playerEmptyCyborg = Body("BorgEmpty");

		crosshair = Engine.Prefab("Crosshair");
		crosshair.AddComponent<GUITexture>();
		crosshair.AddComponent<DoNotDestroy>();

		manager = Engine.Prefab("Manager");
		manager.AddComponent<AudioSource>();
		manager.AddComponent<TextBox>();
		manager.AddComponent<ActionBox>();
		manager.AddComponent<ResourceCounter>();
		manager.AddComponent<RoomBox>();
		manager.AddComponent<PissBar>();
		manager.AddComponent<Continue>();
		manager.AddComponent<FPSCenter>();
		manager.AddComponent<DoNotDestroy>();
	}

	/// <summary>
	/// Reads the static player, so it works only after Prefabs has set it.
	/// </summary>
	static GameObject Body(string name)
	{
		GameObject body = Child(player, name);
		body.AddComponent<Mood>();
		return body;
	}

	public static void Menu()
	{
		// Unlike the prefabs, this is a plain scene object, so its scripts are woken as they are
		// added and get Start on the next Engine.Frame.
		var view = new GameObject("Menu Camera") { tag = "MainCamera" };
		view.AddComponent<Camera>();
		view.AddComponent<NewGame>().cameraObj = view;
		var resume = view.AddComponent<Continue>();
		resume.player = player;
		resume.crosshair = crosshair;
		resume.manager = manager;
		resume.cameraObj = view;
		view.AddComponent<MenuQuit>();
		view.AddComponent<MenuExit>().cryptCursor = new Texture2D(32, 32) { name = "cryptCursor" };
	}

	public static void Intro()
	{
		var view = new GameObject("Intro Camera") { tag = "MainCamera" };
		view.AddComponent<Camera>();
		view.AddComponent<TextBox>();
		var intro = view.AddComponent<Intro>();
		intro.player = player;
		intro.crosshair = crosshair;
		intro.manager = manager;
		intro.cameraObj = view;
		// Made inactive, so they stay hidden and GameObject.Find does not see them; Intro reaches
		// them through these fields.
		intro.dendygarObj = Hidden("Dendygar");
		intro.chaosgodObj = Hidden("Chaos God");
		intro.goddessrelicObj = Hidden("Goddess Relic");
	}

	static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static void House()
	{
		Make("Gold Bars", -2, 1, 2).AddComponent<GoldBars>().useClip = new AudioClip { name = "coins" };
		GameObject mart = Make("Mart Donald's", 0, 1, 4);
		mart.AddComponent<AudioSource>();
		mart.AddComponent<MartDonalds>();
		SelectionMenu("martDonaldsMenu", "martDonaldsText", typeof(MartDonaldsSelectionMenu));
		GameObject bed = Make("Bed", 3, 1, 0);
		bed.tag = "Bed";
		bed.AddComponent<AudioSource>();
		var door = bed.AddComponent<Door>();
		door.levelName = "House";
		door.y = 1;
	}
}
