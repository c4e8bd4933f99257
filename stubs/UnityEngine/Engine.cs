// Stand-in of the Unity engine's player loop, as Unity runs scripts: Awake and OnEnable when an object
// turns on, Start before the first Update, coroutines, invokes, Destroy at the end of the frame and
// levels loaded by build index from the builders that the host hands in. Not a Unity API: the host
// (player/) and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<Action> scenes = new List<Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		internal static readonly List<Object> destroy_queue = new List<Object>();
		internal static AsyncOperation async_load;
		internal static bool loading;
		internal static double clock;
		internal static int pending_level = -1, frame_count;

		internal sealed class Invoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double next;
			internal float rate;
			internal bool cancelled;
		}

		// Destroys every object, then clears the prefs, the clock and the time scale.
		public static void Reset()
		{
			foreach (var root in objects.FindAll(o => o.transform.parent == null))
				DestroyNow(root);
			scenes.Clear();
			scripts.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroy_queue.Clear();
			PlayerPrefs.prefs.Clear();
			Time.timeScale = 1f;
			clock = 0;
			async_load = null;
			pending_level = -1;
			Application.loadedLevel = 0;
		}

		// Destroys all that DontDestroyOnLoad did not keep, then builds the scene and wakes its scripts.
		public static void Load(int level)
		{
			pending_level = -1;
			foreach (var root in objects.FindAll(o => o.transform.parent == null && !o.kept))
				DestroyNow(root);
			Application.loadedLevel = level;
			loading = true;
			scenes[level]();
			loading = false;
			foreach (var script in scripts.ToArray())
				if (!script.awoken && !script.destroyed && script.gameObject.activeInHierarchy)
					Enable(script);
		}

		// One frame of the host's loop, of the given length in unscaled seconds.
		public static void Frame(float seconds)
		{
			frame_count++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			var running = scripts.FindAll(s => s.awoken && s.enabled && !s.destroyed && s.gameObject.activeInHierarchy);
			foreach (var script in running)
				if (!script.started && script.enabled && Live(script))
				{
					script.started = true;
					if (Send(script, "Start") is IEnumerator routine)
						script.StartCoroutine(routine);
				}
			foreach (var script in running)
				if (script.started && script.enabled && Live(script))
					Send(script, "Update");
			foreach (var invoke in invokes.ToArray())
				while (!invoke.cancelled && !invoke.owner.destroyed && clock >= invoke.next)
				{
					invoke.next += invoke.rate;
					Send(invoke.owner, invoke.method);
				}
			foreach (var coroutine in coroutines.ToArray())
			{
				if (!Live(coroutine.owner))
					coroutines.Remove(coroutine);
				else if (coroutine.frame != frame_count && (coroutine.operation != null ? coroutine.operation.isDone : clock >= coroutine.resume_at))
					Step(coroutine);
			}
			if (async_load != null)
				async_load.progress = Math.Min(1f, async_load.progress + 0.25f);
			if (async_load != null && async_load.progress >= 1f)
			{
				async_load.isDone = true;
				pending_level = async_load.level;
				async_load = null;
			}
			foreach (var target in destroy_queue.ToArray())
				if (target is GameObject game_object)
					DestroyNow(game_object);
				else if (target is Component component && !component.destroyed)
				{
					if (component is MonoBehaviour script && script.gameObject.activeInHierarchy)
						Disable(script);
					component.destroyed = true;
				}
			destroy_queue.Clear();
			if (pending_level >= 0)
				Load(pending_level);
		}

		static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.gameObject.activeInHierarchy;
		}

		internal static void Added(MonoBehaviour script)
		{
			scripts.Add(script);
			if (!loading && script.gameObject.activeInHierarchy)
				Enable(script);
		}

		internal static void Enable(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			if (script.enabled && Live(script))
				Send(script, "OnEnable");
		}

		// Hiding an object stops its coroutines, as in Unity.
		internal static void Disable(MonoBehaviour script)
		{
			coroutines.RemoveAll(c => c.owner == script);
			if (script.awoken && script.enabled)
				Send(script, "OnDisable");
		}

		static void DestroyNow(GameObject target, bool switch_off = true)
		{
			if (target.destroyed)
				return;
			if (switch_off && target.activeInHierarchy)
				target.Switch(false);
			foreach (var child in target.transform.children.ToArray())
				DestroyNow(child.gameObject, false);
			target.transform.parent = null;
			foreach (var component in target.components)
				component.destroyed = true;
			target.destroyed = true;
			objects.Remove(target);
			scripts.RemoveAll(s => s.gameObject == target);
		}

		internal static void Step(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			try
			{
				if (!coroutine.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return;
			}
			object current = coroutine.routine.Current;
			coroutine.frame = frame_count;
			coroutine.operation = current as AsyncOperation;
			coroutine.resume_at = clock + (current is WaitForSeconds wait ? wait.seconds : 0f);
			coroutines.Add(coroutine);
		}

		// Calls a script's message, public or not, as the engine does; an exception is printed, as in
		// Unity's console, and the frame goes on.
		internal static object Send(MonoBehaviour script, string message)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				return method?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}
	}
}
