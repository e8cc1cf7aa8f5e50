// Stand-in for Unity's PlayerPrefs (Unity cannot run here): int and string values in memory;
// Save() writes them to a file in Application.persistentDataPath, which a new run reads back at
// its first access.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		record Store(Dictionary<string, int> Ints, Dictionary<string, string> Strings);

		static Store store;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Store Values
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath))
						: new Store(new Dictionary<string, int>(), new Dictionary<string, string>());
				return store;
			}
		}

		/// <summary>Drops the values in memory, so the next access reads the saved file, as a new run would.</summary>
		internal static void Forget() => store = null;

		public static int GetInt(string key, int defaultValue = 0) => Values.Ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.Strings.TryGetValue(key, out string v) ? v : defaultValue;
		public static bool HasKey(string key) => Values.Ints.ContainsKey(key) || Values.Strings.ContainsKey(key);

		public static void SetInt(string key, int value)
		{
			Values.Strings.Remove(key);
			Values.Ints[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values.Ints.Remove(key);
			Values.Strings[key] = value;
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}
}
