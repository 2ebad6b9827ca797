// Stand-in for the Unity engine, not the engine itself: objects, components and transforms, with
// only the members that src/ calls and the least the host in example/ needs to build a scene.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		// Every object of the scene in the order it was made; the host runs and shows them so.
		public static readonly List<GameObject> all = new List<GameObject>();

		public readonly List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			all.Add(this);
		}

		// A Transform added (a RectTransform) takes the place of the object's transform.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			if (component is Transform added)
				transform = added;
			else
				components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		// This object first, then its children and theirs.
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (GameObject child in all)
			{
				if (found == null && child.transform.parent == transform)
					found = child.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			return all.Find(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// The host calls Start, Update and LateUpdate of each one, found by name as the engine does.
	public class MonoBehaviour : Behaviour
	{
	}

	// Positions and rotations are in world space: a parent only groups its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		public Transform parent;

		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public Vector3 right
		{
			get { return rotation * new Vector3(1, 0, 0); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}
	}

	public class RectTransform : Transform
	{
	}

	// What belongs to one scene: building a new one starts the objects, input, time and cursor afresh.
	public static class Scene
	{
		public static void New()
		{
			GameObject.all.Clear();
			Input.Reset();
			Time.time = 0;
			Time.deltaTime = 0;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
	}
}
