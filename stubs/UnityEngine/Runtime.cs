// Stand-in for Unity 4's UnityEngine (the host engine, not rebuilt): time, input, prefs, application, screen, resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
	}

	// Reads what the host set: keys and mouse buttons ("mouse 0", "mouse 1") by name, buttons by name, axes, the mouse.
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), pressed = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetButtonDown(string buttonName) { return GetKeyDown(buttonName); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		internal static void Press(string name, bool forOneFrame)
		{
			held.Add(name);
			down.Add(name);
			if (forOneFrame) pressed.Add(name);
		}

		internal static void EndFrame()
		{
			down.Clear();
			held.ExceptWith(pressed);
			pressed.Clear();
		}

		internal static void Clear()
		{
			held.Clear();
			down.Clear();
			pressed.Clear();
			axes.Clear();
			mousePosition = Vector3.zero;
		}
	}

	// Kept in memory, read from a text file in the working directory at first use and written on Application.Quit.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							prefs[line[1]] = line[0] == "i" ? (object)int.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void DeleteAll() { Prefs.Clear(); }

		internal static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
		}

		internal static void Clear() { prefs = new Dictionary<string, object>(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get { return Engine.LevelIndex(loadedLevelName); } }
		public static bool isWebPlayer { get { return false; } }

		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void LoadLevel(int index) { Engine.pendingLevel = Engine.LevelName(index); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}

		// There is no renderer: the screenshot is a blank picture.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed in this stub, unlike Unity, where width and height report the current
		/// screen or window resolution.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		/// <summary>
		/// Only the texture is kept; the hotspot and cursor mode are ignored, whereas Unity uses
		/// both to place and draw the cursor.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Engine.cursor = texture; }
	}

	public static class Debug
	{
		/// <summary>
		/// Does nothing in this stub; Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// An AudioClip for a .wav, a Texture2D for a .png in the Resources folder beside the program.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".wav")) return new AudioClip { name = path };
			// Any .png gives a 1 by 1 texture here, whereas Unity loads the image with its real
			// size and pixels.
			if (File.Exists(file + ".png")) return new Texture2D(1, 1) { name = path };
			return null;
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run gives the same sequence, unlike Unity, which seeds its
		/// generator differently at each start.
		/// </summary>
		static System.Random generator = new System.Random(1);
		static int currentSeed = 1;

		public static int seed { get { return currentSeed; } set { currentSeed = value; generator = new System.Random(value); } }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
