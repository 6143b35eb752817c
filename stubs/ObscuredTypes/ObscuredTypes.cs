// Small working replacement of the anti-cheat package's obscured types: values are kept plain in
// memory, and the prefs are written to one file on Save and read back at the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		readonly int value;

		ObscuredInt(int value) { this.value = value; }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.value; }
		public static ObscuredInt operator ++(ObscuredInt v) { return new ObscuredInt(v.value + 1); }
		public static ObscuredInt operator --(ObscuredInt v) { return new ObscuredInt(v.value - 1); }
		public override string ToString() { return value.ToString(); }
	}

	public static class ObscuredPrefs
	{
		static string filePath = "mycoach.prefs";
		static Dictionary<string, object> values;

		// The prefs file; setting it drops what is in memory, so the next read loads that file.
		public static string FilePath
		{
			get { return filePath; }
			set { filePath = value; values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) values = Load();
				return values;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		// One line a key: its type, the key and the value, separated by tabs.
		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : pair.Value.ToString();
				lines.Add(type + "\t" + pair.Key + "\t" + text.Replace("\\", "\\\\").Replace("\n", "\\n"));
			}
			File.WriteAllLines(filePath, lines);
		}

		static Dictionary<string, object> Load()
		{
			var loaded = new Dictionary<string, object>();
			if (!File.Exists(filePath)) return loaded;
			foreach (string line in File.ReadAllLines(filePath))
			{
				string[] parts = line.Split('\t', 3);
				string text = parts[2].Replace("\\n", "\n").Replace("\\\\", "\\");
				if (parts[0] == "i") loaded[parts[1]] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") loaded[parts[1]] = float.Parse(text, CultureInfo.InvariantCulture);
				else loaded[parts[1]] = text;
			}
			return loaded;
		}
	}
}
