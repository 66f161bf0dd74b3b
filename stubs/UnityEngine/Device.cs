// Stand-in for the Unity engine's device side: screen, input, time, stored prefs, the application, URL escaping, audio and the Java bridge.
// What the phone would show is printed as one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 720;
		public static int height { get; private set; } = 1280;

		/// <summary>
		/// Takes effect at once and ignores fullscreen; Unity applies a resolution switch only when
		/// the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow, Escape }

	// Holds what the host sets for the next frames.
	public static class Input
	{
		internal static Vector2 touchPosition;
		internal static int touchFrames;
		internal static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();
		private static HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		// Only on the first frame the key is held.
		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !heldBefore.Contains(key);
		}

		/// <summary>
		/// Gives only -1, 0 or 1 from the arrow keys, unsmoothed; any other axis name gives 0 here,
		/// where Unity throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			return axisName == "Vertical" ? (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0) : 0;
		}

		internal static void NextFrame()
		{
			heldBefore = held;
			held = new HashSet<KeyCode>(keyFrames.Where(k => k.Value > 0).Select(k => k.Key));
			foreach (var key in held)
			{
				keyFrames[key]--;
			}
			var phase = touches.Length > 0 ? TouchPhase.Stationary : TouchPhase.Began;
			touches = touchFrames-- > 0 ? new[] { new Touch { position = touchPosition, phase = phase } } : new Touch[0];
		}
	}

	// Frames of 1/60 s.
	public static class Time
	{
		/// <summary>
		/// Fixed at 1/60 s, with deltaTime equal to it; Unity's default fixed step is 0.02 s and
		/// its deltaTime varies with frame length.
		/// </summary>
		public static float fixedDeltaTime { get { return 1f / 60; } }
		public static float deltaTime { get { return fixedDeltaTime; } }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Debug.Log: " + message);
		}
	}

	// Kept for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android, WP8Player }

	public static class Application
	{
		public static int targetFrameRate;

		public static bool isEditor { get; internal set; }
		/// <summary>
		/// Always Android, even with isEditor set.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.HasQuit = true;
		}
	}

	public class WWW
	{
		// Form encoding: a space becomes +.
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// No JVM here: each call is printed.
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		protected void Print(string methodName, object[] args)
		{
			Console.WriteLine("AndroidJava: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose()
		{
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Print(methodName, args);
		}

		// An object standing for the static field.
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
