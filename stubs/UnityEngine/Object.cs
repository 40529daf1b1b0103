// Stand-in for the Unity engine (objects and components): only the members that the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false here. Unity's conversion is also false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public override string ToString()
		{
			// This gives the bare name, where Unity's ToString adds the type in parentheses.
			return name;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag here. Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			if(value == active)
				return;
			if(!value && !Engine.loading)
				foreach(MonoBehaviour m in transform.GetComponentsInChildren<MonoBehaviour>(false))
					if(m.enabled)
						Engine.Call(m, "OnDisable");
			active = value;
			if(value && !Engine.loading)
				foreach(MonoBehaviour m in transform.GetComponentsInChildren<MonoBehaviour>(false))
					Engine.Wake(m);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return transform.GetComponentsInChildren<T>(includeInactive);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour m && !Engine.loading && activeInHierarchy)
				Engine.Wake(m);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if(!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.IsAt(name));
		}

		// "Parent/Child": the child's name, under a parent of that path
		internal bool IsAt(string path)
		{
			int slash = path.LastIndexOf('/');
			if(slash < 0)
				return name == path;
			return name == path.Substring(slash + 1) && transform.parent != null && transform.parent.gameObject.IsAt(path.Substring(0, slash));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			if(includeInactive || gameObject.activeInHierarchy)
				found.AddRange(GetComponents<T>());
			foreach(Transform child in transform.children.ToArray())
				found.AddRange(child.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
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
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(CallLater(methodName, time));
		}

		private IEnumerator CallLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
