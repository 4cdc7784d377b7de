// Stand-in for Unity (not Unity): what the missing prefabs and level scenes hold that code reaches other
// than by Transform.Find (a search of existing children, a child by index, a component the prefab
// carries, a scene object found by name or tag). Read from the game's view data, views.txt in
// Application.streamingAssetsPath: a "[name]" line starts a prefab's or a level's entry; each line under it
// is a child path (a level's paths start at a scene root object), then after ":" the components it carries,
// "tag=TAG", and "Type.member=PATH", a link from that component to the object (or its component of the
// member's type) at PATH from the prefab's root or the scene root, or for a member that holds a plain value
// (a flag, a number) "Type.member=VALUE", such as a collider's "BoxCollider.isTrigger=true". The entry
// "[AnimatorLoops]" lists the animator states whose clips loop (the controllers are missing art too).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace UnityEngine
{
    public static class ViewData
    {
        static string s_file;
        static Dictionary<string, List<string[]>> s_views;

        static List<string[]> Entry(string name)
        {
            string file = Path.Combine(Application.streamingAssetsPath, "views.txt");
            lock (typeof(ViewData))
            {
                if (s_file != file)
                {
                    s_file = file;
                    s_views = new Dictionary<string, List<string[]>>();
                    List<string[]> entry = null;
                    if (File.Exists(file))
                        foreach (string raw in File.ReadAllLines(file))
                        {
                            string line = raw.Trim();
                            if (line.Length == 0 || line.StartsWith("#")) continue;
                            if (line.StartsWith("[")) s_views[line.Trim('[', ']')] = entry = new List<string[]>();
                            else if (entry != null)
                            {
                                int colon = line.IndexOf(':');
                                var parts = new List<string> { colon < 0 ? line : line.Substring(0, colon).Trim() };
                                if (colon >= 0) parts.AddRange(line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                                entry.Add(parts.ToArray());
                            }
                        }
                }
                List<string[]> r;
                return s_views.TryGetValue(name, out r) ? r : null;
            }
        }

        /// <summary>Whether an animator state's clip loops: the states the [AnimatorLoops] entry lists.</summary>
        internal static bool Loops(int state)
        {
            List<string[]> entry = Entry("AnimatorLoops");
            return entry != null && entry.Exists(line => Animator.StringToHash(line[0]) == state);
        }

        /// <summary>Builds a prefab's view into its placeholder.</summary>
        internal static void BuildPrefab(GameObject root)
        {
            List<string[]> entry = Entry(root.name);
            if (entry != null) Build(entry, path => root.transform.Find(path));
        }

        /// <summary>Builds a level's scene objects after it loaded; false when the level has no entry.</summary>
        public static bool BuildLevel(string level)
        {
            List<string[]> entry = Entry(level);
            if (entry == null) return false;
            Build(entry, path =>
            {
                string[] names = path.Split(new[] { '/' }, 2);
                GameObject root = null;
                foreach (GameObject go in StandInPlayer.Roots) if (go.name == names[0]) root = go;
                if (root == null)
                {
                    // The scene's art is missing: its objects are placeholders.
                    root = GameObject.Placeholder(names[0]);
                    root.m_asset = false;
                    StandInPlayer.Register(root);
                    BuildPrefab(root);
                }
                return names.Length == 1 ? root.transform : root.transform.Find(names[1]);
            });
            return true;
        }

        static void Build(List<string[]> entry, Func<string, Transform> find)
        {
            foreach (string[] line in entry) find(line[0]);
            foreach (string[] line in entry)
            {
                GameObject go = find(line[0]).gameObject;
                for (int i = 1; i < line.Length; i++)
                {
                    string[] pair = line[i].Split(new[] { '=' }, 2);
                    if (pair[0] == "tag") { go.tag = pair[1]; continue; }
                    string[] member = pair[0].Split('.');
                    Type type = StandInPlayer.FindType(member[0]);
                    if (type == null) throw new ArgumentException("views.txt: no type " + member[0]);
                    Component c = go.FindComponent(type) ?? go.AddComponent(type);
                    if (member.Length > 1) Link(c, member[1], pair[1], find);
                }
            }
        }

        static void Link(Component c, string name, string text, Func<string, Transform> find)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = c.GetType().GetField(name, all);
            PropertyInfo p = f == null ? c.GetType().GetProperty(name, all) : null;
            Type type = f != null ? f.FieldType : p.PropertyType;
            object value = type.IsPrimitive ? Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture)
                : type == typeof(GameObject) ? (object)find(text).gameObject : find(text).gameObject.GetComponent(type);
            if (f != null) f.SetValue(c, value); else p.SetValue(c, value, null);
        }
    }
}
