// Stand-in for Unity's player loop: scenes, the life of the scripts, coroutines, animations and the contacts that the physics engine would report.
// The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string level, pendingLevel;
		internal static bool loading;
		private static List<Coroutine> routines = new List<Coroutine>();
		private static double now;

		public static void LoadLevel(string name)
		{
			if(!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// The old scene's scripts get OnDisable but no OnDestroy, which Unity also sends on
			// unload.
			foreach(MonoBehaviour m in Live())
				if(m.enabled)
					Call(m, "OnDisable");
			objects.Clear();
			routines.Clear();
			level = name;
			Time.timeSinceLevelLoad = 0;
			loading = true;
			scenes[name]();
			loading = false;
			List<MonoBehaviour> live = Live();
			foreach(MonoBehaviour m in live)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			foreach(MonoBehaviour m in live)
				if(m.enabled)
					Call(m, "OnEnable");
		}

		public static void Frame()
		{
			// Every frame is a fixed thirtieth of a second scaled by timeScale, where Unity
			// measures real frame time; Run(2) is 60 frames of 1/30 s.
			Time.deltaTime = Time.timeScale / 30f;
			now += Time.deltaTime;
			Time.time = (float)now;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> live = Live().Where(m => m.enabled).ToList();
			List<Coroutine> due = routines.Where(c => c.due <= now + 1e-4).ToList();
			List<Animation> animations = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animation>()).ToList();
			foreach(MonoBehaviour m in live.Where(m => !m.started))
			{
				m.started = true;
				Call(m, "Start");
			}
			foreach(MonoBehaviour m in live)
				if(m.enabled && m.gameObject.activeInHierarchy)
					Call(m, "Update");
			foreach(Coroutine c in due)
			{
				routines.Remove(c);
				if(c.owner.gameObject.activeInHierarchy)
					Step(c);
			}
			foreach(Animation a in animations)
				a.Sample(Time.deltaTime);
			if(pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadLevel(name);
			}
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < Math.Round(seconds * 30); i++)
				Frame();
		}

		// an object by name or "Parent/Child" path, the active ones first
		public static GameObject Find(string path)
		{
			return objects.Where(o => o.IsAt(path)).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		}

		// false when the object isn't active, and so can't be touched
		public static bool Touch(GameObject touched, bool down)
		{
			if(!touched.activeInHierarchy)
				return false;
			Send(touched, down ? "OnMouseDown" : "OnMouseUp", null);
			return true;
		}

		public static void Trigger(GameObject a, GameObject b)
		{
			Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		public static void Collide(GameObject a, GameObject b)
		{
			Send(a, "OnCollisionEnter", new Collision { gameObject = b });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		internal static void Wake(MonoBehaviour m)
		{
			if(!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
			}
			if(m.enabled)
				Call(m, "OnEnable");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			return c;
		}

		private static void Step(Coroutine c)
		{
			if(!c.routine.MoveNext())
				return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.due = now + (wait == null ? 0 : wait.seconds);
			routines.Add(c);
		}

		internal static bool Send(GameObject receiver, string method, object value)
		{
			bool received = false;
			foreach(MonoBehaviour m in receiver.components.OfType<MonoBehaviour>().ToList())
				received |= Call(m, method, value);
			return received;
		}

		internal static bool Call(MonoBehaviour m, string method, object value = null)
		{
			int count = value == null ? 0 : 1;
			MethodInfo info = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(i => i.Name == method && i.GetParameters().Length == count);
			if(info == null)
				return false;
			info.Invoke(m, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new[] { value }, null);
			return true;
		}

		private static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}
