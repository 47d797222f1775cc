// A plain stand-in for Unity's Application, NetworkReachability, AsyncOperation, Time, SystemInfo, Debug,
// PlayerPrefs (kept in a text file), Resources (read from the Resources folder beside the running assembly) and
// TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor => false;
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get; internal set; }
		public static NetworkReachability internetReachability =>
			System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static void LoadLevel(int index) => World.pendingLevel = index;
		public static AsyncOperation LoadLevelAsync(int index)
		{
			World.pendingLevel = index;
			return new AsyncOperation();
		}

		public static void OpenURL(string url)
		{
			Engine.Log.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.Log.WriteLine("Application.Quit");
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation { }

	public static class Time
	{
		internal const float step = 1f / 60f;
		public static float deltaTime { get; internal set; } = step;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => "0123456789abcdef0123456789abcdef";
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static string path;
		static bool changed;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		// Like a player, the keys are written on Save, on quit and when the program ends.
		static PlayerPrefs()
		{
			Open(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
		}

		// Reads the file: one key a line, "i", "f" or "s", a tab, the key, a tab, the value (escaped).
		internal static void Open(string file)
		{
			path = file;
			changed = false;
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		public static void Save()
		{
			if (path == null || !changed) return;
			changed = false;
			var sb = new StringBuilder();
			foreach (var kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		static void Set(string key, object value) { values[key] = value; changed = true; }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() { values.Clear(); changed = true; }
	}

	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
		internal static void Clear() => loaded.Clear();

		// Text files (.txt or no extension) load as TextAsset; any texture name gives a blank placeholder.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (loaded.TryGetValue((path, systemTypeInstance), out Object found)) return found;
			string name = Path.GetFileName(path), file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object asset = null;
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
			{
				string text = File.Exists(file + ".txt") ? File.ReadAllText(file + ".txt") : File.Exists(file) ? File.ReadAllText(file) : null;
				if (text != null) asset = new TextAsset(text) { name = name };
			}
			else if (systemTypeInstance.IsAssignableFrom(typeof(Texture)))
				asset = new Texture { name = name };
			if (asset != null) loaded[(path, systemTypeInstance)] = asset;
			return asset;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}
}
