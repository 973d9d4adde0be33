// Stand-in for Unity 4's UnityEngine (the host engine, not rebuilt): GUI, rendering, sound, animation and physics.
// Devices are plain: nothing is drawn or heard; what OnGUI draws is kept as the frame's screen, contacts come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle { public bool wordWrap; }

	public class GUISkin : Object { public GUIStyle box = new GUIStyle(); }

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static GUISkin current;
		static Vector2 offset;
		public static Color color = Color.white;
		public static int depth;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		public static bool Button(Rect position, string text)
		{
			Rect at = Draw(position, text, true);
			// Returns true on the frame button 0 goes down over the rect, whereas Unity's
			// GUI.Button returns true on release.
			return Input.GetMouseButtonDown(0) && at.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		/// <summary>
		/// The style is ignored here.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Draw(position, text, false); }
		public static void DrawTexture(Rect position, Texture image) { Draw(position, image ? image.name : null, false); }

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() { offset = groups.Pop(); }

		internal static Rect Draw(Rect position, string text, bool button)
		{
			var at = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Engine.screen.Add(new ScreenItem { rect = at, text = text, button = button });
			return at;
		}

		internal static void Reset()
		{
			current = null;
			color = Color.white;
			depth = 0;
			groups.Clear();
			offset = Vector2.zero;
		}
	}

	public static class GUILayout
	{
		static Rect area;
		public static void BeginArea(Rect screenRect) { area = screenRect; }
		public static void EndArea() { }
		/// <summary>
		/// Draws at the whole area's rect with no layout, unlike Unity, which sizes and places the
		/// box inside the area.
		/// </summary>
		public static void Box(string text) { GUI.Draw(area, text, false); }
	}

	public class GUIText : Behaviour { public string text; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }
		internal Material(Material source) : this()
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		Material instance;
		public Material material { get { return instance ?? (instance = new Material()); } set { instance = value; } }

		internal override Component Copy(GameObject owner)
		{
			var r = (Renderer)base.Copy(owner);
			if (instance != null) r.instance = new Material(instance);
			return r;
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.live && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public List<AudioClip> oneShots = new List<AudioClip>();

		/// <summary>
		/// Stays true after Play until Stop, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }

		internal override Component Copy(GameObject owner)
		{
			var a = (AudioSource)base.Copy(owner);
			a.oneShots = new List<AudioClip>();
			return a;
		}
	}

	public class AnimationClip : Object { public float length; }

	public class AnimationState
	{
		public string name;
		public float speed = 1, length;
	}

	// A clip plays until its length has passed at its speed; queued clips follow it.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Queue<AnimationState> queue = new Queue<AnimationState>();
		AnimationState current;
		double startedAt;
		public AnimationClip clip;

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, length = clip.length }; }

		public bool isPlaying { get { Advance(); return current != null; } }
		internal AnimationState playing { get { Advance(); return current; } }

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			queue.Clear();
			if (playing != s)
			{
				current = s;
				startedAt = Time.now;
			}
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }

		public AnimationState PlayQueued(string animation)
		{
			if (!isPlaying) Play(animation);
			else if (this[animation] != null) queue.Enqueue(this[animation]);
			return this[animation];
		}

		void Advance()
		{
			while (current != null && current.speed > 0 && (Time.now - startedAt) * current.speed >= current.length)
			{
				startedAt += current.length / current.speed;
				current = queue.Count > 0 ? queue.Dequeue() : null;
			}
		}

		internal override Component Copy(GameObject owner)
		{
			var a = (Animation)base.Copy(owner);
			a.states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Value.name, speed = s.Value.speed, length = s.Value.length });
			a.queue = new Queue<AnimationState>();
			a.current = null;
			return a;
		}
	}

	public class Collider : Component { }

	public class CharacterController : Collider
	{
		// The ground holds the character, as it does for SimpleMove.
		public void Move(Vector3 motion) { transform.position += new Vector3(motion.x, 0, motion.z); }

		public bool SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			// Always reports being grounded, while Unity returns whether the controller is
			// grounded.
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		// A force on a body of mass 1 for one physics step of 0.02 s.
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force * 0.02f; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest live collider whose position lies within 0.5 of the ray, ahead of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			Vector3 d = direction.normalized;
			foreach (GameObject o in Engine.objects.Where(o => o.live && o.collider))
			{
				Vector3 to = o.transform.position - origin;
				float along = Vector3.Dot(to, d);
				if (along > 0 && along < hitInfo.distance && (to - d * along).magnitude <= 0.5f)
					hitInfo = new RaycastHit { distance = along, collider = o.collider };
			}
			return hitInfo.collider;
		}

		/// <summary>
		/// Empty here; in Unity the two colliders stop colliding with each other.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2) { }
	}
}
