// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.txt under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string filePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// Lines are "i|s <tab> key <tab> value", with \ tab and newline escaped.
		static Dictionary<string, object> prefs()
		{
			string path = filePath;
			if (values != null && loadedFrom == path)
				return values;
			values = new Dictionary<string, object>();
			loadedFrom = path;
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3)
						continue;
					string key = unescape(parts[1]), value = unescape(parts[2]);
					if (parts[0] == "i") values[key] = int.Parse(value);
					else values[key] = value;
				}
			}
			return values;
		}

		static string escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		static void set(string key, object value)
		{
			prefs()[key] = value;
			// Writes the file on every set; Unity keeps changes in memory until Save is called or
			// the application quits.
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) { return prefs().TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs().TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value ?? ""); }

		public static void DeleteAll()
		{
			prefs().Clear();
			Save();
		}

		public static void Save()
		{
			Dictionary<string, object> all = prefs();
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in all)
			{
				string type = kv.Value is int ? "i" : "s";
				string value = kv.Value.ToString();
				sb.Append(type).Append('\t').Append(escape(kv.Key)).Append('\t').Append(escape(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			File.WriteAllText(loadedFrom, sb.ToString());
		}
	}
}
