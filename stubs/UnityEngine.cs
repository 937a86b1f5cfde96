// Stand-in for UnityEngine's objects, components and frame loop: the members the scripts call, plus the host's few hooks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// As in the engine, an object reads false once it is destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone((GameObject)original, null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake();
			return clone;
		}

		/// <summary>
		/// Only a GameObject can be destroyed in this stub; a component fails the cast, unlike
		/// Unity, which destroys components too.
		/// </summary>
		public static void Destroy(Object o) => Engine.destroying.Add((GameObject)o);

		public static T FindObjectOfType<T>() where T : Component =>
			SceneManager.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			SceneManager.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Engine.Wake();
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Awake waits for the next Engine.Wake (a SetActive(true), Instantiate, scene load or
		/// frame), unlike Unity, which calls it inside AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		/// <summary>
		/// A UI component (Text, Image) turns the object's transform into a RectTransform.
		/// </summary>
		internal Component Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform || c is UI.Graphic && !(transform is RectTransform))
			{
				Transform t = c as Transform ?? new RectTransform { gameObject = this };
				if (transform != null)
				{
					t.Take(transform);
					components.Remove(transform);
				}
				components.Insert(0, t);
				transform = t;
			}
			if (!(c is Transform))
				components.Add(c);
			return c;
		}

		public void SendMessage(string methodName) => Send(methodName, null, false);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true);

		void Send(string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value, hasValue);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// An unknown tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal bool live => enabled && !destroyed && gameObject.activeInHierarchy;

		public void StartCoroutine(string methodName) => Engine.Call(this, methodName, null, false);
		public void StartCoroutine(string methodName, object value) => Engine.Call(this, methodName, value, true);
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Parent scale is ignored here, unlike Unity, whose world position scales the local
			// one by each parent's scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
		}

		/// <summary>
		/// Takes the place of the object's old transform: its values, parent and children.
		/// </summary>
		internal void Take(Transform old)
		{
			(localPosition, localRotation, localScale) = (old.localPosition, old.localRotation, old.localScale);
			SetParent(old.parent, false);
			old.SetParent(null, false);
			foreach (Transform child in old)
				child.SetParent(this, false);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
	}

	public class Collider : Component { }
	public class Camera : Behaviour { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public void Play() { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string name, Vector2 offset) => mainTextureOffset = offset;
	}

	public static class Resources
	{
		/// <summary>
		/// No assets are shipped here: art and sound are blank.
		/// </summary>
		public static Object Load(string path) => null;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>
	/// A real HTTP request, done before the frame goes on (frames here take no real time); error is set when it fails.
	/// </summary>
	public class WWW
	{
		public string error;

		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					client.GetAsync(url).GetAwaiter().GetResult().EnsureSuccessStatusCode();
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;

		/// <summary>
		/// Host hook: runs one frame of the given real length.
		/// </summary>
		public static void RunFrame(float seconds) => Engine.Frame(seconds);
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		static KeyCode? key;
		static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode k) => key == k;
		/// <summary>
		/// Both GetKeyDown and GetKeyUp are true in the one frame after PressKey, whereas Unity
		/// reports a press and its release in different frames.
		/// </summary>
		public static bool GetKeyUp(KeyCode k) => key == k;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// Host hooks: a key pressed and released, or touches held, for the next frame.
		/// </summary>
		public static void PressKey(KeyCode k) => key = k;
		public static void SetTouches(params Touch[] t) => touches = t;
		internal static void Clear() => (key, touches) = (null, new Touch[0]);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in this dictionary and are lost when the program ends, unlike Unity,
		/// which keeps them between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		/// <summary>
		/// Host hook: set once Quit is called.
		/// </summary>
		public static bool hasQuit;

		public static string loadedLevelName => SceneManager.GetActiveScene().name;
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Quit");
			hasQuit = true;
		}
	}

	/// <summary>
	/// The frame loop: Awake, Start, FixedUpdate, Update, coroutines, Invokes, LateUpdate, Destroys, then a pending scene load.
	/// </summary>
	static class Engine
	{
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static bool building;

		static List<MonoBehaviour> Behaviours() => SceneManager.objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.live)
					Call(b, message, null, false);
		}

		internal static void Wake()
		{
			if (building)
				return;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null, false);
				}
		}

		internal static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Wake();
			foreach (MonoBehaviour b in Behaviours())
				if (b.live && !b.started)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			// FixedUpdate runs exactly once per frame whatever its length, unlike Unity, which
			// runs it on a fixed step zero or more times per frame.
			Each("FixedUpdate");
			Each("Update");
			foreach (var c in coroutines.ToList())
			{
				coroutines.Remove(c);
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					continue;
				if (Time.time >= c.until)
					Run(c.owner, c.routine);
				else
					coroutines.Add(c);
			}
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed)
					Call(i.owner, i.method, null, false);
			}
			Each("LateUpdate");
			foreach (GameObject g in destroying.ToList())
				Remove(g);
			destroying.Clear();
			Input.Clear();
			LoadPending();
		}

		/// <summary>
		/// Objects are dropped without any OnDisable or OnDestroy call, which Unity would make.
		/// </summary>
		static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform)
				Remove(child.gameObject);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			SceneManager.objects.Remove(g);
		}

		static void LoadPending()
		{
			string scene = SceneManager.pending;
			SceneManager.pending = null;
			if (scene == null)
				return;
			if (!SceneManager.builders.TryGetValue(scene, out Action build))
			{
				Debug.Log("Scene '" + scene + "' couldn't be loaded: no builder knows it");
				return;
			}
			foreach (GameObject g in SceneManager.objects.Where(g => !g.kept && g.transform.parent == null).ToList())
				Remove(g);
			SceneManager.active = scene;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			Wake();
		}

		/// <summary>
		/// Steps a coroutine to its next yield and keeps it waiting on what it yielded.
		/// </summary>
		static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds s ? s.seconds : 0)));
		}

		/// <summary>
		/// Calls the named method, private ones too, whose one parameter takes the value (or that takes none).
		/// One that returns IEnumerator starts as a coroutine.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string methodName, object value, bool hasValue)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.Name != methodName || p.Length != (hasValue ? 1 : 0))
					continue;
				object[] args = null;
				if (hasValue)
				{
					Type type = p[0].ParameterType;
					if (value != null && !type.IsInstanceOfType(value))
					{
						if (!(value is IConvertible) || !type.IsPrimitive)
							continue;
						value = Convert.ChangeType(value, type);
					}
					args = new[] { value };
				}
				object result;
				try
				{
					result = m.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					throw;
				}
				if (result is IEnumerator routine)
					Run(target, routine);
				return true;
			}
			return false;
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag };
			clone.SetActive(original.activeSelf);
			foreach (Component c in original.components.Skip(1))
			{
				// The copy is field by field, so references and arrays still point at the
				// original's objects, unlike Unity, which copies arrays and points references
				// inside the cloned hierarchy at the clone's objects.
				Component copy = c.Copy();
				if (copy is MonoBehaviour b)
					b.awoken = b.started = false;
				clone.Add(copy);
			}
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Transform child in original.transform)
				Clone(child.gameObject, clone.transform);
			return clone;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>
		/// Host hooks: the builder of each scene by name, and the loaded scene's objects, inactive ones and those kept across loads too.
		/// </summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static string active = "", pending;

		public static Scene GetActiveScene() => new Scene { name = active };
		public static void LoadScene(string sceneName) => pending = sceneName;
	}
}
