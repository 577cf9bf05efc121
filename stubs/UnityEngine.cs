// Stand-in for the Unity engine: runs the scripts as Unity does (life cycle, Invoke, SendMessage, prefab
// cloning, scene loading); draws nothing and has no physics. The host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// Unity's rule: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		/// <summary>
		/// Only the name is returned; Unity's own ToString adds the type in parentheses after it.
		/// </summary>
		public override string ToString() => name;
		internal Object ShallowCopy() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original) => Engine.Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
		public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
		public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, inScene = true;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal Component Add(Type type)
		{
			if (type == typeof(RectTransform))
			{
				// A UI object's transform is its RectTransform.
				RectTransform rect = new RectTransform { gameObject = this };
				components[components.IndexOf(transform)] = rect;
				transform.MoveTo(rect);
				return transform = rect;
			}
			// Unity runs Awake at once for a script added to an active object; here it stays
			// unawoken and Running skips it, so it gets no Start or Update until its object is
			// reactivated from inactive.
			return Attach((Component)Activator.CreateInstance(type, true));
		}

		// Awake runs when the scene is built, the object is cloned or activated (see Engine.Awaken).
		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children.ToArray())
				Collect(child.gameObject, found, includeInactive);
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity; going from inactive to active only
		/// awakens scripts that never had Awake.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Awaken(this);
		}

		/// <summary>
		/// The whole name must match; unlike Unity, a name containing '/' is not taken as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it sends no OnEnable or OnDisable, which Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void MoveTo(Transform t)
		{
			t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
			t.children = children;
			foreach (Transform c in children)
				c.parentT = t;
			t.parentT = parentT;
			if (parentT != null)
				parentT.children[parentT.children.IndexOf(this)] = t;
		}

		public Transform parent { get => parentT; set => SetParent(value, true); }
		Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

		public Vector3 position
		{
			get => parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition);
			set => localPosition = parentT == null ? value : Divide(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale);
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				localScale = p == null ? scale : Divide(scale, p.lossyScale);
			}
		}

		public int childCount => children.Count;
		/// <summary>
		/// Direct children only, by exact name; Unity's Transform.Find also follows 'a/b' paths.
		/// </summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		/// <summary>
		/// A root object gives 0 here, while Unity gives its index among the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() => parentT == null ? 0 : parentT.children.IndexOf(this);
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Read and written as localPosition's x and y, ignoring the anchors and pivot that Unity
		/// measures it from.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	// Assets that draw or sound nothing here.
	public class Texture : Object { }
	public class Sprite : Object { }
	public class TextAsset : Object { public string text; }
	public class Material : Object
	{
		public Texture mainTexture;
		public void SetTexture(string propertyName, Texture value)
		{
			// Only _MainTex is stored and any other name is ignored, while Unity sets the texture
			// under any property name.
			if (propertyName == "_MainTex")
				mainTexture = value;
		}
	}
	public class Animator : Behaviour
	{
		public float speed = 1;
		public string state;
		/// <summary>
		/// Only the state name is recorded; nothing animates.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
	}
	public class Rigidbody : Component { public Vector3 centerOfMass; }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only: values vanish when the process ends, where Unity keeps them between
		/// runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (Engine.assets.TryGetValue(path, out Object asset))
				return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Any file found is read as text whatever its extension, where Unity would load
			// images, sounds or prefabs as their own asset types.
			return file == null ? null : Engine.assets[path] = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
	}

	// What the engine does for the host: scenes, assets and the frame loop.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pendingScene;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Raised once a frame after time advanced and due Invokes ran; tweens advance here.
		public static event Action Ticked;

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		// A prefab leaves the scene: it runs no scripts until it is cloned.
		public static void AddAsset(string path, Object asset)
		{
			if (asset is GameObject go)
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					t.gameObject.inScene = false;
					objects.Remove(t.gameObject);
				}
			assets[path] = asset;
		}

		public static void Step(float dt)
		{
			LoadPendingScene();
			Time.unscaledDeltaTime = dt;
			// Unlike Unity, deltaTime is not capped by a maximum delta time, so a long dt reaches
			// the scripts whole.
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (call.target != null)
					Call(call.target, call.method, null, false);
			}
			Ticked?.Invoke();
			foreach (MonoBehaviour b in Running())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			foreach (MonoBehaviour b in Running())
				Call(b, "Update", null, false);
			foreach (MonoBehaviour b in Running())
				Call(b, "LateUpdate", null, false);
			foreach (Object o in destroyQueue.ToList())
				DestroyNow(o);
			destroyQueue.Clear();
			LoadPendingScene();
		}

		static List<MonoBehaviour> Running() => objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken && !b.destroyed).ToList();

		static void LoadPendingScene()
		{
			string name = pendingScene;
			if (name == null)
				return;
			pendingScene = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				DestroyNow(go);
			destroyQueue.Clear();
			Application.loadedLevelName = name;
			Debug.Log("[scene] " + name);
			// An unknown name still clears the old scene and leaves it empty, while Unity logs an
			// error and keeps the current scene.
			if (scenes.TryGetValue(name, out Action build))
				build();
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				Awaken(go);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.inScene || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null, false);
				}
			foreach (Transform child in go.transform.children.ToList())
				Awaken(child.gameObject);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				foreach (Component c in go.components)
					c.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		static MethodInfo Find(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a script's method by name; a script's exception is printed and the game goes on, as in Unity.
		static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 1 ? new[] { hasValue ? value : null } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				received |= Call(b, name, value, hasValue);
			if (!received)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Object Clone(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component component)
			{
				GameObject owner = (GameObject)Clone(component.gameObject);
				return owner.components[component.gameObject.components.IndexOf(component)];
			}
			if (!(original is GameObject source))
				return original.ShallowCopy();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			Awaken(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { active = source.active };
			map[source] = go;
			if (source.transform is RectTransform)
				go.Add(typeof(RectTransform));
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = go.Add(c.GetType());
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parentT = go.transform;
				go.transform.children.Add(childCopy.transform);
			}
			return go;
		}

		// Copies what Unity serializes: public and [SerializeField] fields, with references into the
		// original hierarchy pointed at the clone's own objects.
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			// A public field marked [NonSerialized] is still copied, whereas Unity leaves such a
			// field at the clone's own initial value.
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && Serialized(f.FieldType))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static bool Serialized(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray ? Serialized(t.GetElementType()) : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)
				? Serialized(t.GetGenericArguments()[0]) : t.IsDefined(typeof(SerializableAttribute), false));

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			object result = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, result, value.GetType(), map);
			return result;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Like Unity, the load happens at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		public float fillAmount = 1;
		/// <summary>
		/// Does nothing; Unity resizes the image to its sprite's pixel size.
		/// </summary>
		public void SetNativeSize() { }
	}
	public class Text : Behaviour { public string text = ""; }
	/// <summary>
	/// Has no onClick event, which Unity's Button has.
	/// </summary>
	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

// Only named by the scripts' using lines.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
