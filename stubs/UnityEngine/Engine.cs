// Stand-in for the Unity engine's player loop. Engine is the stand-in's own call, not Unity's API:
// example/ and the tests register scenes, load one, press keys and run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Game time advances this many seconds each frame.
		public const float Step = 0.05f;

		public static double time;
		public static bool quitRequested;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static int suspended;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static string pendingScene;
		static AsyncOperation pendingOperation;

		internal class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public bool stopped;
			public double resumeAt;
			public AsyncOperation waitFor;
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		// Ends every object of the current scene and builds the named one; nothing wakes while the
		// builder runs, then the active components wake in the order they were added.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			suspended++;
			scenes[name]();
			suspended--;
			Wake(null);
		}

		// The back key and the like: down during the next frame.
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
		}

		public static void Frame()
		{
			time += Step;
			keysDown.Clear();
			keysDown.UnionWith(pressed);
			pressed.Clear();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.awoken && !mb.started && Runs(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Runs(mb)) Call(mb, "Update");
			}
			foreach (PendingInvoke inv in invokes.ToArray())
			{
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (time + 1e-6 < inv.at) continue;
				if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
				Call(inv.owner, inv.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.waitFor != null ? r.waitFor.isDone : time + 1e-6 >= r.resumeAt) Resume(r);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
			}
			foreach (var d in destroys.ToArray())
			{
				if (time + 1e-6 < d.Value) continue;
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
				if (pendingOperation != null) pendingOperation.isDone = true;
				pendingOperation = null;
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static AsyncOperation LoadAtEndOfFrame(string name)
		{
			pendingScene = name;
			pendingOperation = new AsyncOperation();
			return pendingOperation;
		}

		// Wakes the components not yet awake under root (every one when root is null) whose object
		// is active in the hierarchy, each enabled one then getting OnEnable; with reenable, as when
		// root has just become active, the components already awake get OnEnable too.
		internal static void Wake(GameObject root, bool reenable = false)
		{
			if (suspended > 0) return;
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if ((mb.awoken && !reenable) || mb.destroyed || !mb.gameObject.activeInHierarchy || !Under(mb.transform, root)) continue;
				if (!mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
			}
		}

		internal static void StopCoroutines(GameObject root)
		{
			foreach (Routine r in routines)
			{
				if (Under(r.owner.transform, root)) r.stopped = true;
			}
			routines.RemoveAll(r => r.stopped);
		}

		static bool Under(Transform t, GameObject root)
		{
			if (root == null) return true;
			for (; t != null; t = t.parent)
			{
				if (t == root.transform) return true;
			}
			return false;
		}

		internal static void Resume(Routine r)
		{
			if (r.stopped || r.owner.destroyed) { routines.Remove(r); return; }
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			if (!more || r.stopped) { routines.Remove(r); return; }
			object current = r.body.Current;
			r.waitFor = current as AsyncOperation;
			r.resumeAt = current is WaitForSeconds w ? time + w.seconds : time + Step / 2;
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			}
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			objects.Remove(go);
		}

		internal static MethodInfo Find(Type type, string name, int parameters = 0)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (candidate.Name == name && candidate.GetParameters().Length == parameters) m = candidate;
				}
			}
			methods[key] = m;
			return m;
		}

		// Calls a method by name, with no parameter or with the one value given, as Unity calls
		// its messages.
		internal static bool Call(object target, string name, object value = null)
		{
			MethodInfo m = Find(target.GetType(), name, value == null ? 0 : 1);
			if (m == null) return false;
			try
			{
				object[] args = value == null ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) };
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, an exception in a script is logged and the frame goes on.
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}
}
