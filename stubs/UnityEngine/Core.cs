// Stand-in for the game engine (UnityEngine): its objects, components, scripts and transforms,
// with only the members that the game's scripts and the example's host part call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// false when null or destroyed
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		// takes effect at the end of the frame
		public static void Destroy(Object obj)
		{
			EngineHost.destroyQueue.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent("Renderer") as Renderer; } }
		public Rigidbody rigidbody { get { return GetComponent("Rigidbody") as Rigidbody; } }

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.StartCoroutine(this, routine);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// a new object belongs to the scene being built
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		// by the component's class, one of its base classes or one of its interfaces
		public Component GetComponent(string type)
		{
			foreach (Component component in components)
			{
				for (Type t = component.GetType(); t != null; t = t.BaseType)
				{
					if (t.Name == type)
						return component;
				}
				if (component.GetType().GetInterface(type) != null)
					return component;
			}
			return null;
		}

		/// <summary>
		/// Unlike Unity, whose GetComponentsInChildren leaves out inactive objects unless asked,
		/// this collects components of inactive objects too.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
					found.Add((T)component);
			}
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		// calls the named method, private ones too, on every script of this object
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no script receives is ignored here, while Unity by default logs an
			// error for it.
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
					EngineHost.Invoke(component, methodName, value);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Inactive objects can be found here; Unity returns only active ones and throws for a
			// tag that is not defined.
			return EngineHost.objects.Find(o => o.tag == tag);
		}
	}

	public enum Space { World, Self }

	// Positions follow the parent's position and rotation; the parent's scale is left out.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		// the child keeps its local position
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				// Unity's parent setter keeps the world position instead, so here a reparented
				// child moves with its new parent.
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set
			{
				value = value.normalized;
				localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
			}
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
