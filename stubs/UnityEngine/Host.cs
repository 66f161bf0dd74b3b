// Stand-in for the host side of the Unity engine: scenes built by name, the frame with its messages,
// the 2D physics step, prefabs kept out of the scene and the input of the next frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
		private static bool loading;

		public static bool HasQuit { get; internal set; }

		// The scene's objects, children included.
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		// A fresh device: no stored prefs, no sign-in, no input, the default screen.
		public static void Reset(bool editor = false)
		{
			PlayerPrefs.ints.Clear();
			Social.Active = null;
			Application.isEditor = editor;
			Screen.SetResolution(720, 1280, true);
			Input.touchFrames = 0;
			Input.keyFrames.Clear();
			HasQuit = false;
			pendingLevel = null;
		}

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		// Keeps the object and its children out of the scene: never updated, woken or found, only cloned.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children)
			{
				Prefab(child.gameObject);
			}
			return go;
		}

		// The old scene's objects go, the builder makes the new ones, then they wake.
		public static void Load(string scene)
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			overlaps.Clear();
			loading = true;
			scenes[scene]();
			loading = false;
			objects.ToList().ForEach(Wake);
		}

		// A touch held at a screen point, beginning on the next frame.
		public static void Touch(Vector2 position, int frames)
		{
			Input.touches = new Touch[0];
			Input.touchPosition = position;
			Input.touchFrames = frames;
		}

		public static void Key(KeyCode key, int frames)
		{
			Input.keyFrames[key] = frames;
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Time.time += Time.deltaTime;
				Input.NextFrame();
				foreach (var behaviour in Live().Where(b => !b.started))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
				foreach (var behaviour in Live())
				{
					Send(behaviour, "Update");
				}
				foreach (var behaviour in Live())
				{
					Send(behaviour, "FixedUpdate");
				}
				Physics();
				if (pendingLevel != null)
				{
					var scene = pendingLevel;
					pendingLevel = null;
					Load(scene);
				}
			}
		}

		// Awake on the behaviours of an active scene object and its children, once each.
		internal static void Wake(GameObject go)
		{
			if (loading || !objects.Contains(go) || !go.activeInHierarchy)
			{
				return;
			}
			foreach (var behaviour in go.components.OfType<MonoBehaviour>().Where(b => !b.woken).ToList())
			{
				behaviour.woken = true;
				Send(behaviour, "Awake");
			}
			go.transform.children.Select(c => c.gameObject).ToList().ForEach(Wake);
		}

		// Checked again as each one's turn comes.
		private static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
				.Where(b => b.enabled && !b.Destroyed && b.gameObject.activeInHierarchy);
		}

		private static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
			{
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Bodies move by their velocity; pairs that begin to overlap, one a trigger, are told on both sides.
		private static void Physics()
		{
			var active = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (var body in active.SelectMany(o => o.components.OfType<Rigidbody2D>()))
			{
				body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
			}
			var colliders = active.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Bounds a = colliders[i].bounds, b = colliders[j].bounds;
					if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y)
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			var entered = now.Where(p => !overlaps.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList();
			overlaps = now;
			foreach (var (a, b) in entered)
			{
				a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", b));
				b.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(m => Send(m, "OnTriggerEnter2D", a));
			}
		}
	}
}
