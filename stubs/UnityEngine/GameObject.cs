// Stand-in for the Unity engine: GameObject and MonoBehaviour, woken and driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool mActive = true;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			mActive = value;
			if (!was && activeInHierarchy) Engine.Wake(this, true);
			// Deactivation here only stops the coroutines under the object and sends no OnDisable,
			// unlike Unity, which calls OnDisable on each enabled script that goes inactive.
			if (was && !activeInHierarchy) Engine.StopCoroutines(this);
		}

		internal void SetActiveSilently(bool value) { mActive = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponentOfType(typeof(T)); }

		internal Component AddComponentOfType(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			// As Unity's serializer does, a public string field is never null.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			}
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Engine.behaviours.Add(mb);
				if (Engine.suspended == 0 && activeInHierarchy) Engine.Wake(this);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) return t;
			}
			return null;
		}

		// Calls the method, public or private, on each MonoBehaviour of the object, as NGUI's
		// buttons do.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && Engine.Call(c, methodName, value)) received = true;
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Finds active objects only.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.PendingInvoke { owner = this, method = methodName, at = Engine.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.PendingInvoke { owner = this, method = methodName, at = Engine.time + time, repeat = repeatRate });
		}

		// Runs the coroutine at once up to its first yield.
		public void StartCoroutine(string methodName)
		{
			// The object's active state is not checked, so a coroutine starts on an inactive
			// object, unlike Unity, which logs an error and starts nothing.
			MethodInfo m = Engine.Find(GetType(), methodName);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			var routine = new Engine.Routine { owner = this, name = methodName, body = (IEnumerator)m.Invoke(this, null) };
			Engine.routines.Add(routine);
			Engine.Resume(routine);
		}

		// Also from inside that coroutine: it then ends at its next yield.
		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine r in Engine.routines)
			{
				if (r.owner == this && r.name == methodName) r.stopped = true;
			}
		}
	}
}
