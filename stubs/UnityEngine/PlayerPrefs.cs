// Stand-in for Unity's PlayerPrefs: typed values kept in a file that the environment variable
// PLAYER_PREFS names (playerprefs.txt in the working folder when unset), read at first use and
// written at each change. A value read with another type than it was saved with gives the default.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {

		static Dictionary<string, string> values;
		static string path;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					path = System.Environment.GetEnvironmentVariable("PLAYER_PREFS");
					if (string.IsNullOrEmpty(path)) {
						path = "playerprefs.txt";
					}
					values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static string Get(string key, string type) {
			string value;
			return Values.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(type.Length) : null;
		}

		static void Set(string key, string type, string value) {
			Values[key] = type + value;
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string value = Get(key, "i:");
			return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			string value = Get(key, "f:");
			return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "") {
			return Get(key, "s:") ?? defaultValue;
		}

		public static void SetInt(string key, int value) {
			Set(key, "i:", value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value) {
			Set(key, "s:", value);
		}

		// The next use reads the file again, from the path that PLAYER_PREFS then names.
		internal static void Reset() {
			values = null;
		}
	}
}
