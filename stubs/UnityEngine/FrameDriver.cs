// The engine's frame loop, driven by the host (stands in for Unity's player loop). Host-facing API:
//   FrameDriver.Reset()                       a fresh world: every object (DontDestroyOnLoad ones too),
//                                             coroutines, queued tasks, input, Time.timeScale, Screen
//                                             (720x1280), reachability, PlayerPrefs (memory, Folder=null),
//                                             AndroidJavaObject.DeviceId, OpenedUrls, FrameCount, QuitRequested.
//   FrameDriver.BuildList                     string[] scene names by build index.
//   FrameDriver.SceneBuilder                  Action<int,string> called to build a scene being loaded.
//   FrameDriver.LoadLevelNow(int index)       loads a scene at once (the start).
//   FrameDriver.LoadLevelNow(string name)     the same by name; index -1 when not in BuildList
//                                             (a scene played in the editor, not in the build settings).
//   FrameDriver.Step()                        runs one frame; FrameCount counts them.
//   FrameDriver.QuitRequested                 set by Application.Quit.
//   FrameDriver.Objects                       the live GameObjects in creation order.
//   FrameDriver.Output                        Action<string> every printed line goes through
//                                             (Debug.Log, print, exceptions, OpenURL); default Console.WriteLine.
//   Input.SetTouches(params Touch[]), Input.SetMouse(Vector3 pos, bool down, bool held, bool up),
//   Input.SetKeyDown(KeyCode), Input.SetTyped(string): the input of the next frame. After each frame
//   touches that began/moved become Stationary (delta 0), ended/cancelled touches go, mouse down/up,
//   the mouse axis, keys and typed text clear; a held mouse stays held.
//   Settings: Screen.width/height, Application.internetReachability, AndroidJavaObject.DeviceId,
//   PlayerPrefs.Folder (reads back the saved prefs), Camera.depth (mouse order).
//   Read-backs: Application.OpenedUrls, Animator.BoolChanged (event),
//   PlayerPrefs.Snapshot().
// One frame: (1) Awake, then Start, for behaviours not yet started (enabled, on active objects);
// (2) mouse: on a press, a ray from each enabled camera (highest depth first) and OnMouseDown to the
// behaviours of the first object hit; while held OnMouseDrag, on release OnMouseUp to that object;
// (3) FixedUpdate, Rigidbody velocity, OnCollisionEnter on new overlaps;
// (4) Update; (5) coroutines; (6) OnGUI; (7) destroys, then a pending LoadLevel. Messages are found
// by name (private or public, inherited too); objects in creation order, components in the order
// added. A script's exception is printed as Unity's console does and the frame goes on. The frame
// runs on a main-thread TaskScheduler: tasks continued without a scheduler queue there and run on
// this thread after Start, Update, coroutines and at the end of the frame, in order.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class FrameDriver
	{
		public static string[] BuildList = new string[0];
		public static Action<int, string> SceneBuilder;
		public static Action<string> Output = Console.WriteLine;
		public static int FrameCount { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pendingLoad = -1;
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject pressed;
		static readonly MainScheduler scheduler = new MainScheduler();

		public static void Reset()
		{
			foreach (var g in objects.ToArray()) Remove(g);
			objects.Clear(); toDestroy.Clear(); routines.Clear(); touching.Clear();
			pendingLoad = -1; pressed = null;
			scheduler.Clear();
			Input.Reset(); GUI.Reset(); PlayerPrefs.Reset();
			Time.timeScale = 1;
			Screen.width = 720; Screen.height = 1280; Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.loadedLevel = -1;
			Application.OpenedUrls.Clear();
			AndroidJavaObject.DeviceId = null;
			AudioListener.volume = 1;
			FrameCount = 0; QuitRequested = false;
		}

		public static void LoadLevelNow(int index) => OnMain(() => Load(index, BuildList[index]));
		public static void LoadLevelNow(string name) => OnMain(() => Load(Array.IndexOf(BuildList, name), name));

		public static void Step()
		{
			OnMain(Frame);
			Input.EndFrame();
			FrameCount++;
		}

		static void OnMain(Action body)
		{
			var t = new Task(body);
			scheduler.thread = Thread.CurrentThread;
			t.RunSynchronously(scheduler);
			if (t.IsFaulted) ExceptionDispatchInfo.Capture(t.Exception.InnerException).Throw();
		}

		static void Frame()
		{
			StartPhase();
			scheduler.Drain();
			MousePhase();
			if (Time.timeScale > 0) { Send("FixedUpdate"); PhysicsPhase(); }
			Send("Update");
			scheduler.Drain();
			RoutinePhase();
			scheduler.Drain();
			Send("OnGUI");
			GUI.EndFrame();
			scheduler.Drain();
			foreach (var o in toDestroy.ToArray()) Destroy(o);
			toDestroy.Clear();
			if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; Load(i, BuildList[i]); }
			scheduler.Drain();
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.started && b.go.activeInHierarchy;

		static IEnumerable<MonoBehaviour> Behaviours(GameObject g) => g.components.OfType<MonoBehaviour>().ToArray();

		// The message to every running behaviour, objects in creation order.
		static void Send(string message)
		{
			foreach (var g in objects.ToArray())
				foreach (var b in Behaviours(g))
					if (Runs(b)) Call(b, message);
		}

		// A message sent to one object (OnMouse*, OnCollisionEnter): every behaviour on it.
		static void SendTo(GameObject g, string message, object arg = null)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			foreach (var b in Behaviours(g)) Call(b, message, arg);
		}

		static void Call(MonoBehaviour b, string message, object arg = null)
		{
			var m = Method(b.GetType(), message);
			if (m == null) return;
			object result;
			try { result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException, b, message); return; }
			if (result is IEnumerator routine) StartRoutine(b, routine);
		}

		static void Report(Exception e, MonoBehaviour b, string message)
		{
			Output("Exception: " + e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + message + ")");
			var at = e.StackTrace?.Split('\n').FirstOrDefault();
			if (at != null) Output("  " + at.Trim());
		}

		static void StartPhase()
		{
			for (bool again = true; again;)
			{
				again = false;
				var all = objects.ToArray();
				foreach (var g in all)
					foreach (var b in Behaviours(g))
						if (!b.awoken && !b.destroyed && g.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
				foreach (var g in all)
					foreach (var b in Behaviours(g))
						if (!b.started && !b.destroyed && b.enabled && g.activeInHierarchy) { b.started = again = true; Call(b, "Start"); }
			}
		}

		static void MousePhase()
		{
			if (Input.GetMouseButtonDown(0))
			{
				pressed = null;
				var cams = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>())
					.Where(c => c.enabled).OrderByDescending(c => c.depth).ToArray();
				foreach (var cam in cams)
					if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit)) { pressed = hit.collider.gameObject; break; }
				if (pressed is object) SendTo(pressed, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed is object) SendTo(pressed, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && pressed is object) { var p = pressed; pressed = null; SendTo(p, "OnMouseUp"); }
		}

		static void PhysicsPhase()
		{
			var bodies = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray();
			var moving = new List<Rigidbody>();
			foreach (var r in bodies)
			{
				if (r.velocity == Vector3.zero) continue;
				r.transform.position += r.velocity * Time.deltaTime;
				moving.Add(r);
			}
			var all = Physics.Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var enter = new List<(Collider, Collider)>();
			foreach (var r in moving)
				foreach (var a in r.go.components.OfType<Collider>())
				{
					if (!a.enabled) continue;
					foreach (var b in all)
						if (b.go != a.go && Physics.Overlap(a, b))
						{
							var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
							if (now.Add(key) && !touching.Contains(key)) enter.Add(key);
						}
				}
			// Pairs with a still body that were touching stay touching while they overlap.
			foreach (var k in touching) if (!now.Contains(k) && !k.Item1.destroyed && !k.Item2.destroyed && Physics.Overlap(k.Item1, k.Item2)) now.Add(k);
			touching.Clear();
			touching.UnionWith(now);
			foreach (var (a, b) in enter)
			{
				SendTo(a.go, "OnCollisionEnter", new Collision { gameObject = b.go, collider = b });
				SendTo(b.go, "OnCollisionEnter", new Collision { gameObject = a.go, collider = a });
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.steppedFrame = FrameCount;
			try { c.done = !c.routine.MoveNext(); }
			catch (Exception e) { Report(e, c.owner, "coroutine"); c.done = true; }
		}

		static void RoutinePhase()
		{
			foreach (var c in routines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (c.steppedFrame == FrameCount) continue;
				if (c.routine.Current is WWW w && !w.isDone) continue;
				Advance(c);
			}
			routines.RemoveAll(c => c.done);
		}

		// ---- destroy, load, instantiate ----

		internal static void MarkDestroy(Object o)
		{
			if (!(o is null) && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void Destroy(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g) { g.transform.parent = null; Remove(g); }
			else if (o is Component c && !(c is Transform)) { c.go.components.Remove(c); c.destroyed = true; }
			else if (!(o is Component)) o.destroyed = true;
		}

		static void Remove(GameObject g)
		{
			foreach (var child in g.transform.children.ToArray()) Remove(child.gameObject);
			objects.Remove(g);
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			if (ReferenceEquals(pressed, g)) pressed = null;
		}

		static void Load(int index, string name)
		{
			foreach (var g in objects.ToArray()) if (!g.transform.root.gameObject.keep && !g.destroyed) Remove(g);
			touching.Clear();
			Application.loadedLevel = index;
			SceneBuilder?.Invoke(index, name);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.parent = parent;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localScale = src.transform.localScale;
			dst.transform.rotation = src.transform.rotation;
			foreach (var c in src.components)
				if (!(c is Transform))
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = dst;
					dst.components.Add(n);
					map[c] = n;
				}
			foreach (var child in src.transform.children) CloneTree(child.gameObject, dst.transform, map);
			return dst;
		}

		// Every instance field (public or private, the engine's own too, not [NonSerialized]);
		// references into the copied hierarchy go to the copies; arrays are copied.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}

		// ---- the main-thread task scheduler ----

		sealed class MainScheduler : TaskScheduler
		{
			readonly ConcurrentQueue<Task> queue = new ConcurrentQueue<Task>();
			internal Thread thread;
			protected override void QueueTask(Task task) => queue.Enqueue(task);
			protected override bool TryExecuteTaskInline(Task task, bool previouslyQueued) => thread == Thread.CurrentThread && TryExecuteTask(task);
			protected override IEnumerable<Task> GetScheduledTasks() => queue.ToArray();
			internal void Drain() { while (queue.TryDequeue(out var t)) TryExecuteTask(t); }
			internal void Clear() { while (queue.TryDequeue(out _)) { } }
		}
	}
}
