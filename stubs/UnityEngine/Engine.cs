// Engine stand-in: not Unity. The engine's services as plain records: time and input set by the
// host's frame step, in-memory PlayerPrefs, box-collider queries with no dynamics, renderers,
// animators and sounds that only record what they were told, and the Android device's stand-in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime, smoothDeltaTime;
	}

	public enum KeyCode { UpArrow = 273, RightArrow = 275, LeftArrow = 276 }

	public static class Input {
		internal static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>(), down = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static void NextFrame() {
			down = new HashSet<string>(held.Except(last));
			last = new HashSet<string>(held);
		}
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application {
		public static int loadedLevel { get; private set; }
		public static string identifier { get; set; } = "com.example.rollingball";
		/// <summary>Not Unity's API: the address that OpenURL was last given.</summary>
		public static string openedURL { get; private set; }
		/// <summary>Records the scene asked for; the host builds it.</summary>
		public static void LoadLevel(int index) => loadedLevel = index;
		public static void OpenURL(string url) => openedURL = url;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one, offset;
	}

	public struct ContactPoint2D {
		public Vector2 point, normal;
	}

	/// <summary>A contact as the host hands it over: the other object and the contact points.</summary>
	public class Collision2D {
		public GameObject gameObject;
		public bool enabled = true;
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;
		public Transform transform => collider == null ? null : collider.transform;
	}

	/// <summary>Queries over the scene's active box colliders, unrotated, about their transform's position.</summary>
	public static class Physics2D {
		static IEnumerable<(BoxCollider2D box, Vector2 min, Vector2 max)> Boxes(int mask) =>
			Host.Scene().SelectMany(g => g.comps.OfType<BoxCollider2D>())
				.Where(b => b.enabled && (mask & (1 << b.gameObject.layer)) != 0)
				.Select(b => (b, (Vector2)b.transform.position + b.offset - b.size / 2, (Vector2)b.transform.position + b.offset + b.size / 2));

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
			Boxes(layerMask).Where(b => Vector2.Distance(point, new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y))) <= radius)
				.Select(b => (Collider2D)b.box).ToArray();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

		// A ray that starts inside a box hits it at distance 0.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			var hit = new RaycastHit2D { distance = float.MaxValue };
			Vector2 d = direction.normalized;
			foreach (var b in Boxes(layerMask)) {
				float near = 0f, far = distance;
				if (Slab(origin.x, d.x, b.min.x, b.max.x, ref near, ref far) && Slab(origin.y, d.y, b.min.y, b.max.y, ref near, ref far) && near < hit.distance)
					hit = new RaycastHit2D { collider = b.box, distance = near };
			}
			return hit;
		}
		static bool Slab(float o, float d, float min, float max, ref float near, ref float far) {
			if (d == 0f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	/// <summary>Holds a body's state; the host moves bodies itself.</summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity, mass = 1f;
		public bool isKinematic;
	}

	public class Joint2D : Behaviour {
		public Rigidbody2D connectedBody;
	}
	public class HingeJoint2D : Joint2D {
		public Vector2 connectedAnchor;
	}
	public class DistanceJoint2D : Joint2D { }

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}
	public class Sprite : Object { }
	public class RuntimeAnimatorController : Object { }
	public class AudioClip : Object { }

	public class Renderer : Behaviour {
		[NonSerialized] Material own;
		public int sortingOrder;
		/// <summary>Each renderer has its own material.</summary>
		public Material material => own ?? (own = new Material());
		public bool isVisible => enabled && gameObject.activeInHierarchy;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Vector2 size = Vector2.one;
		public bool flipX;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public static Camera main => Host.Scene().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	/// <summary>No clip runs: it records the state last played and the parameters set.</summary>
	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => state = stateName;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	/// <summary>The sound device's stand-in: it records the clip last played.</summary>
	public class AudioSource : Behaviour {
		public AudioClip lastPlayed;
		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	/// <summary>The Android device's stand-in: the current activity answers getPackageName with Application.identifier.</summary>
	public class AndroidJavaObject : IDisposable {
		public T Call<T>(string methodName, params object[] args) =>
			methodName == "getPackageName" ? (T)(object)Application.identifier : throw new NotSupportedException(methodName);
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject =>
			fieldName == "currentActivity" ? (T)new AndroidJavaObject() : throw new NotSupportedException(fieldName);
	}

	public abstract class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
	public class ExecuteInEditMode : Attribute { }
}
