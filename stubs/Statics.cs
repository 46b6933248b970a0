// Stand-in for Unity's static services: Time, Debug, Screen, SleepTimeout, Input (fed by the
// player's commands), PlayerPrefs (kept in the file that the setting PLAYERPREFS names),
// Application (scene loading and quitting), AsyncOperation and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float time { get { return Engine.time; } }
		public static float unscaledDeltaTime { get { return Engine.unscaledDeltaTime; } }

		public static float timeScale
		{
			get { return Engine.timeScale; }
			set { Engine.timeScale = value; }
		}
	}

	/// <summary>
	/// Writes to standard error, so the player's screen on standard output stays clean.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public enum ScreenOrientation { Portrait = 1 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1152;
		public static bool fullScreen;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public enum KeyCode { None = 0, P = 112, UpArrow = 273, DownArrow = 274, Mouse0 = 323 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>
	/// Keys and touches last one frame: the player loop sets them before the frame it runs.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];

		internal static void Hold(KeyCode key) { held.Add(key); }
		internal static void SetTouch(Touch touch) { touchList = new Touch[] { touch }; }

		internal static void EndFrame()
		{
			held.Clear();
			touchList = new Touch[0];
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>
		/// GetKeyDown gives the same answer as GetKey in this stub, since a held key lasts only one
		/// frame here. In Unity, GetKeyDown is true only in the frame the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key); }
		/// <summary>
		/// This stub reports only button 0, fed by KeyCode.Mouse0, and any other button gives
		/// false. Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && held.Contains(KeyCode.Mouse0); }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
	}

	/// <summary>
	/// Values live in memory and go to the file on Save (and on quit); the file is the setting
	/// PLAYERPREFS, else PlayerPrefs.prefs in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string path;

		internal static void Reload()
		{
			path = Environment.GetEnvironmentVariable("PLAYERPREFS");
			if (string.IsNullOrEmpty(path)) path = "PlayerPrefs.prefs";
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] part = line.Split('\t');
				if (part.Length != 3) continue;
				string key = Unescape(part[1]), v = Unescape(part[2]);
				if (part[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (part[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			if (values == null) Reload();
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		static void Set(string key, object value)
		{
			if (values == null) Reload();
			values[key] = value;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void Save()
		{
			if (values == null) Reload();
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string v = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
			}
			return sb.ToString();
		}
	}

	public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		/// <summary>
		/// The scene registered for that index replaces the current one at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoad(index); }
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		/// <summary>
		/// This is a fixed value. Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>
		/// Ends the player loop after the current command.
		/// </summary>
		public static void Quit() { Engine.quitRequested = true; }

		/// <summary>
		/// Here the link is only shown as text on the player's screen. Unity opens it in the
		/// system's browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Show("[url] " + url); }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
