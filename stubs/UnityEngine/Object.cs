/*
 * Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: objects, components and
 * the transform hierarchy, written from what the game's scripts and player/ call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool _destroyed;

		// A component counts as gone once its object is destroyed.
		public static implicit operator bool(Object obj) => obj is Component c ? c.gameObject : obj != null && !obj._destroyed;

		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object copyOf() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((original as Component)?.gameObject ?? (GameObject)original).copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Only a GameObject can be destroyed here: a component throws an invalid cast, where
			// Unity removes just that component.
			GameObject go = (GameObject)obj;
			go._dieAt = Math.Min(go._dieAt, Time.time + t);
		}

		/// <summary>
		/// Takes at most one component of the type from each active object, where Unity returns
		/// every one.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component => GameObject._scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c).ToArray();

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target)._kept = true;

		// Takes an object out of the scene as a template: it never runs, only its copies do.
		public static GameObject prefab(GameObject original)
		{
			original.remove(false);
			return original;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> _scene = new List<GameObject>();
		internal List<Component> _components = new List<Component>();
		internal bool _active = true;
		internal bool _kept;
		internal float _dieAt = float.PositiveInfinity;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			_scene.Add(this);
		}

		public bool active { get => _active; set => SetActive(value); }
		public bool activeInHierarchy => _active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => _active = value;

		public void SetActiveRecursively(bool state)
		{
			_active = state;
			foreach (Transform child in transform)
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => _components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			_components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => _scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		public static GameObject Find(string name) => _scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal GameObject copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, _active = _active };
			copy.transform.parent = parent;
			copy.transform._localPosition = transform._localPosition;
			copy.transform._localRotation = transform._localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in _components.Skip(1))
				copy._components.Add(c.copy(copy));
			foreach (Transform child in transform)
				child.gameObject.copy(copy.transform);
			return copy;
		}

		internal void remove(bool destroy)
		{
			foreach (Transform child in transform)
				child.gameObject.remove(destroy);
			_scene.Remove(this);
			_destroyed = destroy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component copy(GameObject to)
		{
			Component copy = (Component)copyOf();
			copy.gameObject = to;
			if (copy is Renderer r)
				r.material = (Material)r.material.copyOf();
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool _awake;
		internal bool _started;

		// Calls Main once, Start once, or Update after Start, by name as the engine does.
		internal void call(string message)
		{
			if (message == "Main" ? _awake : message == "Start" ? _started : !_started)
				return;
			_awake = true;
			_started |= message == "Start";
			GetType().GetMethod(message, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 _localPosition;
		internal Quaternion _localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		private Transform _parent;
		private readonly List<Transform> _children = new List<Transform>();

		public Vector3 position
		{
			// The parent's localScale is ignored here, unlike Unity, where a scaled parent also
			// scales its children's world offsets.
			get => _parent ? _parent.position + _parent.rotation * _localPosition : _localPosition;
			set => _localPosition = _parent ? Quaternion.Inverse(_parent.rotation) * (value - _parent.position) : value;
		}

		public Quaternion rotation
		{
			get => _parent ? _parent.rotation * _localRotation : _localRotation;
			set => _localRotation = _parent ? Quaternion.Inverse(_parent.rotation) * value : value;
		}

		public Vector3 localEulerAngles { get => _localRotation.eulerAngles; set => _localRotation = Quaternion.Euler(value); }

		// Keeps the world position and rotation.
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?._children.Remove(this);
				_parent = value;
				_parent?._children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount => _children.Count;
		public Transform Find(string name) => _children.FirstOrDefault(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				_localRotation = _localRotation * Quaternion.Euler(eulers);
			else
				rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}
}
