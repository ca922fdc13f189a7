// Stand-in for the Unity engine's PlayerPrefs: ints, read from a text file (one "key=value" a
// line) at first use and written back to it by Save. The host names the file.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		internal static void Open(string file)
		{
			path = file;
			values = null;
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int at = line.LastIndexOf('=');
						if (at > 0) values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
