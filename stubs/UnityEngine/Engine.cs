// Stand-in for the Unity engine (UnityEngine): the frame loop, time, input and the application, with the
// members a host uses to build a scene, hold keys and run frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static bool quit;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Reset()
		{
			objects.Clear();
			log.Clear();
			touching.Clear();
			quit = false;
			Time.time = 0;
			Time.deltaTime = 0.02f;
			Input.keys.Clear();
			Input.lastKeys.Clear();
			Input.mouseX = 0;
			RenderSettings.fog = false;
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// One frame: Awake, Start, Update, then OnTriggerEnter where a character controller (the only moving
		/// body here) newly overlaps a trigger.
		/// </summary>
		public static void Frame()
		{
			foreach (MonoBehaviour b in Running(false))
			{
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake", null);
				}
			}
			foreach (MonoBehaviour b in Running(true))
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in Running(true))
				Send(b, "Update", null);

			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a is CharacterController || b is CharacterController) && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						Enter(a, b);
						Enter(b, a);
					}
				}
			}
			touching = now;

			objects.RemoveAll(g => !g);
			Time.time += Time.deltaTime;
			Input.lastKeys = new HashSet<KeyCode>(Input.keys);
		}

		static IEnumerable<MonoBehaviour> Running(bool _enabledOnly)
		{
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && g.activeInHierarchy && g && (b.enabled || !_enabledOnly))
						yield return b;
				}
			}
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in objects)
			{
				if (g.activeInHierarchy && g)
					found.AddRange(g.components.FindAll(c => c is Collider).ConvertAll(c => (Collider)c));
			}
			return found;
		}

		static void Enter(Collider _self, Collider _other)
		{
			foreach (MonoBehaviour b in _self.gameObject.components.FindAll(c => c is MonoBehaviour))
				Send(b, "OnTriggerEnter", _other);
		}

		/// <summary>
		/// Calls a message method, private or not, by name; one that takes no argument gets none.
		/// </summary>
		internal static void Send(MonoBehaviour _b, string _message, Collider _other)
		{
			MethodInfo m = _b.GetType().GetMethod(_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(_b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { _other }, null);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode
	{
		None, A, D, E, F, Q, S, W, Space, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow, JoystickButton7
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		public static float mouseX;

		public static bool GetKey(KeyCode _key)
		{
			return keys.Contains(_key);
		}

		public static bool GetKeyDown(KeyCode _key)
		{
			return keys.Contains(_key) && !lastKeys.Contains(_key);
		}

		public static float GetAxisRaw(string _axis)
		{
			return _axis == "Mouse X" ? mouseX : 0;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Destroys every object that DontDestroyOnLoad did not mark; the host builds the level's scene.
		/// </summary>
		public static void LoadLevel(string _name)
		{
			loadedLevelName = _name;
			foreach (GameObject g in Engine.objects)
			{
				if (g.transform.parent == null && !g.kept)
					Object.Destroy(g);
			}
		}

		public static void Quit()
		{
			Engine.log.Add("application: quit");
			Engine.quit = true;
		}
	}
}
