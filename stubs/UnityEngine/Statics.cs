// Unity エンジンの代用品 (stand-in): Time/Screen/Random/Input/PlayerPrefs/Application/Resources/Debug。
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Each frame counts as a fixed 1/30 second here, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		/// <summary>実時間ではなく、進めたフレーム数から数える (1フレーム 1/30 秒)</summary>
		public static float realtimeSinceStartup { get { return Host.frameCount / 30f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 320 by 480 pixels in this stub, while Unity reports the real
		/// window size.
		/// </summary>
		public static int width { get { return 320; } }
		public static int height { get { return 480; } }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(0);
		static int currentSeed;
		public static int seed { get { return currentSeed; } set { currentSeed = value; rng = new System.Random(value); } }
		/// <summary>max は含まない</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>max も含む</summary>
		public static float Range(float min, float max) { return min + (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min); }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, D = 100 }

	public static class Input
	{
		internal static bool mouseUp;
		internal static KeyCode keyDown = KeyCode.None;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
		/// <summary>
		/// Key-up is true here under the same condition as key-down, unlike Unity, which reports it
		/// only on the frame the key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyDown == key; }
	}

	/// <summary>保存値。ホストが決めたテキストファイルに、変更のたびに書き出す</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		internal static void Open(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
			}
		}
		static void Save()
		{
			if (path == null) return;
			List<string> lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", "\\n"));
			File.WriteAllLines(path, lines);
		}
		public static int GetInt(string key) { int v; string s; return values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : 0; }
		public static string GetString(string key) { string s; return values.TryGetValue(key, out s) ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); Save(); }
		public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void Quit() { Host.quitRequested = true; }
		public static float GetStreamProgressForLevel(string levelName) { return 1f; }
	}

	/// <summary>Assets/Resources/ から読み込む。種類は拡張子で決まり、ファイルがなければ null</summary>
	public static class Resources
	{
		public static string root;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			o = null;
			string dir = Path.Combine(root ?? "", Path.GetDirectoryName(path) ?? "");
			string file = Path.GetFileName(path);
			if (Directory.Exists(dir)) {
				foreach (string f in Directory.GetFiles(dir, file + ".*")) {
					if (Path.GetFileNameWithoutExtension(f) != file) continue;
					switch (Path.GetExtension(f).ToLowerInvariant()) {
					case ".png": case ".jpg": o = new Texture2D(file); break;
					case ".ttf": case ".otf": o = new Font(file); break;
					}
					if (o != null) break;
				}
			}
			cache[path] = o;
			return o;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		// Player はリリースビルドとして動く
		public static bool isDebugBuild { get { return false; } }
	}
}
