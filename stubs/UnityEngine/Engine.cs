// Stand-in for the Unity 4 engine and its player loop: objects, components, the frame, plain box physics and
// timed sounds, with only the members that the game's scripts and the player call. Nothing is drawn or heard.
// Host is the stand-in's own side: the program that runs it builds the levels, steps the frames and reads the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		public static Action<int> buildLevel;
		public static List<string> log = new List<string>();
		public static List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static bool loading;
		internal static int nextLevel = -1;
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static List<T> All<T> () {
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		public static void Load (int level) {
			objects.Clear();
			routines.Clear();
			touching.Clear();
			nextLevel = -1;
			loading = true;
			buildLevel(level);
			loading = false;
			log.Add("level " + level + " loaded");
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (b.gameObject.activeInHierarchy) {
					Call(b, "OnEnable", null);
				}
			}
		}

		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			foreach (AudioSource a in All<AudioSource>()) {
				if (a.isPlaying && (a.time += seconds) >= a.length) {
					a.playing = false;
				}
			}
			Triggers();
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			Each("Update");
			foreach (var r in routines.Where(r => r.Value <= Time.time).ToList()) {
				routines.Remove(r);
				Run(r.Key);
			}
			labels.Clear();
			Each("OnGUI");
			Input.wasHeld = Input.mouseHeld;
			Input.keys.Clear();
			if (nextLevel >= 0) {
				Load(nextLevel);
			}
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (b.started && b.gameObject.activeInHierarchy) {
					Call(b, method, null);
				}
			}
		}

		/// <summary>
		/// Only entries into an overlap are sent, as OnTriggerEnter; Unity also sends OnTriggerStay
		/// and OnTriggerExit, which never happen here.
		/// </summary>
		static void Triggers () {
			List<Collider> cols = All<Collider>().Where(c => c.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = a.Body(), rb = b.Body();
					if ((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && a.Overlaps(b)) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Enter(a.gameObject, b);
							Enter(b.gameObject, a);
							if (ra != null && ra.gameObject != a.gameObject) Enter(ra.gameObject, b);
							if (rb != null && rb.gameObject != b.gameObject) Enter(rb.gameObject, a);
						}
					}
				}
			}
			touching = now;
		}

		static void Enter (GameObject g, Collider other) {
			g.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Run (IEnumerator routine) {
			try {
				if (routine.MoveNext()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0f : wait.seconds)));
				}
			} catch (Exception e) {
				log.Add("error: " + e.Message);
			}
		}

		internal static bool Call (object target, string name, object arg) {
			string key = target.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				methods[key] = m = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			}
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] {arg});
			} catch (TargetInvocationException e) {
				log.Add("error: " + key + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// This gives true for any non-null reference; Unity's operator also gives false once the
		/// object has been destroyed.
		/// </summary>
		public static implicit operator bool (Object o) {
			return o != null;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		/// <summary>
		/// Awake is never called here, and during a load OnEnable waits for Host.Load; Unity calls
		/// Awake and then OnEnable at once for a component added to an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Host.loading && activeInHierarchy) {
				Host.Call(c, "OnEnable", null);
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Host.loading) {
				Enable(this);
			}
		}

		static void Enable (GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				Host.Call(b, "OnEnable", null);
			}
			foreach (Transform t in g.transform) {
				if (t.gameObject.activeSelf) {
					Enable(t.gameObject);
				}
			}
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				found |= Host.Call(b, methodName, value);
			}
			if (!found && options == SendMessageOptions.RequireReceiver) {
				Host.log.Add("error: no receiver of " + methodName + " on " + name);
			}
		}

		/// <summary>
		/// This matches the name alone; Unity's Find also accepts a path with slashes through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Collider collider {
			get { return gameObject.collider; }
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void Invoke (string methodName, float time) {
			StartCoroutine(Later(methodName, time));
		}

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds(time);
			Host.Call(this, methodName, null);
		}

		/// <summary>
		/// Here coroutines keep running after their object is deactivated, whereas Unity stops them
		/// when the object goes inactive.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Host.Run(routine);
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		/// <summary>
		/// There is no rotation here, so position uses only the parent's position and scale;
		/// Unity's also applies the parent's rotation.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				Vector3 s = parent == null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
				Vector3 d = parent == null ? value : value - parent.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Transform FindChild (string name) {
			return children.Find(c => c.name == name);
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// The camera is always orthographic here, and the ray has only an origin, which the
		/// colliders cast along +z. Unity's Camera is perspective unless set to orthographic, and
		/// its rays have a direction.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) {
			float k = orthographicSize * 2f / Screen.height;
			Vector3 p = transform.position;
			return new Ray {origin = new Vector3(p.x + (point.x - Screen.width / 2f) * k, p.y + (point.y - Screen.height / 2f) * k, p.z)};
		}

		public Vector3 WorldToScreenPoint (Vector3 point) {
			float k = orthographicSize * 2f / Screen.height;
			Vector3 p = transform.position;
			return new Vector3((point.x - p.x) / k + Screen.width / 2f, (point.y - p.y) / k + Screen.height / 2f, point.z - p.z);
		}
	}

	public abstract class Collider : Component {
		public bool isTrigger;

		internal abstract void Box (out Vector3 min, out Vector3 max);

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			Vector3 min, max, o = ray.origin;
			Box(out min, out max);
			hitInfo = new RaycastHit {collider = this, distance = min.z - o.z};
			return gameObject.activeInHierarchy && min.x <= o.x && o.x <= max.x && min.y <= o.y && o.y <= max.y
				&& max.z >= o.z && min.z <= o.z + distance;
		}

		internal bool Overlaps (Collider other) {
			Vector3 min, max, otherMin, otherMax;
			Box(out min, out max);
			other.Box(out otherMin, out otherMax);
			return min.x <= otherMax.x && otherMin.x <= max.x && min.y <= otherMax.y && otherMin.y <= max.y
				&& min.z <= otherMax.z && otherMin.z <= max.z;
		}

		internal Rigidbody Body () {
			for (Transform t = transform; t != null; t = t.parent) {
				if (t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
			}
			return null;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override void Box (out Vector3 min, out Vector3 max) {
			Vector3 s = transform.lossyScale, c = transform.position, h = Vector3.Scale(s, size) * 0.5f;
			h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
			min = c - h;
			max = c + h;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	/// <summary>
	/// length is set on the source itself, and play ends when time reaches it; in Unity the length
	/// belongs to the AudioClip and AudioSource has none.
	/// </summary>
	public class AudioSource : Component {
		public float length = 1f;
		public float volume = 1f;
		internal float time;
		internal bool playing;
		bool paused;

		public bool isPlaying {
			get { return playing && !paused; }
		}

		public void Play () {
			if (!paused) time = 0f;
			playing = true;
			paused = false;
			Host.log.Add("sound " + name + " played");
		}

		public void Pause () {
			if (isPlaying) {
				paused = true;
				Host.log.Add("sound " + name + " paused");
			}
		}

		public void Stop () {
			playing = paused = false;
			Host.log.Add("sound " + name + " stopped");
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			RaycastHit hit;
			foreach (Collider c in Host.All<Collider>()) {
				if (c.Raycast(ray, out hit, distance) && (hitInfo.collider == null || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
