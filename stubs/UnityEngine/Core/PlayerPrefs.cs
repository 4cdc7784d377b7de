// Stand-in for Unity (not Unity): PlayerPrefs, kept in a file in the persistent data folder.
using System.Collections.Generic;
using System.IO;
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
        internal static void Load()
        {
            lock (s_values)
            {
                s_values.Clear();
                if (!File.Exists(FilePath)) return;
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int i = line.IndexOf('\t');
                    if (i > 0) s_values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                }
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s) { return s.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
        public static void Save()
        {
            lock (s_values)
            {
                var lines = new List<string>();
                foreach (var kv in s_values) lines.Add(Escape(kv.Key) + "\t" + Escape(kv.Value));
                File.WriteAllLines(FilePath, lines.ToArray());
            }
        }
        /// <summary>
        /// Every set writes the whole file at once in this stub, while Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string k, string v) { lock (s_values) s_values[k] = v; Save(); }
        static string Get(string k) { string v; lock (s_values) return s_values.TryGetValue(k, out v) ? v : null; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key) { return Get(key) ?? ""; }
        public static string GetString(string key, string def) { return Get(key) ?? def; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int def) { int v; return int.TryParse(Get(key), out v) ? v : def; }
    }
}
