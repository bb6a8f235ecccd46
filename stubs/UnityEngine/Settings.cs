// Stand-in for Unity 4's Time, Application, PlayerPrefs, QualitySettings, Screen, RenderSettings and
// Debug, and for the project settings that Unity reads (scene order and user layers from ProjectSettings/).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	internal static class ProjectSettings
	{
		static List<string> s_Scenes;
		static Dictionary<string, int> s_Layers;

		static string Folder ()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "ProjectSettings")))
						return Path.Combine(d.FullName, "ProjectSettings");
			throw new DirectoryNotFoundException("ProjectSettings not found");
		}

		static IEnumerable<string> Lines (string file)
		{
			foreach (string line in File.ReadAllLines(Path.Combine(Folder(), file)))
				if (line.Trim().Length > 0 && !line.StartsWith("#"))
					yield return line.Trim();
		}

		/// <summary>The scenes in build order.</summary>
		internal static List<string> scenes { get { return s_Scenes ?? (s_Scenes = new List<string>(Lines("Scenes.txt"))); } }

		/// <summary>Unity's built-in layers, then the user layers of the project.</summary>
		internal static int Layer (string name)
		{
			if (s_Layers == null)
			{
				s_Layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };
				foreach (string line in Lines("Layers.txt"))
				{
					int space = line.IndexOf(' ');
					s_Layers[line.Substring(space + 1).Trim()] = int.Parse(line.Substring(0, space));
				}
			}
			int layer;
			return s_Layers.TryGetValue(name, out layer) ? layer : -1;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds (float seconds) { m_Seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal object m_Level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate = -1;

		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel (int index) { Runtime.pendingLevel = index; }
		public static void LoadLevel (string name) { Runtime.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync (int index) { return LoadAsync(index); }
		static AsyncOperation LoadAsync (object level)
		{
			Runtime.pendingAsync = new AsyncOperation { m_Level = level };
			return Runtime.pendingAsync;
		}
		public static void Quit () { Runtime.Quit(); }
	}

	/// <summary>Kept in a file, written at each change, so that a later run sees what an earlier one saved.</summary>
	public static class PlayerPrefs
	{
		internal static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "PlayerPrefs.txt");
		static Dictionary<string, object> s_Values;

		static Dictionary<string, object> values
		{
			get
			{
				if (s_Values == null)
					Open(file);
				return s_Values;
			}
		}

		internal static void Open (string path)
		{
			file = path;
			s_Values = new Dictionary<string, object>();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Uri.UnescapeDataString(parts[1]), text = Uri.UnescapeDataString(parts[2]);
				s_Values[key] = parts[0] == "i" ? int.Parse(text, CultureInfo.InvariantCulture)
					: parts[0] == "f" ? (object)float.Parse(text, CultureInfo.InvariantCulture) : text;
			}
		}

		static void Write ()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, lines);
		}

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
		/// <summary>
		/// Each Set, and each delete, rewrites the whole file at once, unlike Unity, which writes
		/// to disk on PlayerPrefs.Save or when the application quits.
		/// </summary>
		static void Set (string key, object value) { values[key] = value; Write(); }

		public static int GetInt (string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value); }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteKey (string key) { if (values.Remove(key)) Write(); }
		public static void DeleteAll () { values.Clear(); Write(); }
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int s_Level = names.Length - 1;

		public static int GetQualityLevel () { return s_Level; }
		/// <summary>
		/// applyExpensiveChanges is ignored here, while Unity uses it to decide whether costly
		/// changes such as anti-aliasing are applied.
		/// </summary>
		public static void SetQualityLevel (int index, bool applyExpensiveChanges = true) { s_Level = Mathf.Clamp(index, 0, names.Length - 1); }
		public static void IncreaseLevel (bool applyExpensiveChanges = false) { SetQualityLevel(s_Level + 1); }
		public static void DecreaseLevel (bool applyExpensiveChanges = false) { SetQualityLevel(s_Level - 1); }
	}

	public struct Resolution
	{
		public int width, height, refreshRate;
		public override string ToString () { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool lockCursor, showCursor = true;
		/// <summary>
		/// refreshRate is fixed at 60 here, where Unity reports the display's own rate.
		/// </summary>
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset ()
		{
			SetResolution(1280, 720, false);
			lockCursor = false;
			showCursor = true;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
	}

	public static class Debug
	{
		static void Write (string kind, object message)
		{
			string line = kind + (message == null ? "Null" : message.ToString());
			Host.log.Add(line);
			Console.WriteLine(line);
		}
		/// <summary>
		/// The context argument is ignored here. Each message goes to Host.log and the console,
		/// with Warning: or Error: put before it.
		/// </summary>
		public static void Log (object message, Object context = null) { Write("", message); }
		public static void LogWarning (object message, Object context = null) { Write("Warning: ", message); }
		public static void LogError (object message, Object context = null) { Write("Error: ", message); }
	}
}
