using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Where each test starts: the engine emptied, the game's static state as at start-up, the host's prefabs made and,
// for Play, the player, crosshair and manager spawned into a level as the intro spawns them.
static class Game
{
	public static GameObject player, crosshair, manager;

	public static void Reset()
	{
		Engine.Reset();
		ResetStatics();
		Host.Prefabs();
	}

	// The game's static fields as they were before any test ran: taken when the test assembly loads,
	// as a test may set one (such as the day) before its first Reset.
	static Dictionary<FieldInfo, object> initial;

	[ModuleInitializer]
	internal static void SaveStatics()
	{
		// CharacterMotor is added from outside the game's assembly; a duplicate would make
		// ToDictionary throw. Generic definitions, constants and readonly fields are skipped, as
		// their values cannot be read or set.
		initial = typeof(PlayerStates).Assembly.GetTypes().Append(typeof(CharacterMotor)).Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
	}

	public static void ResetStatics()
	{
		foreach (KeyValuePair<FieldInfo, object> field in initial) field.Key.SetValue(null, field.Value);
	}

	public static void Play(string level, Action build = null)
	{
		Reset();
		Engine.Level(level, build);
		player = Spawn(Host.player);
		crosshair = Spawn(Host.crosshair);
		manager = Spawn(Host.manager);
		Reload(level);
	}

	static GameObject Spawn(GameObject prefab) { return (GameObject)UnityEngine.Object.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation); }

	// Loads the level and runs the frame in which its objects start.
	public static void Reload(string level = null)
	{
		Application.LoadLevel(level ?? Application.loadedLevelName);
		Engine.Frame();
		Engine.Frame();
	}

	// Back to the menu as the endings go there: the player, crosshair and manager destroyed.
	public static void ToMenu()
	{
		Engine.Level("Menu", Host.Menu);
		UnityEngine.Object.Destroy(player);
		UnityEngine.Object.Destroy(crosshair);
		UnityEngine.Object.Destroy(manager);
		Reload("Menu");
	}

	public static T Add<T>(string name, float x = 0, float z = 3) where T : Component
	{
		// Every made object stands at height 1.
		return Host.Make(name, x, 1, z).AddComponent<T>();
	}

	public static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		// Inactive from the start, for objects that the scripts under test reveal.
		go.SetActive(false);
		return go;
	}

	public static void Click(Component c) { Engine.Click(c.gameObject); }

	public static void Press(string key)
	{
		Engine.Press(key);
		Engine.Frame();
	}

	public static void Hit(Component target, string by, int times, bool trigger = false)
	{
		// The hitter is named so that scripts matching on names, such as "Piss(Clone)", react to
		// it; it is destroyed afterwards.
		var other = new GameObject(by);
		other.AddComponent<Collider>();
		for (int i = 0; i < times; i++)
			if (trigger) Engine.Trigger(target.gameObject, other);
			else Engine.Collide(target.gameObject, other);
		UnityEngine.Object.Destroy(other);
	}
}
