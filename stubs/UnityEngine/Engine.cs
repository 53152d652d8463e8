// Stand-in for the Unity engine's player loop: frames, script calls by name, Invoke, coroutines and scene loads.
// A frame is 0.02 s of game time; the host (or a test) builds the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer { public MonoBehaviour owner; public float due; public float repeat; public Action call; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }

		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static string pendingScene;

		// builds a scene by name; set by the host
		public static Action<string> sceneBuilder;
		public static string loadedScene { get; private set; }
		public static int sceneLoads { get; private set; }
		public static bool quit { get; internal set; }

		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			timers.Clear();
			routines.Clear();
			pendingScene = null;
			quit = false;
			Time.frameCount = 0;
			Time.time = 0;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.Where(o => !o.keep && o.transform.parent == null).ToArray())
			{
				Destroy(go);
			}
			loadedScene = name;
			sceneLoads++;
			sceneBuilder(name);
		}

		internal static void RequestScene(string name)
		{
			pendingScene = name;
		}

		public static void Frame()
		{
			// Awake and OnEnable, then Start, for each active script before its first frame
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.awoken && IsActive(b)) Enable(b);
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.started && IsActive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			// FixedUpdate runs exactly once per frame here. In Unity, the number of fixed steps in
			// a frame varies with the frame's length.
			foreach (MonoBehaviour b in Active()) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Active()) Call(b, "Update");
			foreach (Timer t in timers.ToArray())
			{
				if (t.due > Time.time + FrameTime / 2 || !timers.Contains(t)) continue;
				if (t.owner != null && !IsActive(t.owner)) { timers.Remove(t); continue; }
				if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
				Safely(t.call);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.resumeAt <= Time.time + FrameTime / 2) Step(r);
			}
			Input.EndFrame();
			Time.frameCount++;
			Time.time = Time.frameCount * FrameTime;
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - FrameTime / 2 && !quit; t += FrameTime)
			{
				Frame();
			}
		}

		static bool IsActive(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static IEnumerable<MonoBehaviour> Active()
		{
			return behaviours.Where(b => b.started && IsActive(b)).ToArray();
		}

		internal static void Enable(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			Call(b, "OnEnable");
		}

		internal static void Destroy(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == go);
			timers.RemoveAll(t => t.owner != null && t.owner.gameObject == go);
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
		}

		// runs a task after the given delay, at a frame's timer step; the stand-in services answer through it
		public static void Post(float delay, Action call)
		{
			Schedule(null, delay, -1, call);
		}

		internal static void Schedule(MonoBehaviour owner, float delay, float repeat, Action call)
		{
			timers.Add(new Timer { owner = owner, due = Time.time + delay, repeat = repeat, call = call });
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			timers.RemoveAll(t => t.owner == owner);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			// Disabling a script ends its coroutines here. In Unity, only deactivating or
			// destroying the object does that.
			if (!IsActive(r.owner))
			{
				routines.Remove(r);
				return;
			}
			bool more = false;
			Safely(() => more = r.body.MoveNext());
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait != null ? wait.seconds : FrameTime);
		}

		// calls a script's method by name, private ones too, as Unity does
		internal static void Call(MonoBehaviour b, string methodName)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = b.GetType(); t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			if (method == null) return;
			// A message method that returns IEnumerator, such as a coroutine Start, is invoked but
			// its enumerator is dropped, so its body never runs. Unity runs such a Start as a
			// coroutine.
			Safely(() => method.Invoke(b, null));
		}

		// an exception in a script is logged and the frame goes on, as in Unity
		static void Safely(Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Console.Error.WriteLine(cause.GetType().Name + ": " + cause.Message);
			}
		}
	}
}
