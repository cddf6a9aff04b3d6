// Stand-in for the Unity player loop (UnityEngine): the host API, the frame, life cycle messages and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal sealed class Messages
		{
			/// <summary>
			/// Only these eight messages are looked up; OnDestroy, OnApplicationQuit and the other
			/// callbacks Unity sends are not sent by this loop.
			/// </summary>
			internal readonly MethodInfo Awake, Start, Update, FixedUpdate, LateUpdate, OnGUI, OnEnable, OnDisable;

			internal Messages(Type t)
			{
				Awake = FindMethod(t, "Awake", 0);
				Start = FindMethod(t, "Start", 0);
				Update = FindMethod(t, "Update", 0);
				FixedUpdate = FindMethod(t, "FixedUpdate", 0);
				LateUpdate = FindMethod(t, "LateUpdate", 0);
				OnGUI = FindMethod(t, "OnGUI", 0);
				OnEnable = FindMethod(t, "OnEnable", 0);
				OnDisable = FindMethod(t, "OnDisable", 0);
			}
		}

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;
			internal bool cancelled;
		}

		const int Next = 0, Seconds = 1, Fixed = 2, EndOfFrame = 3, Child = 4;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static List<Component> pendingAwake = new List<Component>();
		// Nothing wakes before Boot: objects made by the host first (prefabs) wait for the first load.
		internal static bool building = true;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		static int pendingLevel = -1, tick;

		public static bool Quitting { get; private set; }

		public static void RegisterScene(int index, Action build)
		{
			scenes[index] = build;
		}

		// A GameObject registered here is a prefab: out of the scene until instantiated.
		public static void RegisterResource(string path, Object o)
		{
			List<Object> list;
			if (!Resources.registered.TryGetValue(path, out list))
				Resources.registered[path] = list = new List<Object>();
			list.Add(o);
			if (o is GameObject)
				MarkPrefab((GameObject)o);
		}

		internal static void MarkPrefab(GameObject go)
		{
			go.prefab = true;
			objects.Remove(go);
			foreach (Transform child in go.tr.children)
				MarkPrefab(child.go);
		}

		public static IEnumerable<GameObject> AllGameObjects()
		{
			return objects.FindAll(go => !go.destroyed);
		}

		public static void Boot()
		{
			LoadLevel(0);
		}

		public static void Frame()
		{
			InputBeginFrame();
			Time.BeginFrame();
			RunStarts();
			for (int n = 0; n <= 10 && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6; n++)
			{
				Time.fixedNow = n < 10 ? Time.fixedNow + Time.fixedDeltaTime : Time.now;
				Time.inFixed = true;
				Broadcast(m => m.FixedUpdate);
				Guard(Physics.Step);
				Resume(Fixed);
				Time.inFixed = false;
			}
			Broadcast(m => m.Update);
			RunInvokes();
			Resume(Next);
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && !(c is MonoBehaviour) && (!(c is Behaviour) || ((Behaviour)c).on))
							Guard(c.EngineUpdate);
			Broadcast(m => m.LateUpdate);
			GuiBeginFrame();
			Event.current = new Event();
			Broadcast(m => m.OnGUI);
			Resume(EndOfFrame);
			Object[] dying = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in dying)
				DestroyNow(o);
			if (pendingLevel >= 0)
				LoadLevel(pendingLevel);
			objects.RemoveAll(go => go.destroyed);
			scripts.RemoveAll(mb => mb.destroyed);
			coroutines.RemoveAll(co => co.done);
			invokes.RemoveAll(i => i.cancelled);
		}

		// Sends to all its MonoBehaviours, disabled ones too; coroutine returns are started.
		public static void SendMouseMessage(GameObject go, string message)
		{
			SendMessage(go, message, null, true);
		}

		internal static bool SendMessage(GameObject go, string name, object arg, bool includeDisabled)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed || (!includeDisabled && !mb.on))
					continue;
				MethodInfo m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1);
				if (m == null)
					continue;
				found = true;
				Call(mb, m, arg, true);
			}
			return found;
		}

		// Components of active objects, disabled behaviours included.
		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && c is T)
							yield return (T)c;
		}

		internal static IEnumerable<Object> Found(Type type)
		{
			if (type == typeof(GameObject))
				return objects.FindAll(go => !go.destroyed && go.activeInHierarchy).ConvertAll(go => (Object)go);
			List<Object> found = new List<Object>();
			foreach (Component c in Live<Component>())
				if (type.IsInstanceOfType(c))
					found.Add(c);
			return found;
		}

		/// <summary>
		/// Unlike Unity, which ends the player and sends OnApplicationQuit, this only raises
		/// Quitting and saves PlayerPrefs; frames keep running until the host checks the flag.
		/// </summary>
		internal static void Quit()
		{
			Quitting = true;
			PlayerPrefs.Save();
		}

		internal static void RequestLevel(int index)
		{
			pendingLevel = index;
		}

		static void LoadLevel(int index)
		{
			pendingLevel = -1;
			RenderSettings.Reset();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && (object)go.tr.par == null && !go.keep)
				{
					Rescue(go.tr);
					DestroyNow(go);
				}
			objects.RemoveAll(go => go.destroyed);
			Application.loadedLevel = index;
			building = true;
			Action build;
			// An index with no registered scene leaves only the kept objects and logs no error,
			// while Unity logs that the level couldn't be loaded.
			if (scenes.TryGetValue(index, out build))
				Guard(build);
			building = false;
			List<Component> wake = pendingAwake;
			pendingAwake = new List<Component>();
			foreach (Component c in wake)
				if (!c.destroyed && !c.awoken && c.go.activeInHierarchy)
					Awaken(c);
			// Unity prints no such line when a level loads.
			Console.WriteLine("level " + index + " loaded");
		}

		// DontDestroyOnLoad objects below a root that goes keep living as roots.
		static void Rescue(Transform t)
		{
			foreach (Transform child in t.children.ToArray())
			{
				if (child.go.keep)
					child.parent = null;
				else
					Rescue(child);
			}
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.go = go;
			go.components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
				scripts.Add(mb);
			if (building)
				pendingAwake.Add(c);
			else if (go.activeInHierarchy)
				Awaken(c);
		}

		static void Awaken(Component c)
		{
			c.awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
				Call(mb, mb.msgs.Awake, null, true);
			Behaviour b = c as Behaviour;
			if (b != null && b.on && !b.destroyed && b.go.activeInHierarchy)
				Enable(b);
		}

		// OnEnable and OnDisable alternate: each is sent only when the state really changes.
		internal static void Enable(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (b.live)
				return;
			b.live = true;
			if (mb == null)
				return;
			Call(mb, mb.msgs.OnEnable, null, true);
			if (!mb.started)
				startQueue.Add(mb);
		}

		internal static void Disable(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (b.live && (object)mb != null)
				Call(mb, mb.msgs.OnDisable, null, true);
			b.live = false;
		}

		// The object's subtree has just become active: Awake what never woke (a scene being built wakes later), OnEnable the enabled.
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !go.activeInHierarchy)
					continue;
				if (!c.awoken)
				{
					if (!building)
						Awaken(c);
				}
				else if (c is Behaviour && ((Behaviour)c).on)
					Enable((Behaviour)c);
			}
			foreach (Transform child in go.tr.children.ToArray())
				if (child.go.activeInHierarchy)
					Activate(child.go);
		}

		// The object's subtree has just become inactive: OnDisable, and its coroutines stop.
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !(c is Behaviour))
					continue;
				Disable((Behaviour)c);
				if (c is MonoBehaviour)
					StopCoroutines((MonoBehaviour)c, co => true);
			}
			foreach (Transform child in go.tr.children.ToArray())
				if (child.go.self)
					Deactivate(child.go);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o)
				return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				// A prefab is left alone without a message here, while Unity logs an error when
				// asked to destroy an asset.
				if (go.prefab)
					return;
				if (go.activeInHierarchy)
					Deactivate(go);
				Kill(go);
				if ((object)go.tr.par != null)
					go.tr.par.children.Remove(go.tr);
			}
			else if (c != null)
			{
				// Destroying a Transform is ignored without a message here, while Unity logs an
				// error for it.
				if (c is Transform || c.go.prefab)
					return;
				if (c is Behaviour)
					Disable((Behaviour)c);
				Kill(c);
				c.go.components.Remove(c);
			}
			else
				o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components.ToArray())
				Kill(c);
			foreach (Transform child in go.tr.children.ToArray())
				Kill(child.go);
		}

		static void Kill(Component c)
		{
			if (c.destroyed)
				return;
			c.destroyed = true;
			if (c is MonoBehaviour)
				StopCoroutines((MonoBehaviour)c, co => true);
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				MonoBehaviour[] queue = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour mb in queue)
					if (!mb.started && !mb.destroyed && mb.on && mb.go.activeInHierarchy)
					{
						mb.started = true;
						Call(mb, mb.msgs.Start, null, true);
					}
			}
		}

		// Only to scripts enabled and active as the pass begins: one enabled during it waits for the next frame.
		static void Broadcast(Func<Messages, MethodInfo> message)
		{
			foreach (MonoBehaviour mb in scripts.FindAll(s => s.on && !s.destroyed && s.go.activeInHierarchy))
			{
				MethodInfo m = message(mb.msgs);
				if (m != null && mb.started && mb.on && !mb.destroyed && mb.go.activeInHierarchy)
					Call(mb, m, null, true);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.cancelled || i.due > Time.now + 1e-6)
					continue;
				if (i.owner.destroyed)
				{
					i.cancelled = true;
					continue;
				}
				if (i.rate < 0f)
					i.cancelled = true;
				else
					i.due += i.rate;
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else
					Call(i.owner, m, null, true);
			}
		}

		internal static Messages MessagesOf(Type t)
		{
			Messages m;
			if (!messageCache.TryGetValue(t, out m))
				messageCache[t] = m = new Messages(t);
			return m;
		}

		// Most derived class first, private methods included; prefers the overload taking `args` parameters.
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsAbstract && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
						&& (found == null || m.GetParameters().Length == args))
						found = m;
			return methodCache[key] = found;
		}

		// Runs a script's method; an exception is logged and the frame goes on; an IEnumerator is started.
		internal static object Call(MonoBehaviour mb, MethodInfo m, object arg, bool startCoroutine)
		{
			if (m == null)
				return null;
			object result;
			try
			{
				ParameterInfo[] p = m.GetParameters();
				if (p.Length == 1 && arg == null && p[0].ParameterType.IsValueType)
					arg = Activator.CreateInstance(p[0].ParameterType);
				result = m.Invoke(mb, p.Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
				return null;
			}
			catch (ArgumentException e)
			{
				LogException(e);
				return null;
			}
			if (startCoroutine && result is IEnumerator)
				return StartCoroutine(mb, (IEnumerator)result, null);
			return result;
		}

		static void Guard(Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		// One line like Unity's console: type, message and the first frame of the game code.
		internal static void LogException(Exception e)
		{
			string at = "";
			foreach (StackFrame f in new StackTrace(e, true).GetFrames())
			{
				MethodBase m = f.GetMethod();
				Type t = m != null ? m.DeclaringType : null;
				string asm = t != null ? t.Assembly.GetName().Name : "System";
				if (asm == "UnityEngine" || asm.StartsWith("System") || asm == "mscorlib")
					continue;
				at = " (at " + t.FullName + "." + m.Name + (f.GetFileName() != null ? " in " + System.IO.Path.GetFileName(f.GetFileName()) + ":" + f.GetFileLineNumber() : "") + ")";
				break;
			}
			Debug.LogError(e.GetType().Name + ": " + e.Message + at);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null)
				return null;
			if (!mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in coroutines)
				if ((object)co.owner == mb && which(co))
					co.done = true;
		}

		// Runs the coroutine to its next yield; nested IEnumerators run inside it, a finished one resumes its caller.
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more, failed = false;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					more = false;
					failed = true;
				}
				if (co.done)
					return;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count > 0 && !failed)
						continue;
					co.done = true;
					Coroutine waiter = co.waiter;
					co.waiter = null;
					if (waiter != null && !waiter.done)
						Step(waiter);
					return;
				}
				object y = top.Current;
				co.frame = Time.frameCount;
				co.tick = tick;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				Coroutine child = y as Coroutine;
				if (child != null)
				{
					if (child.done)
						continue;
					co.kind = Child;
					child.waiter = co;
					return;
				}
				WaitForSeconds wait = y as WaitForSeconds;
				co.kind = wait != null ? Seconds : y is WaitForFixedUpdate ? Fixed : y is WaitForEndOfFrame ? EndOfFrame : Next;
				if (wait != null)
					co.until = Time.now + wait.seconds;
				return;
			}
		}

		// Next also resumes WaitForSeconds that are due; a coroutine yielded this frame waits for the next.
		static void Resume(int kind)
		{
			tick++;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				bool due = kind == Next
					? (co.kind == Next || (co.kind == Seconds && co.until <= Time.now + 1e-6)) && co.frame < Time.frameCount
					: co.kind == kind && co.tick < tick;
				if (due)
					Step(co);
			}
		}
	}
}
