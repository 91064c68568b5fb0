// Engine stand-in: not Unity. A plain replacement for the few engine members that the game's
// scripts and the example host call. This file holds the scene: objects, components, the message
// look-up, Instantiate, deferred Destroy, Invoke, coroutines and the frame loop (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

		/// <summary>
		/// Only a GameObject can be destroyed here, since a component makes the cast throw; Unity's
		/// Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add(((GameObject)obj, Time.time + t));
		/// <summary>
		/// Likewise, only a GameObject can be copied here, while Unity's Instantiate also takes a
		/// component and copies its object.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Clone((GameObject)(Object)original);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var copy = Host.Clone((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, prefab;
		internal readonly List<Component> comps = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject") : this(name, false) { }
		internal GameObject(string name, bool prefab) {
			this.name = name;
			this.prefab = prefab;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			if (!prefab) Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent) {
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!comps.Any(c => r.type.IsInstanceOfType(c))) Add((Component)Activator.CreateInstance(r.type));
			return (T)Add(new T());
		}
		Component Add(Component c) {
			// As Unity's serialization does, a script's public arrays start empty, not null.
			foreach (var f in c.GetType().GetFields().Where(f => f.FieldType.IsArray && f.GetValue(c) == null))
				f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			c.gameObject = this;
			comps.Add(c);
			if (activeInHierarchy && !Host.loading) Host.Wake(c);
			return c;
		}

		public void SetActive(bool value) {
			if (active == value) return;
			if (Host.loading) { active = value; return; }
			var tree = Host.Tree(this).Where(g => g.activeInHierarchy != value).ToList();
			active = value;
			foreach (var g in tree.Where(g => g.activeInHierarchy == value))
				foreach (var c in g.comps.ToList()) {
					if (value) Host.Wake(c);
					else if (c is Behaviour b && b.enabled) {
						Host.jobs.RemoveAll(j => j.owner == c && j.routine != null);
						Host.Send(c, "OnDisable");
					}
				}
		}

		// Hands a message to every script of the object: how the host passes contacts and animation events.
		public void SendMessage(string methodName) => SendMessage(methodName, null);
		/// <summary>
		/// A name with no receiver is dropped silently, whereas Unity's SendMessage logs an error
		/// by default.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (var c in comps.ToList()) Host.Send(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awake, started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Host.jobs.Add(new Host.Job { owner = this, due = Time.time + time, frame = Host.frame + 1, method = methodName });
		public void CancelInvoke(string methodName) => Host.jobs.RemoveAll(j => j.owner == this && j.method == methodName);
		/// <summary>
		/// Unlike Unity's, this returns no Coroutine, and yielding another IEnumerator only waits
		/// one frame instead of running it as a nested coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Job { owner = this, routine = routine });
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 local;
		float angle;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get => up;
			set {
				var p = position;
				var a = worldAngle;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
				worldAngle = a;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position {
			// A parent's localScale is ignored when working out world positions, whereas Unity
			// scales a child's offset by it.
			get => up == null ? local : up.position + Turn(local, up.worldAngle);
			set => local = up == null ? value : Turn(value - up.position, -up.worldAngle);
		}
		float worldAngle {
			get => (up == null ? 0f : up.worldAngle) + angle;
			set => angle = value - (up == null ? 0f : up.worldAngle);
		}
		public Vector3 eulerAngles {
			get => new Vector3(0f, 0f, Mathf.Repeat(worldAngle, 360f));
			set => worldAngle = value.z;
		}
		/// <summary>
		/// Only the rotation about z is kept here, so x and y angles are lost, unlike Unity's full
		/// 3D rotation; Rotate likewise adds only eulers.z.
		/// </summary>
		public Quaternion rotation { get => Quaternion.Euler(0f, 0f, worldAngle); set => worldAngle = value.eulerAngles.z; }
		public Vector3 right {
			get => Turn(Vector3.right, worldAngle);
			set => worldAngle = Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg;
		}
		public void Rotate(Vector3 eulers) => angle += eulers.z;

		static Vector3 Turn(Vector3 v, float degrees) {
			float r = degrees * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
		internal void CopyPose(Transform from) {
			local = from.local;
			angle = from.angle;
			localScale = from.localScale;
		}
	}

	/// <summary>For the host only, not Unity's API: the frame loop, prefabs, input and clearing the scene.</summary>
	public static class Host {
		internal class Job {
			public MonoBehaviour owner;
			public float due;
			public int frame;
			public string method;
			public IEnumerator routine;
		}
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Job> jobs = new List<Job>();
		internal static readonly List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
		internal static int frame;
		internal static bool loading;
		static double clock;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>An object kept out of the scene, to be instantiated: it gets no messages and no query finds it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, true);

		public static void Hold(KeyCode key, bool held = true) => Hold(key.ToString(), held);
		public static void Hold(string button, bool held = true) {
			if (held) Input.held.Add(button);
			else Input.held.Remove(button);
		}
		public static void Axis(string name, float value) => Input.axes[name] = value;

		/// <summary>Builds a scene as Unity loads one: Awake and OnEnable come after all is built and wired.</summary>
		public static void Load(Action build) {
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (var g in Scene().ToList()) g.comps.ToList().ForEach(Wake);
		}

		/// <summary>One frame: Start for new scripts, Update, due Invokes and coroutines, LateUpdate, then Destroy.</summary>
		public static void Step(float deltaTime) {
			frame++;
			clock += deltaTime;
			Time.time = (float)clock;
			Time.deltaTime = Time.smoothDeltaTime = deltaTime;
			Input.NextFrame();
			foreach (var b in Live()) if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
			foreach (var b in Live()) if (b.started && Alive(b)) Send(b, "Update");
			foreach (var j in jobs.Where(j => j.due <= Time.time && j.frame <= frame).OrderBy(j => j.due).ToList()) {
				if (!jobs.Remove(j) || j.owner.destroyed) continue;
				if (j.routine != null) Resume(j);
				else Send(j.owner, j.method);
			}
			foreach (var b in Live()) if (b.started && Alive(b)) Send(b, "LateUpdate");
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) {
				destroys.Remove(d);
				if (d.go.destroyed) continue;
				foreach (var g in Tree(d.go).ToList()) {
					if (g.activeInHierarchy)
						foreach (var b in g.comps.OfType<Behaviour>().Where(b => b.enabled)) Send(b, "OnDisable");
					g.destroyed = true;
					g.comps.ForEach(c => c.destroyed = true);
					objects.Remove(g);
				}
				d.go.transform.parent?.children.Remove(d.go.transform);
			}
			jobs.RemoveAll(j => j.owner.destroyed);
		}

		/// <summary>Empties the scene at once, with no messages, and sets the clock and input back.</summary>
		public static void Clear() {
			foreach (var g in objects) {
				g.destroyed = true;
				g.comps.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			jobs.Clear();
			destroys.Clear();
			Input.held.Clear();
			Input.axes.Clear();
			frame = 0;
			clock = 0;
			Time.time = 0;
		}

		static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
		static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		internal static IEnumerable<GameObject> Scene() => objects.Where(g => g.activeInHierarchy);
		internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		internal static void Wake(Component c) {
			if (!(c is Behaviour b)) return;
			if (!b.awake) { b.awake = true; Send(b, "Awake"); }
			if (b.enabled) Send(b, "OnEnable");
		}

		internal static void Resume(Job j) {
			if (j.owner.destroyed || !j.routine.MoveNext()) return;
			j.due = Time.time + (j.routine.Current is WaitForSeconds w ? w.seconds : 0f);
			j.frame = frame + 1;
			jobs.Add(j);
		}

		// A message is found by name on the most-derived type first, then its bases, public or private.
		internal static bool Send(Component c, string name, object value = null) {
			if (!(c is MonoBehaviour)) return false;
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out var m)) {
				for (var t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		// Copies the object with its children and components; references into the original's own
		// hierarchy are pointed at the copy's. Awake runs on the copy.
		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			foreach (var g in Tree(copy).ToList())
				if (g.activeInHierarchy) g.comps.ToList().ForEach(Wake);
			return copy;
		}
		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject(parent == null ? o.name + "(Clone)" : o.name) { tag = o.tag, layer = o.layer, active = o.active };
			g.transform.parent = parent;
			g.transform.CopyPose(o.transform);
			if (parent == null) {
				g.transform.position = o.transform.position;
				g.transform.rotation = o.transform.rotation;
			}
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (var c in o.comps.Where(c => !(c is Transform))) {
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (var child in o.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}
		static object Map(object v, Dictionary<Object, Object> map) {
			if (v is Object o && map.TryGetValue(o, out var m)) return m;
			if (v is Array a) {
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Map(n.GetValue(i), map), i);
				return n;
			}
			return v;
		}
	}
}
