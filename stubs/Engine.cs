// Stand-in for the Unity engine's runtime: it keeps the objects, sends the script messages
// (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy, OnApplicationQuit), runs
// coroutines, clones object trees for Instantiate, destroys objects at the end of a frame (or at
// once for DestroyImmediate), and loads the scenes that the host registers. Frames have a fixed
// step of 1/60 s of real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Real seconds per frame; Time.deltaTime is this times Time.timeScale.
		/// </summary>
		public const float Step = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> pendingStart = new List<Behaviour>();
		static readonly List<Behaviour> updaters = new List<Behaviour>();
		static readonly List<Behaviour> guiers = new List<Behaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<string> errors = new List<string>();

		static bool loading;
		static int order;
		static int pendingLevel = -1;
		static AsyncOperation pendingOp;

		internal static int frameCount;
		internal static float time, unscaledTime, deltaTime, unscaledDeltaTime, timeScale = 1;
		internal static string loadedLevelName = string.Empty;
		internal static bool quitRequested;

		/// <summary>
		/// Every exception a script threw; the engine logs it and goes on, as Unity does.
		/// </summary>
		public static IList<string> Errors { get { return errors.AsReadOnly(); } }

		// ------------------------------------------------------------------ host side

		/// <summary>
		/// Registers the code that builds scene index; Application.LoadLevel runs it.
		/// </summary>
		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>
		/// A prefab: an object tree that only serves Instantiate; it gets no messages and is not
		/// found or shown.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		/// <summary>
		/// Forgets every object, coroutine and timer, reloads PlayerPrefs from the file that the
		/// setting PLAYERPREFS names and reseeds Random; the registered scenes stay.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); pendingStart.Clear(); updaters.Clear(); guiers.Clear();
			routines.Clear(); doomed.Clear(); errors.Clear();
			frameCount = 0; time = unscaledTime = deltaTime = unscaledDeltaTime = 0; timeScale = 1;
			pendingLevel = -1; pendingOp = null; quitRequested = false; loadedLevelName = string.Empty;
			PlayerPrefs.Reload();
			Random.Reseed();
			Input.EndFrame();
			AudioListener.volume = 1;
			Advertisements.Advertisement.Reset();
			Store.answersPaid = false;
		}

		/// <summary>
		/// Loads a scene at once, outside any frame.
		/// </summary>
		public static void LoadScene(int index) { DoLoad(index); }

		// ------------------------------------------------------------------ objects

		internal static void Register(GameObject go)
		{
			go.order = order++;
			objects.Add(go);
		}

		/// <summary>
		/// Live scene objects in creation order: not destroyed, not part of a prefab.
		/// </summary>
		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.isAsset) yield return go;
		}

		/// <summary>
		/// Enlists a new script; it wakes at once where its object is active and no scene is
		/// being built.
		/// </summary>
		internal static void Added(Component c, bool wake = true)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (Has(b, "Update")) updaters.Add(b);
			if (Has(b, "OnGUI")) guiers.Add(b);
			if (wake && !loading && c.gameObject.activeInHierarchy && !c.gameObject.isAsset) Wake(b);
		}

		static void Wake(Behaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				pendingStart.Add(b);
				Call(b, "Awake", null, false);
			}
			if (b.enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Call(b, "OnEnable", null, false);
			}
		}

		static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject>();
			Stack<Transform> stack = new Stack<Transform>();
			stack.Push(go.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
			return list;
		}

		internal static void Activate(GameObject go)
		{
			if (loading || go.isAsset) return;
			foreach (GameObject o in Subtree(go))
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						if (c is Behaviour) Wake((Behaviour)c);
		}

		internal static void Deactivate(GameObject go)
		{
			if (go.isAsset) return;
			List<GameObject> sub = Subtree(go);
			foreach (GameObject o in sub)
				if (o.activeInHierarchy)
					foreach (Component c in o.components.ToArray())
						Disable(c as Behaviour);
			HashSet<GameObject> set = new HashSet<GameObject>(sub);
			routines.RemoveAll(r => set.Contains(r.owner.gameObject));
		}

		static void Disable(Behaviour b)
		{
			if (b == null || !b.live) return;
			b.live = false;
			Call(b, "OnDisable", null, false);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.gameObject == null || !b.awoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else Disable(b);
		}

		// ------------------------------------------------------------------ Instantiate

		internal static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyTree(src.transform, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Value is Component && !(pair.Value is Transform))
					Added((Component)pair.Value, false);
			if (root.activeInHierarchy) Activate(root);
			return root;
		}

		static GameObject CopyTree(Transform src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.gameObject.name);
			go.tag = src.gameObject.tag;
			go.active = src.gameObject.active;
			map[src.gameObject] = go;
			map[src] = go.transform;
			go.transform.SetParentLocal(parent);
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.children.ToArray())
				if (!child.gameObject.destroyed) CopyTree(child, go.transform, map);
			return go;
		}

		/// <summary>
		/// Copies what Unity serializes: public fields and [SerializeField] ones, of plain values,
		/// engine objects, lists and arrays of them, and EventDelegates; references into the
		/// cloned tree are pointed at the clone.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!Serializable(f.FieldType)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
		}

		static bool Serializable(Type t)
		{
			// Any struct counts as serializable here, while Unity copies a custom struct only if
			// it is marked [Serializable].
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
			if (typeof(Object).IsAssignableFrom(t) || t == typeof(EventDelegate)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			// A field holding a plain [Serializable] class is not copied here, so the clone keeps
			// what its constructor set. Unity's Instantiate copies such fields too.
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			EventDelegate ed = v as EventDelegate;
			if (ed != null)
			{
				object target = ed.target;
				if (target != null && map.TryGetValue(target, out mapped)) target = mapped;
				return ed.CopyFor((MonoBehaviour)target);
			}
			Array a = v as Array;
			if (a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in list) copy.Add(CopyValue(o, map));
				return copy;
			}
			return v;
		}

		// ------------------------------------------------------------------ Destroy

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			doomed.Add(new KeyValuePair<Object, float>(obj, time + delay));
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			{
				if (d.Value > time) continue;
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject) DestroyNow((GameObject)obj);
			else if (obj is Component) DestroyNow((Component)obj);
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			List<GameObject> sub = Subtree(go);
			foreach (GameObject o in sub)
				foreach (Component c in o.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.awoken && !b.destroyed) Call(b, "OnDestroy", null, false);
				}
			go.transform.SetParentLocal(null);
			foreach (GameObject o in sub)
			{
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
				objects.Remove(o);
			}
			Forget();
		}

		static void DestroyNow(Component c)
		{
			if (c.destroyed) return;
			Behaviour b = c as Behaviour;
			if (b != null)
			{
				if (b.gameObject.activeInHierarchy) Disable(b);
				if (b.awoken) Call(b, "OnDestroy", null, false);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			Forget();
		}

		static void Forget()
		{
			pendingStart.RemoveAll(b => b.destroyed);
			updaters.RemoveAll(b => b.destroyed);
			guiers.RemoveAll(b => b.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
		}

		// ------------------------------------------------------------------ scenes

		internal static AsyncOperation RequestLoad(int level)
		{
			pendingLevel = level;
			pendingOp = new AsyncOperation();
			return pendingOp;
		}

		static void DoLoad(int index)
		{
			KeyValuePair<string, Action> scene = scenes[index];
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			doomed.RemoveAll(d => d.Key == null);
			loadedLevelName = scene.Key;
			loading = true;
			try { scene.Value(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && go.active) Activate(go);
		}

		// ------------------------------------------------------------------ frames

		/// <summary>
		/// Runs one frame; the player's input, if any, comes first, as Unity sends mouse events
		/// before Update.
		/// </summary>
		internal static void Frame(Action input)
		{
			frameCount++;
			// Unscaled time is not measured here: every frame adds exactly Step, 1/60 s, unlike
			// Unity, where unscaledDeltaTime is the real time the frame took. So 10 unscaled
			// seconds always take 600 frames, and at a timeScale of 3 each frame adds 0.05 s of
			// game time.
			unscaledDeltaTime = Step;
			unscaledTime += Step;
			deltaTime = Step * timeScale;
			time += deltaTime;

			if (input != null) Guard(input);
			Starts();
			foreach (Behaviour b in updaters.ToArray())
				if (b.started && b.live && !b.destroyed) Call(b, "Update", null, false);
			foreach (Coroutine r in routines.ToArray())
				if (!r.done && r.readyFrame <= frameCount && Ready(r)) Resume(r);
			Starts();
			foreach (Behaviour b in guiers.ToArray())
				if (b.started && b.live && !b.destroyed) Call(b, "OnGUI", null, false);
			ProcessDestroys();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				AsyncOperation op = pendingOp;
				pendingLevel = -1;
				DoLoad(level);
				op.isDone = true;
				Starts();
			}
			Input.EndFrame();
		}

		/// <summary>
		/// Start for the scripts woken since the last pass: before Update, and again before the
		/// frame is drawn for those that Update or a scene load woke, as Unity's delayed starts do.
		/// </summary>
		static void Starts()
		{
			foreach (Behaviour b in pendingStart.ToArray())
			{
				if (b.destroyed) { pendingStart.Remove(b); continue; }
				if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
				pendingStart.Remove(b);
				b.started = true;
				Call(b, "Start", null, false);
			}
		}

		internal static void Quit()
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour && ((Behaviour)c).awoken) Call((Behaviour)c, "OnApplicationQuit", null, false);
			PlayerPrefs.Save();
		}

		// ------------------------------------------------------------------ coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine();
			r.routine = routine;
			r.owner = owner;
			routines.Add(r);
			Resume(r);
			return r;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Coroutine routine, string name)
		{
			foreach (Coroutine r in routines.ToArray())
				if (r == routine || (r.owner == owner && name != null && r.name == name))
				{
					r.done = true;
					routines.Remove(r);
				}
		}

		static bool Ready(Coroutine r)
		{
			if (r.waitingOn is WaitForSeconds) return time >= ((WaitForSeconds)r.waitingOn).until;
			if (r.waitingOn is AsyncOperation) return ((AsyncOperation)r.waitingOn).isDone;
			return true;
		}

		static void Resume(Coroutine r)
		{
			bool more = false;
			try { more = r.routine.MoveNext(); }
			catch (Exception e) { Log(e); }
			if (!more)
			{
				r.done = true;
				routines.Remove(r);
				return;
			}
			object y = r.routine.Current;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) y = new WaitForSeconds(w.seconds) { until = time + w.seconds };
			r.waitingOn = y;
			r.readyFrame = frameCount + 1;
		}

		// ------------------------------------------------------------------ messages

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		static bool Has(Behaviour b, string name) { return Find(b.GetType(), name, false) != null; }

		internal static bool HasMessage(Component c, string name) { return c is Behaviour && Has((Behaviour)c, name); }

		/// <summary>
		/// Calls a script's method by name with no argument, or with the one given; an exception
		/// is logged, not thrown.
		/// </summary>
		internal static object Call(Behaviour b, string name, object value, bool required)
		{
			MethodInfo m = Find(b.GetType(), name, value != null);
			if (m == null) m = Find(b.GetType(), name, value == null);
			object[] args = null;
			if (m != null && m.GetParameters().Length == 1) args = new object[] { Arg(value, m.GetParameters()[0].ParameterType) };
			if (m == null)
			{
				if (required) Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Log(e.InnerException); }
			return null;
		}

		static object Arg(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static void Send(MonoBehaviour b, string name, object value) { Call(b, name, value, false); }

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Log(e); }
		}

		static void Log(Exception e)
		{
			errors.Add(e.ToString());
			Debug.LogError(e.ToString());
		}
	}
}
