// Stand-in for Unity's PlayerPrefs: a type per key (GetInt on a key saved with SetString gives 0). The player
// keeps them in a file (PlayerPrefs.txt where it is started); tests keep them in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            prefs.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)p[2];
            }
        }

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }
}
