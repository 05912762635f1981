// Stand-in for the game engine (UnityEngine): its object model. Objects, game objects,
// components, transforms and behaviours, with just the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the object model as plain lists. Each new GameObject adds itself to Host.objects with
	/// its Transform as its first component. Activity, finding and component lookup walk those
	/// lists and the parent chain, and Host is refreshed after each change of activity or parent.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a game object with its children and components (fields copied) at the position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here: a component passed as the original throws an
			// invalid cast, where Unity would clone it together with its game object.
			GameObject clone = Host.Clone((GameObject)original, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Refresh(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Host.Destroy(obj);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.objects) {
				if (go.activeInHierarchy) {
					foreach (Component component in go.components) {
						if (type.IsInstanceOfType(component)) found.Add(component);
					}
				}
			}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		private bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool active {
			get { return activeSelf; }
			set {
				activeSelf = value;
				Host.Refresh(this);
			}
		}

		public bool activeInHierarchy {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (!t.gameObject.activeSelf) return false;
				}
				return !destroyed;
			}
		}

		public void SetActiveRecursively(bool state)
		{
			SetTree(transform, state);
			Host.Refresh(this);
		}

		private static void SetTree(Transform t, bool state)
		{
			t.gameObject.activeSelf = state;
			foreach (Transform child in t.children) SetTree(child, state);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Host.Attach(this, component);
			return component;
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider {
			get { return GetComponent<Collider>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public void SendMessage(string methodName)
		{
			if (!Host.Send(this, methodName)) Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// An active object by name, or by a path such as "Main Camera/AudioManager" matched from
		/// its end at any depth.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Host.objects) {
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = path.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == path[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public Collider collider {
			get { return gameObject.collider; }
		}

		public Animation animation {
			get { return gameObject.animation; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource>(); }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool running;
		internal bool started;
		internal bool destroyed;

		public void Invoke(string methodName, float time)
		{
			Host.Schedule(this, methodName, time);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName, new object[0]));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				// The local position is kept, so the world position moves with the new parent;
				// setting parent in Unity keeps the world position instead.
				parentTransform = value;
				if (value != null) value.children.Add(this);
				Host.Refresh(gameObject);
			}
		}

		/// <summary>
		/// World position: the parent's position plus localPosition (no rotation or scale).
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children) {
				if (child.gameObject.name == name) return child;
			}
			return null;
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.FindChild(part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = new Quaternion(rotation.eulerAngles + eulerAngles);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
