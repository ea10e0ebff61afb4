// Stand-in for the Unity engine: PlayerPrefs, kept in a plain text file, one name=value a line:
// playerprefs.txt in the working folder, or the file that the PLAYERPREFS variable names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		// Read at first use.
		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt (string key) {
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static float GetFloat (string key) {
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static string GetString (string key) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : "";
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value.ToString();
		}

		public static void SetFloat (string key, float value) {
			Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetString (string key, string value) {
			Prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines(FilePath, Prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
