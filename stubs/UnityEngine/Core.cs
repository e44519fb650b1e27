// Stand-in for the Unity engine, the host program (not rebuilt): objects, components, the player
// loop and coroutines, doing their real work plainly. Host is the engine's own side: a program
// builds a scene with it and runs frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string n;
		internal bool destroyed;

		// As in the engine, a destroyed object's name can no longer be read.
		public string name { get => destroyed ? throw new MissingReferenceException("The object has been destroyed") : n; set => n = value; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: a component throws an invalid cast, unlike
			// Unity, which copies the component's object and returns the copied component.
			var g = ((GameObject)original).transform.Copy(null);
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static void Destroy(Object obj, float t = 0) => Host.doomed.Add((obj, Time.time + t));
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new();
		internal bool prefab, keep;
		bool self = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.all.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => self = value; }
		public void SetActive(bool value) => self = value;
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool live => !destroyed && !root.prefab && activeInHierarchy;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		/// <summary>
		/// Components on inactive children are included here, unlike Unity, whose default leaves
		/// them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() =>
			comps.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs here or later, unlike Unity, which calls Awake at once on an active
			// object; the stub's first call is Start on the next frame.
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}

		public static GameObject Find(string name) => Host.live.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.live.Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		internal void Kill()
		{
			destroyed = true;
			Host.all.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (var t in transform.children.ToList())
				t.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Transform : Component
	{
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform p;
		internal List<Transform> children = new();
		public bool hasChanged;

		public Vector3 localPosition { get => lp; set { lp = value; hasChanged = true; } }
		public Quaternion localRotation { get => lr; set { lr = value; hasChanged = true; } }
		public Vector3 localScale { get => ls; set { ls = value; hasChanged = true; } }
		Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);

		public Vector3 position
		{
			get => p == null ? lp : p.position + p.rotation * Vector3.Scale(p.lossyScale, lp);
			set
			{
				if (p == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(p.rotation) * (value - p.position), s = p.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Transform parent
		{
			get => p;
			set
			{
				Vector3 at = position;
				Quaternion r = rotation;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = at;
				rotation = r;
			}
		}

		// A path of child names below this one.
		public Transform Find(string path) => path.Split('/').Aggregate(this, (t, n) => t?.children.FirstOrDefault(c => c.gameObject.name == n));
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = lr * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate(Vector3 translation) => position += rotation * translation;

		// Copies the object with its components' field values and its children, under `to`.
		internal GameObject Copy(Transform to)
		{
			var g = new GameObject(gameObject.name) { tag = tag };
			g.SetActive(gameObject.activeSelf);
			var t = g.transform;
			(t.lp, t.lr, t.ls, t.p) = (lp, lr, ls, to);
			to?.children.Add(t);
			foreach (var c in gameObject.comps.Where(c => c != this))
			{
				// This is a shallow copy: a field that points at the original object or its
				// children still points at them, unlike Unity, which points such references at the
				// copies.
				var k = (Component)c.Clone();
				k.gameObject = g;
				g.comps.Add(k);
			}
			foreach (var c in children)
				c.Copy(t);
			return g;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, e = routine };
			Host.routines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(IEnumerator routine) => Host.routines.FindAll(c => c.e == routine).ForEach(c => c.done = true);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));
		public static void print(object message) => Debug.Log(message);

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			if (time > 0)
				yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator e;
		internal float until;
		internal int after;
		internal bool done;

		// Runs to the next yield; a wait resumes on a later frame once its time has come.
		internal void Step()
		{
			done = !e.MoveNext();
			after = Time.frameCount;
			// Only WaitForSeconds delays here; a yielded coroutine or nested IEnumerator resumes
			// next frame without waiting for it to finish, unlike Unity.
			until = e.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public static class Host
	{
		internal static List<GameObject> all = new();
		internal static List<Coroutine> routines = new();
		internal static List<(Object o, float t)> doomed = new();
		internal static HashSet<MonoBehaviour> started = new();
		internal static int? nextLevel;
		public static bool quitAsked;

		internal static List<GameObject> live => all.Where(g => g.live).ToList();

		// Empties the scene and the engine's state, with `level` as the current level.
		public static void Reset(string level = "start")
		{
			all.Clear(); routines.Clear(); doomed.Clear(); started.Clear(); Physics2D.touching.Clear();
			Application.levels.Clear(); Input.keys.Clear(); PlayerPrefs.ints.Clear();
			Application.loadedLevel = Application.Index(level);
			(nextLevel, quitAsked, Screen.sleepTimeout, Time.time, Time.frameCount, Input.mousePosition, Input.buttons, Input.upAt) = (null, false, 0, 0, 0, Vector3.zero, new bool[3], new int[3]);
		}

		// An object kept out of the scene until Instantiate copies it in.
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		public static void Run(float seconds, float dt = 1f / 64)
		{
			for (int i = 0; i < Math.Round(seconds / dt); i++)
				Frame(dt);
		}

		public static void Frame(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (var b in Behaviours())
				if (started.Add(b)) Call(b, "Start");
			// FixedUpdate and the physics step run exactly once per frame with the frame's dt,
			// unlike Unity, which runs them zero or more times per frame at a fixed step.
			foreach (var b in Behaviours())
				Call(b, "FixedUpdate");
			Physics2D.Step(dt);
			foreach (var b in Behaviours())
				Call(b, "Update");
			foreach (var c in routines.ToList())
				if (!c.done && !c.owner.gameObject.destroyed && Time.frameCount > c.after && Time.time >= c.until) c.Step();
			routines.RemoveAll(c => c.done || c.owner.gameObject.destroyed);
			var due = doomed.Where(d => d.t <= Time.time).ToList();
			doomed.RemoveAll(due.Contains);
			foreach (var (o, _) in due)
				if (o is GameObject g) g.Kill(); else if (o is Component c) c.gameObject.comps.Remove(c);
			if (nextLevel is int level)
			{
				foreach (var g in all.Where(g => g.transform.parent == null && !g.prefab && !g.keep).ToList())
					g.Kill();
				(Application.loadedLevel, nextLevel) = (level, null);
			}
		}

		static List<MonoBehaviour> Behaviours() => live.SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		// Lifecycle and message methods are found by name, private ones included.
		internal static void Call(Component c, string method, object arg = null)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Send(GameObject g, string method, object arg)
		{
			foreach (var b in g.comps.OfType<MonoBehaviour>().ToList())
				Call(b, method, arg);
		}
	}
}
