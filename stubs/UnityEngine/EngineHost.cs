// Stand-in for the Unity engine's player loop: the host's part (not Unity API). It registers scenes,
// keeps the live objects, sends the messages, runs coroutines, invokes, destroys and level loads, and
// steps one simulated frame at a time. Task continuations made while engine code runs are queued on
// the engine's own scheduler and run at the start of the next frame, on the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float FrameTime = 1f / 30f;
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;
		public static int FrameCount { get { return frame; } }

		static readonly List<GameObject> all = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<int, List<Action>> inputs = new Dictionary<int, List<Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly LoopScheduler scheduler = new LoopScheduler();
		static bool building, inFrame;
		static string pendingLevel;
		static int frame;

		class Invocation { public MonoBehaviour mb; public string name; public float at, repeat; }

		sealed class LoopScheduler : TaskScheduler
		{
			internal readonly Queue<Task> queue = new Queue<Task>();
			internal Thread thread;
			protected override void QueueTask (Task task) { lock (queue) queue.Enqueue(task); }
			protected override bool TryExecuteTaskInline (Task task, bool queued) { return !queued && Thread.CurrentThread == thread && TryExecuteTask(task); }
			protected override IEnumerable<Task> GetScheduledTasks () { lock (queue) return queue.ToArray(); }
			internal void Drain ()
			{
				for (int n = 0; n < 10000; n++)
				{
					Task t;
					lock (queue) { if (queue.Count == 0) return; t = queue.Dequeue(); }
					TryExecuteTask(t);
				}
			}
		}

		// ---- settings ----
		public static string Setting (string name) { return Environment.GetEnvironmentVariable(name); }
		public static string DataFolder
		{
			get { return System.IO.Path.GetFullPath(string.IsNullOrEmpty(Setting("GAME_DATA")) ? "data" : Setting("GAME_DATA")); }
		}

		// ---- scenes and world ----
		public static void RegisterScene (string name, Action build) { scenes[name] = build; }
		public static IEnumerable<GameObject> Objects { get { return all.Where(g => !g.destroyed).ToArray(); } }

		internal static void Register (GameObject go) { all.Add(go); }

		public static GameObject MakePrefab (GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.prefab = true;
				all.Remove(t.gameObject);
				pending.RemoveAll(p => p.go == t.gameObject);
			}
			return go;
		}

		internal static void Added (Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || c.go.prefab) return;
			if (building) pending.Add(mb);
			else if (c.go.activeInHierarchy && all.Contains(c.go)) Awake(mb);
		}

		static void Awake (MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", null, false);
			if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable", null, false);
		}

		internal struct State { public MonoBehaviour mb; public bool active, enabled; }

		internal static List<State> Snapshot (GameObject go)
		{
			var list = new List<State>();
			if (go == null || go.prefab) return list;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
				list.Add(new State { mb = mb, active = mb.go.activeInHierarchy, enabled = mb.enabled });
			return list;
		}

		internal static void Transition (List<State> states)
		{
			foreach (State s in states)
			{
				MonoBehaviour mb = s.mb;
				if (mb.destroyed || !all.Contains(mb.go)) continue;
				bool now = mb.go.activeInHierarchy;
				if (now && !mb.awoken) { if (!building) Awake(mb); continue; }
				if (!mb.awoken) continue;
				bool wasLive = s.active && s.enabled, isLive = now && mb.enabled;
				if (isLive && !wasLive) Call(mb, "OnEnable", null, false);
				else if (!isLive && wasLive) Call(mb, "OnDisable", null, false);
				if (!now && s.active) { StopCoroutines(mb); CancelInvoke(mb, null); }
			}
		}

		// ---- messages ----
		static MethodInfo Find (Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			return methods[key] = m;
		}

		internal static object Call (MonoBehaviour mb, string name, object arg, bool wantResult)
		{
			MethodInfo m = arg != null ? Find(mb.GetType(), name, true) ?? Find(mb.GetType(), name, false) : Find(mb.GetType(), name, false) ?? Find(mb.GetType(), name, true);
			if (m == null) return null;
			object result = null;
			try { result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			// Any message whose method returns an IEnumerator is run as a coroutine here,
			// including Awake, Update and invoked methods, whereas Unity does this only for Start
			// and some event messages.
			if (!wantResult && result is IEnumerator routine) return StartCoroutine(mb, routine);
			return result;
		}

		static void Broadcast (string name, Func<MonoBehaviour, bool> filter = null)
		{
			foreach (MonoBehaviour mb in Live())
				if (!mb.destroyed && mb.enabled && mb.go.activeInHierarchy && (filter == null || filter(mb))) Call(mb, name, null, false);
		}

		static List<MonoBehaviour> Live ()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in all.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && mb.awoken && !mb.destroyed) list.Add(mb);
			return list;
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine (MonoBehaviour mb, IEnumerator routine)
		{
			var co = new Coroutine { owner = mb };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Advance (Coroutine co)
		{
			co.waitingOn = null; co.frame = frame;
			while (co.stack.Count > 0)
			{
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				co.waitingOn = y;
				return;
			}
			co.done = true;
		}

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				object w = co.waitingOn;
				if ((w is WaitForEndOfFrame) != endOfFrame || co.frame == frame && !endOfFrame) continue;
				if (w is WaitForSeconds && Time.time < co.resumeAt) continue;
				if (w is Coroutine inner && !inner.done) continue;
				if (w is AsyncOperation op && !op.isDone) continue;
				Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines (MonoBehaviour mb, string methodName = null)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)mb && (methodName == null || co.methodName == methodName)) co.done = true;
		}

		internal static void AddInvoke (MonoBehaviour mb, string name, float time, float repeat)
		{
			invokes.Add(new Invocation { mb = mb, name = name, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name));
		}

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (!i.mb || !i.mb.go.activeInHierarchy) { invokes.Remove(i); continue; }
				if (Time.time < i.at) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				Call(i.mb, i.name, null, false);
			}
		}

		// ---- destroy and clone ----
		internal static void ScheduleDestroy (Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void ProcessDestroys ()
		{
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow (Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				var states = Snapshot(go);
				foreach (State s in states)
					if (s.mb.awoken && s.active && s.enabled) Call(s.mb, "OnDisable", null, false);
				foreach (State s in states)
					if (s.mb.awoken) Call(s.mb, "OnDestroy", null, false);
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				{
					foreach (Component c in t.gameObject.components) { c.destroyed = true; if (c is MonoBehaviour mb) { StopCoroutines(mb); CancelInvoke(mb, null); } }
					t.gameObject.destroyed = true;
					all.Remove(t.gameObject);
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				return;
			}
			if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable", null, false);
					Call(mb, "OnDestroy", null, false);
					StopCoroutines(mb); CancelInvoke(mb, null);
				}
				comp.go.components.Remove(comp);
			}
			obj.destroyed = true;
		}

		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is GameObject || original is Component)
			{
				GameObject src = original as GameObject ?? ((Component)original).go;
				var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				var made = new List<GameObject>();
				Transform root = CloneTree(src.transform, map, made);
				foreach (GameObject g in made)
					foreach (Component c in g.components) Remap(c, map);
				root.gameObject.name = src.name + "(Clone)";
				if (position.HasValue) { root.position = position.Value; root.rotation = rotation.Value; }
				else { root.position = src.transform.position; root.rotation = src.transform.rotation; }
				all.AddRange(made);
				foreach (GameObject g in made)
					foreach (Component c in g.components.ToArray()) Added(c);
				return original is GameObject ? root.gameObject : (Object)map[original];
			}
			Object copy = original.ShallowCopy();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static Transform CloneTree (Transform src, Dictionary<object, object> map, List<GameObject> made)
		{
			var go = new GameObject(src.name, true) { tag = src.gameObject.tag, layer = src.gameObject.layer };
			go.active = src.gameObject.active;
			map[src.gameObject] = go;
			made.Add(go);
			foreach (Component c in src.gameObject.components)
			{
				Component copy;
				if (c is Transform t) copy = new Transform { localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale };
				else
				{
					// Every field is copied, private and non-serialized ones included, whereas
					// Unity's Instantiate copies only serialized fields and leaves the rest as a
					// newly created component has them; references into the cloned tree are
					// repointed afterwards by Remap.
					copy = (Component)c.ShallowCopy();
					copy.Cloned();
					if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
				}
				copy.go = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.children)
			{
				Transform cc = CloneTree(child, map, made);
				cc.parentT = go.transform;
				go.transform.children.Add(cc);
			}
			return go.transform;
		}

		static void Remap (Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Object o) { if (map.TryGetValue(o, out object n)) f.SetValue(c, n); }
					else if (v is Array a)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out object n)) copy.SetValue(n, i);
						f.SetValue(c, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						var copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in list) copy.Add(e != null && map.TryGetValue(e, out object n) ? n : e);
						f.SetValue(c, copy);
					}
				}
		}

		// ---- levels ----
		internal static void LoadLevel (string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' is not registered"); return; }
			if (inFrame) { pendingLevel = name; return; }
			RunInEngine(() => DoLoad(name));
		}
		internal static bool Loading { get { return pendingLevel != null; } }

		static void DoLoad (string name)
		{
			pendingLevel = null;
			foreach (GameObject go in all.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (MonoBehaviour mb in pending.ToArray())
				if (!mb.destroyed && !mb.awoken && mb.go.activeInHierarchy && all.Contains(mb.go)) Awake(mb);
			pending.Clear();
		}

		// ---- the frame ----
		static void RunInEngine (Action body)
		{
			scheduler.thread = Thread.CurrentThread;
			var task = new Task(body);
			task.RunSynchronously(scheduler);
			if (task.IsFaulted) throw task.Exception.InnerException;
		}

		public static void Step ()
		{
			RunInEngine(() =>
			{
				inFrame = true;
				frame++;
				// Every step lasts FrameTime scaled by timeScale, so with the default 1/30 and a
				// timeScale of 0.5, deltaTime is about 0.0167 and Time.time grows by that; Unity's
				// deltaTime varies with the real frame length.
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.time += Time.deltaTime;
				// Real time advances by exactly FrameTime each step, ignoring timeScale and the
				// wall clock, whereas Unity measures the real time that has passed.
				Time.realtimeSinceStartup += FrameTime;
				Input.BeginFrame();
				if (inputs.TryGetValue(frame, out List<Action> acts)) { inputs.Remove(frame); foreach (Action a in acts) a(); }
				scheduler.Drain();
				Physics.Step(all);
				foreach (MonoBehaviour mb in Live())
					if (!mb.started) { mb.started = true; Call(mb, "Start", null, false); }
				Broadcast("Update", mb => mb.started);
				RunInvokes();
				RunCoroutines(false);
				Broadcast("LateUpdate", mb => mb.started);
				// OnGUI is sent once per step, whereas Unity calls it at least twice a frame for
				// its layout and repaint events.
				Broadcast("OnGUI");
				RunCoroutines(true);
				ProcessDestroys();
				inFrame = false;
				if (pendingLevel != null) DoLoad(pendingLevel);
			});
		}

		public static void Frames (int n) { for (int i = 0; i < n && !QuitRequested; i++) Step(); }

		// ---- input for the coming frames ----
		static void At (int ahead, Action a)
		{
			if (!inputs.TryGetValue(frame + ahead, out List<Action> list)) inputs[frame + ahead] = list = new List<Action>();
			list.Add(a);
		}
		public static void Tap (float x, float y)
		{
			At(1, () => { Input.mousePosition = new Vector3(x, y, 0); Input.mouseDown = true; });
			At(2, () => Input.mouseUp = true);
		}
		public static void Key (KeyCode key)
		{
			At(1, () => Input.keysDown.Add(key));
			At(2, () => Input.keysUp.Add(key));
		}
		public static void Tilt (Vector3 acceleration) { At(1, () => Input.acceleration = acceleration); }
		public static void Swipe (float dx)
		{
			float cx = Screen.width / 2f, cy = Screen.height / 2f;
			At(1, () => { Input.mousePosition = new Vector3(cx, cy, 0); Input.mouseDown = true; });
			At(2, () => { Input.mousePosition = new Vector3(cx + dx, cy, 0); Input.mouseUp = true; });
		}

		public static void Reset ()
		{
			foreach (GameObject go in all.ToArray()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			all.Clear(); pending.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); inputs.Clear(); Errors.Clear();
			lock (scheduler.queue) scheduler.queue.Clear();
			pendingLevel = null; building = inFrame = QuitRequested = false; frame = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f; Time.timeScale = 1f;
			Input.BeginFrame(); Input.acceleration = Vector3.zero; Input.mousePosition = Vector3.zero;
			Random.rng = new System.Random(1);
			PlayerPrefs.Forget();
			Physics.touching.Clear();
		}
	}
}
