// Stand-in for Unity's scene objects: GameObject and its components, as far as the scripts and the example use them
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject { get; internal set; }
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
		
		// Runs the coroutine to its end at once: what it yields (a WWW) is done already
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}
	
	public class GameObject
	{
		private List<Component> components = new List<Component>();
		
		public bool activeSelf { get; private set; } = true;
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		// Calls the method of that name, private ones too, on each component that has it
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// Unity logs an error by default when there is no receiver; this stub stays
				// silent.
				if (method != null)
				{
					method.Invoke(component, null);
				}
			}
		}
	}
}
