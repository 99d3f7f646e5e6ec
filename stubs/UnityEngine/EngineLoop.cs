// Stand-in for the Unity engine's player loop (UnityEngine): scene objects, messages, coroutines, Invoke, Destroy, Instantiate and LoadLevel, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitingFor;
			public float resumeAt;
			public bool endOfFrame;
			public Coroutine handle = new Coroutine();
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}

		static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static List<Action> nextFrame = new List<Action>();
		static string levelToLoad;
		static bool quitting;

		/// <summary>The host's scene setups: builds the objects of a scene by its name.</summary>
		public static Action<string> SceneLoader;
		/// <summary>The host's prefab setups: makes the prefab asset of a Resources path, or null.</summary>
		public static Func<string, GameObject> PrefabLoader;
		public static bool QuitRequested { get { return quitting; } set { quitting = value; } }

		public static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		internal static void Register(GameObject go)
		{
			if (!building) objects.Add(go);
		}

		static bool building;

		/// <summary>Makes an asset object (a prefab): kept out of the scene, never updated, found only through Resources or an inspector field.</summary>
		public static GameObject NewAsset(string name)
		{
			return new GameObject(name, true);
		}

		public static bool IsAsset(GameObject go)
		{
			return go.transform.root.gameObject.isAsset;
		}

		static bool loading;

		internal static void Added(Component c)
		{
			if (loading) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && c.gameObject.activeInHierarchy) Awaken(mb);
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Message(mb, "Awake", null);
			}
			if (mb.enabled && !mb.destroyed) Message(mb, "OnEnable", null);
		}

		internal static void Activated(GameObject go)
		{
			if (loading) return;
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is MonoBehaviour) Awaken((MonoBehaviour)c);
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
				foreach (Component c in t.gameObject.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || !mb.awoken) continue;
					routines.RemoveAll(r => r.owner == mb);
					if (mb.enabled) Message(mb, "OnDisable", null);
				}
		}

		public static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in objects)
			{
				if (go.destroyed || go.name != parts[0] || !go.activeInHierarchy) continue;
				if (rooted && go.transform.parent != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
				{
					Transform next = null;
					foreach (Transform c in t.children)
						if (c.name == parts[i] && !c.gameObject.destroyed && c.gameObject.activeInHierarchy) { next = c; break; }
					t = next;
				}
				if (t != null) return t.gameObject;
			}
			return null;
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found)) methods[key] = found = LookUp(type, name, argCount);
			return found;
		}

		static MethodInfo LookUp(Type type, string name, int argCount)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				MethodInfo fallback = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == argCount) return m;
					if (n == 0 && argCount == 1 || n == 1 && argCount == 0) fallback = m;
				}
				if (fallback != null) return fallback;
			}
			return null;
		}

		/// <summary>Calls a method by name on an object; a method that returns IEnumerator starts as a coroutine.</summary>
		internal static bool Call(object target, string method, object[] args)
		{
			if (args == null) args = new object[0];
			MethodInfo m = FindMethod(target.GetType(), method, args.Length);
			if (m == null) return false;
			object[] pass = args;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != args.Length)
			{
				pass = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) pass[i] = i < args.Length ? args[i] : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
			}
			object result = Run(() => m.Invoke(target, pass));
			if (result is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			return true;
		}

		internal static object Invoke(object target, string method, object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), method, args == null ? 0 : args.Length);
			return m == null ? null : Run(() => m.Invoke(target, args));
		}

		static object Run(Func<object> f)
		{
			try
			{
				return f();
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static bool Message(Component c, string method, object value)
		{
			return Call(c, method, value == null ? null : new object[] { value });
		}

		/// <summary>Calls that method on every MonoBehaviour of every active GameObject.</summary>
		internal static void SendToAll(string method, params object[] args)
		{
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) Call(c, method, args);
		}

		internal static void NextFrame(Action a)
		{
			nextFrame.Add(a);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.stack.Push(routine);
			Step(r);
			if (r.stack.Count > 0) routines.Add(r);
			else r.handle.done = true;
			return r.handle;
		}

		static bool Ready(Routine r)
		{
			if (r.waitingFor is WWW) return ((WWW)r.waitingFor).isDone;
			if (r.waitingFor is Coroutine) return ((Coroutine)r.waitingFor).done;
			return Time.time >= r.resumeAt;
		}

		/// <summary>Runs a coroutine until its next yield; returns when it waits or ends.</summary>
		static void Step(Routine r)
		{
			r.waitingFor = null;
			r.resumeAt = 0f;
			r.endOfFrame = false;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					r.stack.Clear();
					break;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					r.stack.Push((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds) r.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WWW || y is Coroutine) r.waitingFor = y;
				else if (y is WaitForEndOfFrame) r.endOfFrame = true;
				else r.resumeAt = Time.time + Time.deltaTime / 2f;
				return;
			}
			r.handle.done = true;
		}

		internal static void InvokeLater(MonoBehaviour owner, string method, float time, float repeat)
		{
			Invocation i = new Invocation();
			i.owner = owner;
			i.method = method;
			i.at = Time.time + time;
			i.repeat = repeat;
			invocations.Add(i);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if ((object)obj != null) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Deactivated(go);
				foreach (Transform t in go.transform.SelfAndDescendants())
				{
					foreach (Component c in t.gameObject.components)
					{
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Message(c, "OnDestroy", null);
						c.destroyed = true;
					}
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
				go.transform.parent = null;
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is MonoBehaviour && ((MonoBehaviour)comp).awoken && comp.gameObject.activeInHierarchy) Message(comp, "OnDisable", null);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}

		/// <summary>Instantiate: clones the object tree with its components and their field values, named "name(Clone)".</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			bool wasBuilding = building;
			building = false;
			foreach (Transform t in copy.transform.SelfAndDescendants()) objects.Add(t.gameObject);
			if (copy.activeInHierarchy) Activated(copy);
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			building = true;
			GameObject copy = new GameObject(source.name);
			building = false;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform ct = copy.transform;
			ct.localPosition = source.transform.localPosition;
			ct.localRotation = source.transform.localRotation;
			ct.localScale = source.transform.localScale;
			if (parent != null)
			{
				parent.children.Add(ct);
				SetParentRaw(ct, parent);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = copy.AddComponentInternal(c.GetType());
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, ct, map);
			return copy;
		}

		static readonly FieldInfo parentField = typeof(Transform).GetField("parentTransform", BindingFlags.Instance | BindingFlags.NonPublic);

		static void SetParentRaw(Transform t, Transform parent)
		{
			parentField.SetValue(t, parent);
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(MonoBehaviour)) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Assembly != typeof(Component).Assembly) continue;
					object v = f.GetValue(from);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
					else if (v is Array && !(v is byte[])) v = ((Array)v).Clone();
					f.SetValue(to, v);
				}
		}

		/// <summary>Application.LoadLevel: at the end of the frame the scene is replaced by the host's setup of that name.</summary>
		internal static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		internal static void Quit()
		{
			quitting = true;
		}

		public static string LoadedLevel { get; private set; }

		/// <summary>Replaces the scene at once (the host's start).</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in Objects())
				if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad && go.transform.parent == null) DestroyNow(go);
			LoadedLevel = name;
			loading = true;
			try
			{
				if (SceneLoader != null) SceneLoader(name);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in Objects())
				if (go.transform.parent == null && go.activeInHierarchy) Activated(go);
			// Every receiver gets 0 as the level index, whatever scene was loaded; Unity's
			// OnLevelWasLoaded gets the build index of the loaded level.
			SendToAll("OnLevelWasLoaded", 0);
		}

		/// <summary>True while a web request is pending.</summary>
		public static bool Busy
		{
			get
			{
				foreach (Routine r in routines)
					if (r.waitingFor is WWW && !((WWW)r.waitingFor).isDone) return true;
				return WWW.Pending > 0;
			}
		}

		/// <summary>One frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance();
			List<Action> actions = nextFrame;
			nextFrame = new List<Action>();
			foreach (Action a in actions) a();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour mb in live)
				if (!mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					Message(mb, "Start", null);
				}
			// FixedUpdate runs exactly once per frame here. Unity runs it on a fixed timestep, so
			// it can run zero or several times in one frame.
			Each(live, "FixedUpdate");
			Input.BeginFrame();
			Each(live, "Update");
			foreach (Invocation i in invocations.ToArray())
			{
				if (Time.time < i.at || !invocations.Contains(i)) continue;
				if (i.repeat >= 0f) i.at += Math.Max(i.repeat, Time.deltaTime);
				else invocations.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method, null);
			}
			RunRoutines(false);
			Each(live, "LateUpdate");
			GUI.BeginFrame();
			// OnGUI is called once per frame here. Unity calls it several times per frame, once
			// for each GUI event, such as layout, repaint and input.
			Each(live, "OnGUI");
			GUI.EndFrame();
			RunRoutines(true);
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (Time.time >= d.Value)
				{
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		/// <summary>Resumes the coroutines that are due, once each: in the frame, or at its end for a WaitForEndOfFrame yielded before; one waiting on a coroutine that ends resumes at once.</summary>
		static void RunRoutines(bool endOfFrame)
		{
			HashSet<Routine> stepped = new HashSet<Routine>();
			HashSet<Routine> waitedForEnd = new HashSet<Routine>(routines.FindAll(r => r.endOfFrame));
			for (bool progress = true; progress; )
			{
				progress = false;
				foreach (Routine r in routines.ToArray())
				{
					if (!routines.Contains(r) || stepped.Contains(r)) continue;
					if (r.owner.destroyed) { routines.Remove(r); continue; }
					bool due = r.waitingFor is Coroutine ? ((Coroutine)r.waitingFor).done : r.endOfFrame == endOfFrame && (endOfFrame ? waitedForEnd.Contains(r) : Ready(r));
					if (!due) continue;
					stepped.Add(r);
					progress = true;
					Step(r);
					if (r.stack.Count == 0) routines.Remove(r);
				}
			}
		}

		static void Each(List<MonoBehaviour> live, string method)
		{
			foreach (MonoBehaviour mb in live)
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && mb.started) Call(mb, method, null);
		}
	}
}
