// Stands in for the Unity engine: objects, components and the scene that holds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool m_keep;	// for the host: DontDestroyOnLoad marked it to survive a level load

		/// <summary>
		/// False only for a null reference in this stub; Unity's also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object target)
		{
			return !ReferenceEquals(target, null);
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = GameObject.s_scene.SelectMany(g => g.m_components).Where(type.IsInstanceOfType).ToList<Object>();
			Object[] array = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(array);
			return array;
		}
		public static void DontDestroyOnLoad(Object target)
		{
			target.m_keep = true;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> s_scene = new List<GameObject>();	// the loaded scene's objects, for the host
		public List<Component> m_components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			s_scene.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}
		public T GetComponent<T>()
		{
			return m_components.OfType<T>().FirstOrDefault();
		}
		//this object first, then its children
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if(found != null)
			{
				return found;
			}
			return s_scene.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public static GameObject Find(string name)
		{
			return s_scene.Find(g => g.name == name);
		}
		//calls the message method, private ones too, on each MonoBehaviour of the object
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no behaviour has is silently skipped here, while Unity's SendMessage
			// by default logs an error when there is no receiver.
			foreach(MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null)
				{
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[]{value}, null);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
		public T[] GetComponents<T>()
		{
			return gameObject.m_components.OfType<T>().ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	//a child keeps its own position: the stand-in does no hierarchy math
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
	}
}
