// Stand-in for the Unity engine: the player loop, scenes, input and taps, driven by the host program or tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending { public MonoBehaviour owner; public string method; public double at; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static int building, frameCount;
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int busy;
		static string loadName;
		static AsyncOperation loadOp;

		public static void registerScene(string name, Action builder) { scenes[name] = builder; }

		// Destroys every root object not kept by DontDestroyOnLoad, then builds the scene; Awake/OnEnable run after the builder.
		public static void loadScene(string name)
		{
			busy++;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) destroyNow(go);
			building++;
			try { scenes[name](); }
			finally { building--; }
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray()) c.sync();
			done();
		}

		// Used by SceneManager.LoadScene and Application.LoadLevel(Async): loads once the current frame (or tap) is over.
		public static AsyncOperation requestLoad(string name)
		{
			loadName = name;
			loadOp = new AsyncOperation();
			AsyncOperation op = loadOp;
			busy++;
			done();
			return op;
		}

		static void done()
		{
			if (--busy > 0 || loadName == null) return;
			string name = loadName;
			AsyncOperation op = loadOp;
			loadName = null;
			loadScene(name);
			// The load finishes within the same frame or tap that asked for it, so isDone turns
			// true at once, while Unity's asynchronous load spreads over later frames.
			op.isDone = true;
			op.progress = 1f;
		}

		public static void advance(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 30f - 0.001f);
			for (int i = 0; i < frames; i++) frame();
		}

		public static void frame()
		{
			busy++;
			frameCount++;
			// Every frame here is exactly one thirtieth of a second times timeScale, while Unity
			// measures each frame's real duration.
			Time.deltaTime = Time.timeScale / 30f;
			Time.clock += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();

			MonoBehaviour[] behaviours = objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour b in behaviours)
				if (b.live && !b.started) { b.started = true; call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours)
				if (b.live && b.started) call(b, "Update");

			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.ready()) co.step();
			coroutines.RemoveAll(co => co.done);

			foreach (Pending p in invokes.ToArray())
			{
				if (p.frame >= frameCount || Time.clock < p.at - 0.0001) continue;
				invokes.Remove(p);
				if (p.owner != null) call(p.owner, p.method);
			}

			DG.Tweening.DOTween.tick(Time.deltaTime);

			while (pendingDestroys.Count > 0)
			{
				Object o = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				destroyNow(o);
			}
			keysDown = new HashSet<KeyCode>();
			done();
		}

		// A tap reaches go when it is shown and (if it has a Graphic) a raycast target; the nearest object up the
		// hierarchy with a click handler or Button takes it, as Unity's event system does.
		public static bool tap(GameObject go)
		{
			if (go == null || go.asset || !go.activeInHierarchy) return false;
			Graphic graphic = go.GetComponent<Graphic>();
			if (graphic != null && !graphic.raycastTarget) return false;
			busy++;
			bool handled = false;
			// No raycast at a screen point is made, so an object drawn over go does not block the
			// tap as it would in Unity.
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Component[] handlers = t.gameObject.components.Where(c => c.live && (c is IPointerClickHandler || c is Button)).ToArray();
				if (handlers.Length == 0) continue;
				foreach (Component c in handlers)
				{
					if (c is IPointerClickHandler h) { h.OnPointerClick(new PointerEventData()); handled = true; }
					if (c is Button b && b.interactable) { b.onClick.Invoke(); handled = true; }
				}
				break;
			}
			done();
			return handled;
		}

		public static void pressKey(KeyCode key) { keysPressed.Add(key); }

		// Makes go an asset: out of the scene, no lifecycle, survives loads; Instantiate gives live copies.
		public static void prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) prefab(child.gameObject);
		}

		// A fresh world for each test: every object gone, time at 0, Random from the same seed.
		public static void reset()
		{
			busy = 1;
			discarding = true;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) destroyNow(go);
			discarding = false;
			objects.Clear();
			pendingDestroys.Clear();
			coroutines.Clear();
			invokes.Clear();
			keysDown.Clear();
			keysPressed.Clear();
			loadName = null;
			busy = building = frameCount = 0;
			Time.clock = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Random.random = new System.Random(0);
			DG.Tweening.DOTween.Clear();
		}

		public static void pause(bool paused)
		{
			busy++;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && c.live) call(c, "OnApplicationPause", paused);
			done();
		}

		internal static void syncTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) c.sync();
			foreach (Transform child in go.transform.children.ToArray()) syncTree(child.gameObject);
		}

		internal static void destroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Component c in go.components.ToArray()) end(c);
				foreach (Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
				go.destroyed = true;
				objects.Remove(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (o is Component c && !(c is Transform))
			{
				end(c);
				c.gameObject.components.Remove(c);
			}
		}

		// reset discards the world as a process exit would: no messages are sent to what it destroys.
		static bool discarding;

		static void end(Component c)
		{
			if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			if (c.live) { c.live = false; if (!discarding) call(c, "OnDisable"); }
			if (c.awoken && !discarding) call(c, "OnDestroy");
			c.destroyed = true;
		}

		// Calls a message method (private or public, on the class or a base) if the class has one.
		internal static void call(Component target, string name, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				Type[] argTypes = args.Select(a => a.GetType()).ToArray();
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, argTypes, null);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			// The exception leaves the frame, tap or load that made the call and skips the rest of
			// it, while Unity logs an exception thrown by a message method and carries on.
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// Copies original's object with its children and components; references inside the original point into the copy.
		internal static Object instantiate(Object original, Vector3 position)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy = cloneTree(source, map);
			building--;
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				// All fields are copied, private ones too. Only references to objects of the
				// copied tree, arrays and Lists are remapped, and other reference values, such as
				// dictionaries, are shared by original and copy. Unity's Instantiate copies
				// serialized fields only.
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
			}
			copy.objName = source.objName + "(Clone)";
			copy.transform.position = position;
			syncTree(copy);
			return map[original];
		}

		static GameObject cloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.objName) { active = source.active, tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components.Skip(1))
			{
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				if (c is Behaviour b) ((Behaviour)cc).on = b.on;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = cloneTree(child.gameObject, map);
				childCopy.transform.parentT = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : value;
			if (value is Array a && a.Rank == 1)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
