// Stand-in for the Unity engine's modules (part of the host program, not rebuilt): time, input,
// levels, 2D and 3D physics, camera, animation, audio and UI, as plain working parts. Drawing,
// sound output and the device are not there: the host sets the input and reads the results.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { A, D, Space, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		// Each held key, with the frame that sees it go down.
		internal static Dictionary<KeyCode, int> keys = new();
		internal static bool[] buttons = new bool[3];
		internal static int[] upAt = new int[3];
		public static bool GetKey(KeyCode key) => keys.ContainsKey(key);
		public static bool GetKeyDown(KeyCode key) => keys.GetValueOrDefault(key, -1) == Time.frameCount;
		public static bool GetMouseButton(int button) => buttons[button];
		public static bool GetMouseButtonUp(int button) => upAt[button] == Time.frameCount;

		// The device's part: the host presses and releases.
		public static void SetKey(KeyCode key, bool down) { if (down) keys.TryAdd(key, Time.frameCount + 1); else keys.Remove(key); }
		public static void SetMouseButton(int button, bool down)
		{
			if (buttons[button] && !down) upAt[button] = Time.frameCount + 1;
			buttons[button] = down;
		}
	}

	public static class Application
	{
		internal static List<string> levels = new();
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => levels[loadedLevel];
		public static void LoadLevel(string name) => LoadLevel(Index(name));
		public static void LoadLevel(int index) => Host.nextLevel = index;
		public static void Quit() => Host.quitAsked = true;

		// A level's index, in the order levels are first named.
		internal static int Index(string name)
		{
			// An unknown level name is added as a new level, unlike Unity, which loads only levels
			// in the build settings.
			if (!levels.Contains(name)) levels.Add(name);
			return levels.IndexOf(name);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout, width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory, unlike Unity, which stores them on the device between
		/// runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		public void AddForce(Vector2 force) => velocity += force * (Time.deltaTime / mass);
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new(1, 1);
		public bool isTrigger;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> touching = new();

		// Boxes that touch or overlap, and the middle of their shared part.
		static bool Touch(Collider2D a, Collider2D b, out Vector2 at)
		{
			Vector2 p = a.transform.position, q = b.transform.position;
			// Every Collider2D is an axis-aligned box of its size alone, ignoring the object's
			// rotation and scale, unlike Unity's BoxCollider2D.
			float l = Math.Max(p.x - a.size.x / 2, q.x - b.size.x / 2), r = Math.Min(p.x + a.size.x / 2, q.x + b.size.x / 2);
			float d = Math.Max(p.y - a.size.y / 2, q.y - b.size.y / 2), u = Math.Min(p.y + a.size.y / 2, q.y + b.size.y / 2);
			at = new((l + r) / 2, (d + u) / 2);
			return r - l > -1e-3f && u - d > -1e-3f;
		}

		// Gravity and motion for each body, with a fall stopped on a solid collider; then the
		// contacts that began this step.
		internal static void Step(float dt)
		{
			var live = Host.live;
			var cols = live.SelectMany(g => g.comps.OfType<Collider2D>()).ToList();
			foreach (var b in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
			{
				b.velocity.y -= 9.81f * b.gravityScale * dt;
				var t = b.transform;
				t.position += (Vector3)(b.velocity * dt);
				var me = b.GetComponent<Collider2D>();
				if (me == null || me.isTrigger) continue;
				// A body is only ever lifted onto a solid box's top, when not rising and above
				// that box's centre; there is no sideways or upward push, unlike Unity's solver.
				foreach (var o in cols)
					if (o != me && !o.isTrigger && b.velocity.y <= 0 && Touch(me, o, out _) && t.position.y > o.transform.position.y)
					{
						t.position = new Vector3(t.position.x, o.transform.position.y + (o.size.y + me.size.y) / 2, t.position.z);
						b.velocity.y = 0;
					}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], c = cols[j];
					if ((a.rigidbody2D == null && c.rigidbody2D == null) || !Touch(a, c, out var at)) continue;
					now.Add((a, c));
					if (touching.Contains((a, c)) || touching.Contains((c, a))) continue;
					if (a.isTrigger || c.isTrigger)
					{
						Host.Send(a.gameObject, "OnTriggerEnter2D", c);
						Host.Send(c.gameObject, "OnTriggerEnter2D", a);
						continue;
					}
					var hit = new[] { new ContactPoint2D { point = at } };
					Host.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = c.gameObject, contacts = hit });
					Host.Send(c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, contacts = hit });
				}
			touching = now;
		}
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision { }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		// The nearest box collider the ray enters within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (var c in Host.live.SelectMany(g => g.comps.OfType<Collider>()))
			{
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					float lo = c.transform.position[i] - c.size[i] / 2 - origin[i], hi = lo + c.size[i];
					if (direction[i] == 0) { if (lo > 0 || hi < 0) far = -1; continue; }
					float t1 = lo / direction[i], t2 = hi / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				// A ray that starts inside a box hits it at distance 0, unlike Unity, which leaves
				// out colliders the ray starts in.
				if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + direction * near };
			}
			return hitInfo.collider != null;
		}
	}

	// Orthographic only: orthographicSize is half the view's height in world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float s = orthographicSize * 2 / Screen.height;
			return transform.position + transform.rotation * new Vector3((position.x - Screen.width / 2f) * s, (position.y - Screen.height / 2f) * s, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.rotation * Vector3.forward);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	// Plays nothing aloud: Play marks it playing its clip.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Scrollbar : Behaviour
	{
		float v;
		public float value { get => v; set => v = Math.Clamp(value, 0, 1); }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }
}
