// Stand-in for the game engine's host part: it builds a scene from the builder registered under
// its name, calls Awake and Start on its scripts, and runs frames: Update, coroutines, a plain
// physics step, animations, then the destroys and the level load asked for during the frame.
// There is no renderer and no collision detection; the host passes contacts itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string pendingLevel;
		private static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static List<Routine> routines = new List<Routine>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeTime;
		}

		public static void Register(string level, Action build)
		{
			builders[level] = build;
		}

		public static GameObject Find(string name)
		{
			return objects.Find(o => o.name == name);
		}

		public static void Load(string level)
		{
			foreach (GameObject obj in objects.ToArray())
				Remove(obj);
			routines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			Application.loadedLevelName = level;
			builders[level]();
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts)
				Invoke(script, "Awake", null);
			// Start runs here at load, right after every Awake, while Unity calls it just before a
			// script's first Update.
			foreach (MonoBehaviour script in scripts)
			{
				IEnumerator routine = Invoke(script, "Start", null) as IEnumerator;
				if (routine != null)
					script.StartCoroutine(routine);
			}
		}

		// one frame of the given unscaled length
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += step;
			foreach (MonoBehaviour script in Scripts())
			{
				if (script && script.enabled && script.gameObject.activeInHierarchy)
					Invoke(script, "Update", null);
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.resumeTime <= Time.time + 0.0001f)
					Resume(routine);
			}
			// Unity steps physics at a fixed interval before Update; here it runs one step per
			// frame, with the frame's deltaTime, after Update and the coroutines.
			foreach (GameObject obj in objects.ToArray())
			{
				if (!obj.activeInHierarchy)
					continue;
				foreach (Component component in obj.components.ToArray())
				{
					if (component is Rigidbody)
						Move((Rigidbody)component, Time.deltaTime);
					if (component is Animation && ((Animation)component).enabled)
						((Animation)component).Advance(Time.deltaTime);
				}
			}
			foreach (Object obj in destroyQueue.ToArray())
			{
				if (obj is GameObject)
				{
					Remove((GameObject)obj);
				}
				else
				{
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
			destroyQueue.Clear();
			Input.keysHeldBefore = new List<KeyCode>(Input.keysHeld);
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		private static void Resume(Routine routine)
		{
			// Only destruction of its owner stops a coroutine here, so it keeps running while its
			// object is inactive; Unity stops an object's coroutines when the object is
			// deactivated.
			if (!routine.owner || !routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeTime = Time.time + (wait == null ? 0 : wait.seconds);
		}

		private static void Move(Rigidbody body, float deltaTime)
		{
			if (body.useGravity)
				body.velocity.y -= 9.81f * deltaTime;
			body.velocity += body.force / body.mass * deltaTime;
			body.force = Vector3.zero;
			body.transform.position += body.velocity * deltaTime;
		}

		private static void Remove(GameObject obj)
		{
			obj.destroyed = true;
			foreach (Component component in obj.components)
				component.destroyed = true;
			foreach (Transform child in obj.transform.children.ToArray())
				Remove(child.gameObject);
			obj.transform.parent = null;
			objects.Remove(obj);
		}

		private static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
			{
				foreach (Component component in obj.components)
				{
					if (component is MonoBehaviour)
						scripts.Add((MonoBehaviour)component);
				}
			}
			return scripts;
		}

		// calls the script's method of that name, private or inherited, if it has one
		internal static object Invoke(Component script, string methodName, object value)
		{
			Type type = script.GetType();
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == methodName && m.GetParameters().Length <= 1)
							method = m;
					}
				}
				methods[key] = method;
			}
			if (method == null)
				return null;
			return method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}
}
