// Stand-in for the Unity engine (the host, not rebuilt here): its objects, components and GameObjects.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
	}

	public class ScriptableObject : Object
	{
	}

	public class GameObject : Object
	{
		// Every component of the scene, in the order they were added: the frame step walks it
		internal static readonly List<Component> s_SceneComponents = new List<Component>();

		readonly List<Component> m_Components = new List<Component>();

		public string name;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			s_SceneComponents.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_Components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localScale = Vector3.one;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		internal bool m_Started;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
