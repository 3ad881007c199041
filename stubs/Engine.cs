// Stand-in for the Unity engine's loop and its static services (Input, Debug, Application):
// Awake, Start, Update and due invokes are called as Unity calls them; frames are stepped by the
// host. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { LeftAlt, Escape }

	/// <summary>The loop of the loaded scene. The host makes the objects, then calls Begin and Step.</summary>
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public double repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static double time;

		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>Awake on every behaviour, then Start on every behaviour, in the order added.</summary>
		public static void Begin()
		{
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				Call(b, "Start");
			}
		}

		/// <summary>One frame: Update on every behaviour, then every invoke due by the frame's time,
		/// earliest first (a stable sort keeps the order they were made in for equal times).</summary>
		public static void Step(double seconds)
		{
			time += seconds;
			down = new HashSet<KeyCode>(pressed);
			pressed.Clear();
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				Call(b, "Update");
			}
			down.Clear();
			while (true)
			{
				Pending next = invokes.Where(i => i.due <= time + 1e-9).OrderBy(i => i.due).FirstOrDefault();
				if (next == null)
				{
					break;
				}
				if (next.repeat > 0)
				{
					next.due += next.repeat;
				}
				else
				{
					invokes.Remove(next);
				}
				Call(next.target, next.method);
			}
		}

		/// <summary>The key reads true from Input.GetKeyDown in the next frame only.</summary>
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}

		/// <summary>Drops the scene's objects, behaviours, pending invokes and keys.</summary>
		public static void Unload()
		{
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			pressed.Clear();
			time = 0;
			Application.isQuitting = false;
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new Pending { target = target, method = method, due = time + delay, repeat = repeat });
		}

		static void Call(MonoBehaviour target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			m?.Invoke(target, null);
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.down.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>Set once Quit is called; the host ends its loop then.</summary>
		public static bool isQuitting { get; internal set; }

		public static void Quit()
		{
			isQuitting = true;
		}
	}
}
