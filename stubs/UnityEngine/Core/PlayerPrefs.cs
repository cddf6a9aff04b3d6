// Stand-in for Unity's PlayerPrefs (UnityEngine): int/float/string keys kept in a text file (env PLAYERPREFS_PATH).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// One line a key: type (i, f or s), tab, escaped key, tab, escaped value.
		static Dictionary<string, KeyValuePair<char, string>> prefs;

		/// <summary>
		/// When the variable is unset or empty, the path is relative, so the file lands in the
		/// process's working directory; Unity instead keeps prefs in a per-platform store such as
		/// the registry or a plist.
		/// </summary>
		internal static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
				return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path;
			}
		}

		static Dictionary<string, KeyValuePair<char, string>> Prefs
		{
			get
			{
				if (prefs == null)
					Load();
				return prefs;
			}
		}

		static void Load()
		{
			prefs = new Dictionary<string, KeyValuePair<char, string>>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				string[] f = line.Split('\t');
				if (f.Length == 3 && f[0].Length == 1)
					prefs[Unescape(f[1])] = new KeyValuePair<char, string>(f[0][0], Unescape(f[2]));
			}
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, KeyValuePair<char, string>> p in Prefs)
				sb.Append(p.Value.Key).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value.Value)).Append('\n');
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		static string Get(string key, char type)
		{
			KeyValuePair<char, string> v;
			return Prefs.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
		}

		static void Set(string key, char type, string value)
		{
			Prefs[key] = new KeyValuePair<char, string>(type, value);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v = Get(key, 'f');
			return v != null ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, 's', value ?? "");
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
		}
	}
}
