// A plain stand-in for the Unity engine, not the engine: only the members that src/ and the start
// call, and the engine rules in shared/unity-standin.md. The start (example/) builds the scenes,
// runs the frames, sets the touches and reports the collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool alive => true;

		// False when null or destroyed.
		public static implicit operator bool(Object obj) => (object)obj != null && obj.alive;

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Copy();
			copy.Wake();
			return (T)(Object)copy;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = original.Copy();
			copy.transform.SetPositionAndRotation(position, rotation);
			copy.Wake();
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj is GameObject gameObject) {
				Application.destroys.Add((gameObject, Time.time + t));
			}
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Every object of the running scene, prefabs too, in the order made.
		/// </summary>
		public static readonly List<GameObject> sceneObjects = new List<GameObject>();

		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		internal override bool alive => !destroyed;

		public bool activeInHierarchy => activeSelf && !destroyed && !SceneManager.building
			&& (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			// A RectTransform takes the place of the plain Transform.
			if (component is Transform t) {
				components.Remove(transform);
				components.Insert(0, t);
				transform = t;
			} else {
				components.Add(component);
			}
			Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Brings each script of this object and its children in line with whether it is live:
		/// Awake once, then OnEnable or OnDisable on each change.
		/// </summary>
		internal void Wake()
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				script.Sync();
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Wake();
			}
		}

		internal void Kill()
		{
			if (destroyed) {
				return;
			}
			destroyed = true;
			Wake();
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Kill();
			}
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => s.awoken)) {
				script.Call("OnDestroy");
			}
			transform.parent?.children.Remove(transform);
			sceneObjects.Remove(this);
		}

		/// <summary>
		/// A copy with copies of the components and their fields; fields that point at this object
		/// or one of its components point at the copy's.
		/// </summary>
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
			copy.components.Clear();
			Dictionary<object, object> copies = new Dictionary<object, object> { [this] = copy };
			foreach (Component component in components) {
				Component made = (Component)Activator.CreateInstance(component.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				copies[component] = made;
			}
			copy.transform = (Transform)copy.components[0];
			foreach (Component component in components) {
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!field.IsDefined(typeof(NonSerializedAttribute), false)) {
							object value = field.GetValue(component);
							field.SetValue(copies[component], value != null && copies.ContainsKey(value) ? copies[value] : value);
						}
					}
				}
			}
			return copy;
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform => gameObject.transform;

		internal override bool alive => gameObject;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; gameObject.Wake(); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started, isOn;

		internal void Sync()
		{
			if (!awoken && gameObject.activeInHierarchy) {
				awoken = true;
				Call("Awake");
			}
			bool on = awoken && enabled && gameObject.activeInHierarchy;
			if (on != isOn) {
				isOn = on;
				Call(on ? "OnEnable" : "OnDisable");
			}
		}

		// Unity finds these messages by name, private or public.
		internal void Call(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		[NonSerialized] public Transform parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		// Positions are world positions, so worldPositionStays changes nothing here.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
			gameObject.Wake();
		}

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
		{
			this.position = position;
			this.rotation = rotation;
		}
	}

	public class RectTransform : Transform
	{
		public enum Edge { Left, Right, Top, Bottom }

		public float width, height;

		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			if (edge == Edge.Left || edge == Edge.Right) {
				width = size;
			} else {
				height = size;
			}
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float this[int index]
		{
			get { return index == 0 ? x : y; }
			set { if (index == 0) x = value; else y = value; }
		}

		public static Vector2 zero => new Vector2(0f, 0f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public Vector2 normalized => magnitude > 0f ? this * (1f / magnitude) : zero;

		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Clamp(value, 0f, 1f);
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static int Min(int a, int b) => Math.Min(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float value => (float)random.NextDouble();
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		/// <summary>
		/// The touches of the current frame; the start sets them, the frame's end clears them.
		/// </summary>
		public static Touch[] touches = new Touch[0];
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.sceneObjects
			.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// The screen is 1080 x 1920 pixels, and the camera shows 5 world units above and below it.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(transform.position.x + (position.x - 540f) * 5f / 960f, transform.position.y + (position.y - 960f) * 5f / 960f);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool simulated = true;

		// Mass 1, over one 0.02 s step.
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>
		/// The box around the object's position.
		/// </summary>
		public Vector2 size = new Vector2(1f, 1f);
	}

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		internal ContactPoint2D contact;

		public ContactPoint2D GetContact(int index) => contact;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		// Only the zero direction is asked for: the first collider whose box holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (GameObject obj in GameObject.sceneObjects) {
				Collider2D collider = obj.GetComponent<Collider2D>();
				Vector3 at = obj.transform.position;
				if (collider != null && collider.enabled && obj.activeInHierarchy
					&& Math.Abs(origin.x - at.x) <= collider.size.x / 2f && Math.Abs(origin.y - at.y) <= collider.size.y / 2f) {
					return new RaycastHit2D { collider = collider };
				}
			}
			return new RaycastHit2D();
		}

		/// <summary>
		/// The host reports that two objects touch: a body moving into the other bounces off it
		/// first, then each side is told.
		/// </summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Collision2D toA = Contact(a, b), toB = Contact(b, a);
			Bounce(a, toA.contact.normal);
			Bounce(b, toB.contact.normal);
			Tell(a, toA);
			Tell(b, toB);
		}

		// The relative velocity is that of the object met minus that of the one told, as the
		// scripts read it: a leaf hands it to the ball to let the ball go on through.
		static Collision2D Contact(GameObject self, GameObject other)
		{
			Collision2D collision = new Collision2D { gameObject = other };
			collision.relativeVelocity = Velocity(other) + Velocity(self) * -1f;
			collision.contact.normal = ((Vector2)self.transform.position + (Vector2)other.transform.position * -1f).normalized;
			return collision;
		}

		static Vector2 Velocity(GameObject obj)
		{
			Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
			return body != null ? body.velocity : Vector2.zero;
		}

		static void Bounce(GameObject obj, Vector2 normal)
		{
			Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
			float into = body != null ? Vector2.Dot(body.velocity, normal) : 0f;
			if (into < 0f) {
				body.velocity = body.velocity + normal * (-2f * into);
			}
		}

		static void Tell(GameObject obj, Collision2D collision)
		{
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray()) {
				if (script.isOn) {
					script.Call("OnCollisionEnter2D", collision);
				}
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool flipX;
	}

	public class Sprite : Object
	{
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The stand-in's speaker: it prints what it plays and stops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;

		public void Play() => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "play {0} volume {1:0.###} pitch {2:0.###}", clip.name, volume, pitch));
		public void Stop() => Console.WriteLine("stop " + clip.name);
	}

	public class Canvas : Behaviour
	{
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool quitCalled { get; private set; }
		internal static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();

		public static void Quit() => quitCalled = true;

		/// <summary>
		/// One frame of 0.02 s: Start for scripts new to it, Update, then the destroys that are due
		/// and a scene load that was asked for.
		/// </summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = GameObject.sceneObjects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts) {
				if (script.isOn && !script.started) {
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.isOn) {
					script.Call("Update");
				}
			}
			Input.touches = new Touch[0];
			foreach ((GameObject obj, float time) destroy in destroys.ToArray()) {
				if (destroy.time <= Time.time + 0.001f) {
					destroys.Remove(destroy);
					destroy.obj.Kill();
				}
			}
			if (SceneManager.next != null) {
				SceneManager.Load();
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute(Type type)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The start registers a builder for each scene name.
		/// </summary>
		public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static string next;
		internal static bool building;

		public static void LoadScene(string sceneName)
		{
			next = sceneName;
		}

		// Every object of the running scene goes, the new one is built, and only then do its
		// objects wake, in the order built.
		internal static void Load()
		{
			string sceneName = next;
			next = null;
			foreach (GameObject obj in GameObject.sceneObjects.ToArray()) {
				obj.Kill();
			}
			Application.destroys.Clear();
			building = true;
			sceneBuilders[sceneName]();
			building = false;
			foreach (GameObject obj in GameObject.sceneObjects.ToArray()) {
				obj.Wake();
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call) => calls += call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}
