// Stand-in for Unity's PlayerPrefs: kept in FOOTBALL_SAVE_DIR/PlayerPrefs.txt (default folder "save"),
// one "type<TAB>key<TAB>value" line each; the folder is read at each access and every Set writes the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static string Folder()
        {
            return Environment.GetEnvironmentVariable("FOOTBALL_SAVE_DIR") ?? "save";
        }

        static string FilePath() { return Path.Combine(Folder(), "PlayerPrefs.txt"); }

        static Dictionary<string, string[]> Load()
        {
            var prefs = new Dictionary<string, string[]>();
            if (File.Exists(FilePath()))
                foreach (string line in File.ReadAllLines(FilePath()))
                {
                    string[] parts = line.Split('\t', 3);
                    if (parts.Length == 3) prefs[parts[1]] = parts;
                }
            return prefs;
        }

        static void Set(string type, string key, string value)
        {
            Dictionary<string, string[]> prefs = Load();
            prefs[key] = new[] { type, key, value };
            Write(prefs);
        }

        static void Write(Dictionary<string, string[]> prefs)
        {
            Directory.CreateDirectory(Folder());
            var lines = new List<string>();
            foreach (string[] p in prefs.Values) lines.Add(string.Join("\t", p));
            File.WriteAllLines(FilePath(), lines);
        }

        static string Get(string type, string key)
        {
            return Load().TryGetValue(key, out string[] p) && p[0] == type ? p[2] : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get("int", key);
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get("float", key);
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get("string", key) ?? defaultValue;
        }

        public static void SetInt(string key, int value) { Set("int", key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set("float", key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set("string", key, value); }
        public static bool HasKey(string key) { return Load().ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Dictionary<string, string[]> prefs = Load();
            if (prefs.Remove(key)) Write(prefs);
        }

        /// <summary>
        /// Does nothing in this stub, since each Set and DeleteKey has already written the file;
        /// Unity's Save writes changes that are otherwise held in memory until the game quits.
        /// </summary>
        public static void Save() { }
    }
}
