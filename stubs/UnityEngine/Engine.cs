// Stand-in only, not Unity API: the host's handle on the engine stand-in. It does what the Unity player does around the
// scripts: runs frames in Unity's order, loads levels through the builders the host registers, and takes the host's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct ScreenItem
	{
		public Rect rect;
		public string text;
		public bool button;
	}

	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; }
		class Invocation { public MonoBehaviour owner; public string method; public double next; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		static int frameCount;

		public static readonly List<ScreenItem> screen = new List<ScreenItem>();
		public static bool quit;
		public static Texture2D cursor;

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			levels.Clear();
			screen.Clear();
			pendingLevel = null;
			quit = false;
			cursor = null;
			Time.now = 0;
			Time.deltaTime = 0;
			Input.Clear();
			PlayerPrefs.Clear();
			Application.loadedLevelName = "";
			Screen.lockCursor = false;
			Screen.showCursor = true;
			Random.seed = 1;
		}

		public static void Level(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		internal static int LevelIndex(string name)
		{
			if (!levels.Any(l => l.Key == name)) Level(name, null);
			return levels.FindIndex(l => l.Key == name);
		}

		internal static string LevelName(int index) { return levels[index].Key; }

		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		public static void Press(string key) { Input.Press(key, true); }
		public static void Hold(string key) { Input.Press(key, false); }
		public static void Release(string key) { Input.held.Remove(key); }
		public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
		public static void MouseAt(Vector3 position) { Input.mousePosition = position; }

		public static void Click(GameObject target) { target.SendMessage("OnMouseDown"); }
		public static void Trigger(GameObject target, GameObject other) { target.SendMessage("OnTriggerEnter", other.collider); }
		public static void Collide(GameObject target, GameObject other) { target.SendMessage("OnCollisionEnter", new Collision(other)); }

		// Points the mouse at the last frame's button with this text and presses button 0 for the next frame.
		public static void ClickButton(string text)
		{
			Rect r = screen.Last(s => s.button && s.text == text).rect;
			MouseAt(new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0));
			Press("mouse 0");
		}

		public static string Text() { return string.Join("\n", screen.Select(s => s.text).Where(t => !string.IsNullOrEmpty(t))); }

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			double end = Time.now + seconds - 1e-6;
			while (Time.now < end) Frame(deltaTime);
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour b in Behaviours())
					if (!b.started && b.enabled && !b.destroyed && b.gameObject.live)
					{
						any = b.started = true;
						Call(b, "Start", null);
					}
			}
			Send("Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.owner.destroyed) invokes.Remove(i);
				else if (i.owner.gameObject.live && Time.now >= i.next - 1e-6)
				{
					i.next = Math.Max(i.next + i.rate, Time.now + 1e-6);
					Call(i.owner, i.method, null);
				}
			foreach (Routine r in routines.ToArray())
				if (r.frame <= frameCount && Time.now >= r.due - 1e-6) Step(r);
			Send("LateUpdate");
			// Rigidbodies move here, after LateUpdate, while Unity moves them in its physics step
			// before Update.
			foreach (GameObject o in objects.Where(o => o.live && o.rigidbody && !o.rigidbody.isKinematic).ToArray())
				o.transform.position += o.rigidbody.velocity * deltaTime;
			screen.Clear();
			GUI.Reset();
			// OnGUI runs once a frame here; Unity calls it once per GUI event, at least for layout
			// and repaint.
			Send("OnGUI");
			foreach (GUIText t in objects.Where(o => o.live).Select(o => o.guiText).Where(t => t && t.enabled))
				screen.Add(new ScreenItem { text = t.text });
			if (pendingLevel != null) LoadLevel();
			Input.EndFrame();
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && !o.persistent && !o.isPrefab) Object.Destroy(o);
			Application.loadedLevelName = name;
			int index = LevelIndex(name);
			if (levels[index].Value != null) levels[index].Value();
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnLevelWasLoaded", index);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.live) Call(b, message, null);
		}

		// Awake and OnEnable for the behaviours that have just become live.
		internal static void Wake(GameObject root)
		{
			foreach (GameObject o in root.Tree().ToList())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}

		internal static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !b.gameObject.live) return;
			if (!b.awakened)
			{
				b.awakened = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && b.gameObject.live) Call(b, "OnEnable", null);
		}

		// A message found by reflection, public or not; a method without parameters takes a message sent with a value.
		internal static void Call(MonoBehaviour b, string message, object value, bool sent = false)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null || b.destroyed && !sent) return;
			object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
		}

		static MethodInfo Method(Type type, string message)
		{
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			return m;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.live || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			// Only WaitForSeconds delays a routine. Any other yielded value, including the
			// Coroutine that StartCoroutine returns, resumes it on the next frame, while Unity
			// waits for a yielded coroutine to finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount + 1;
			r.due = wait == null ? 0 : Time.now + wait.seconds;
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Invocation { owner = owner, method = method, next = Time.now + time, rate = rate });
		}
	}
}
