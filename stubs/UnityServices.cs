// Stand-in for the Unity engine's static services: time, input, saved prefs, the application and
// its scenes, the screen, logging, analytics, and the editor-only drawing calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float frame = 1 / 60f;
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad, realtimeSinceStartup;
		internal static void Reset() { timeScale = 1; deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0; }
		/// <summary>
		/// Every frame lasts exactly 1/60 s scaled by timeScale, where Unity measures the real
		/// frame length; realtimeSinceStartup also steps a fixed 1/60 per frame.
		/// </summary>
		internal static void NextFrame()
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += frame;
		}
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> downNext = new HashSet<KeyCode>(), upNext = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touchNext = new List<Touch>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration { get; set; }
		public static void Press(KeyCode k) { downNext.Add(k); pressed.Add(k); }
		public static void Hold(KeyCode k) { downNext.Add(k); }
		public static void Release(KeyCode k) { upNext.Add(k); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void AddTouch(Vector2 position, TouchPhase phase) { touchNext.Add(new Touch { position = position, phase = phase }); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
		internal static void NextFrame()
		{
			up = upNext;
			upNext = new HashSet<KeyCode>(pressed);
			pressed.Clear();
			down = downNext;
			downNext = new HashSet<KeyCode>();
			held.ExceptWith(up);
			held.UnionWith(down);
			touches = touchNext.ToArray();
			touchNext.Clear();
		}
		internal static void Reset()
		{
			foreach (var set in new[] { held, down, up, downNext, upNext, pressed }) set.Clear();
			axes.Clear();
			touchNext.Clear();
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}
	}

	/// <summary>Held in memory; when file is set, Load reads it and Save writes it, one pref a line.</summary>
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static string file;
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static IEnumerable<string> Lines() { return prefs.Select(p => p.Key + " = " + p.Value); }
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "int " : "string ") + p.Key + " = " + p.Value));
		}
		public static void Load()
		{
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int space = line.IndexOf(' '), eq = line.IndexOf(" = ");
				if (space < 0 || eq < space) continue;
				string key = line.Substring(space + 1, eq - space - 1), value = line.Substring(eq + 3);
				if (line.StartsWith("int ")) prefs[key] = int.Parse(value); else prefs[key] = value;
			}
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get { return Engine.SceneName(loadedLevel); } }
		/// <summary>A build index with no scene loads nothing and logs an error, as the engine does.</summary>
		public static void LoadLevel(int index)
		{
			if (Engine.SceneName(index) == "") Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build.");
			else Engine.pending = index;
		}
		public static void LoadLevel(string name) { Engine.pending = Engine.SceneIndex(name); }
		/// <summary>
		/// Does nothing, where Unity opens the address in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log", message + ""); }
		/// <summary>
		/// Printed exactly as Log is, where Unity records it as an error.
		/// </summary>
		public static void LogError(object message) { Engine.Print("log", message + ""); }
	}

	public class HideInInspector : Attribute { }

	/// <summary>Drawing calls: the console has no screen, so they draw nothing.</summary>
	public static class GUI { public static void DrawTexture(Rect position, Texture image) { } }
	public static class GUIUtility { public static void RotateAroundPivot(float angle, Vector2 pivot) { } }
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>
		/// The event is only printed, where Unity sends it to its analytics service and returns a
		/// result.
		/// </summary>
		public static void CustomEvent(string name, IDictionary<string, object> data)
		{
			Engine.Print("analytics", name + " " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
