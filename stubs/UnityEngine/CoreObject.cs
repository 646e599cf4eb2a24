// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal string objName = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.objName : objName; }
			set { if (this is Component c) c.gameObject.objName = value; else objName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o == null ? destroyed : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// Removed at the end of the frame, as in Unity.
		public static void Destroy(Object obj)
		{
			if ((object)obj != null && !Host.pendingDestroys.Contains(obj)) Host.pendingDestroys.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject go) go.kept = true;
			else if (target is Component c) c.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Host.instantiate(original, position);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.instantiate(original, position);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Host.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go is T g) found.Add(g);
				foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, asset;
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag is set that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			objName = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.syncTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			c.sync();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, live, started;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		// Brings the lifecycle in line with the object's state: Awake once it is first active, then OnEnable/OnDisable.
		internal void sync()
		{
			if (Host.building > 0 || gameObject.asset || destroyed) return;
			if (!awoken && gameObject.activeInHierarchy)
			{
				awoken = true;
				Host.call(this, "Awake");
			}
			bool want = awoken && !destroyed && gameObject.activeInHierarchy && (!(this is Behaviour b) || b.on);
			if (want == live) return;
			live = want;
			if (!gameObject.activeInHierarchy && this is MonoBehaviour mb) mb.StopAllCoroutines();
			Host.call(this, want ? "OnEnable" : "OnDisable");
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; sync(); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts the routine even on an inactive object, unlike Unity, which refuses and logs an
		/// error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Host.coroutines.Add(co);
			co.step();
			return co;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in Host.coroutines) if (co.owner == this && co.stack.Contains(routine)) co.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in Host.coroutines) if ((object)co.owner == this) co.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, at = Time.clock + time, frame = Host.frameCount });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal double resumeAt;
		internal int frame;
		internal object waitFor;

		// Runs the routine until its next yield and records what it waits for.
		internal void step()
		{
			frame = Host.frameCount;
			waitFor = null;
			resumeAt = 0;
			while (!done && stack.Count > 0)
			{
				IEnumerator e = stack.Peek();
				if (!e.MoveNext()) { stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator sub) { stack.Push(sub); continue; }
				if (y is WaitForSeconds w) resumeAt = Time.clock + w.seconds;
				else if (y is Coroutine || y is AsyncOperation) waitFor = y;
				return;
			}
			done = true;
		}

		internal bool ready()
		{
			if (frame >= Host.frameCount) return false;
			if (waitFor is Coroutine c) return c.done;
			if (waitFor is AsyncOperation op) return op.isDone;
			return Time.clock >= resumeAt - 0.0001;
		}
	}
}
