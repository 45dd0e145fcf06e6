// Stand-in for the engine's PlayerPrefs: typed keys kept in a text file (playerprefs.txt) under Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		private const string FileName = "playerprefs.txt";
		private static Dictionary<string, object> values;
		private static string loadedFrom;

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void Save() { Write(); }

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		/// <summary>Forgets the cache; the next use reads the file again (Engine.Reset).</summary>
		internal static void Clear()
		{
			values = null;
			loadedFrom = null;
		}

		/// <summary>
		/// In this stub the prefs are kept in a plain text file under
		/// Application.persistentDataPath. Unity instead keeps them in platform storage, such as
		/// the registry on Windows or a plist on macOS.
		/// </summary>
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		private static Dictionary<string, object> Values {
			get {
				string path = FilePath;
				if (values == null || loadedFrom != path) Read(path);
				return values;
			}
		}

		/// <summary>
		/// Every set rewrites the whole file straight away in this stub. Unity keeps changes in
		/// memory until Save is called or the application quits.
		/// </summary>
		private static void Set(string key, object value)
		{
			Values[key] = value;
			Write();
		}

		// One key a line: type letter (i or f), tab, escaped key, tab, value.
		private static void Read(string path)
		{
			values = new Dictionary<string, object>();
			loadedFrom = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]);
				if (parts[0] == "i") {
					int i;
					if (int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) values[key] = i;
				} else if (parts[0] == "f") {
					float f;
					if (float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out f)) values[key] = f;
				}
			}
		}

		private static void Write()
		{
			string path = FilePath;
			Dictionary<string, object> all = Values;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in all) {
				string type = pair.Value is int ? "i" : "f";
				string value = pair.Value is int ? ((int)pair.Value).ToString(CultureInfo.InvariantCulture) : ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(value).Append('\n');
			}
			File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
		}

		private static string Escape(string key) { return key.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		private static string Unescape(string key)
		{
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < key.Length; i++) {
				char c = key[i];
				if (c == '\\' && i + 1 < key.Length) {
					char n = key[++i];
					s.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else {
					s.Append(c);
				}
			}
			return s.ToString();
		}
	}
}
