// Stand-in for Unity (not Unity): Resources, art is missing so loads give a blank placeholder named after the asset.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        internal static Object Placeholder(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object o;
            lock (s_cache)
            {
                if (s_cache.TryGetValue(key, out o) && o) return o;
                string name = path.Substring(path.LastIndexOf('/') + 1);
                int dot = name.LastIndexOf('.');
                if (dot > 0) name = name.Substring(0, dot);
                if (type == typeof(Object) || type == typeof(GameObject)) o = GameObject.Placeholder(name);
                else if (typeof(Component).IsAssignableFrom(type)) o = GameObject.Placeholder(name).GetComponent(type);
                else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) o = (Object)Activator.CreateInstance(type);
                else return null;
                o.name = name;
                if (o is GameObject) ViewData.BuildPrefab((GameObject)o);
                else if (o is Component) ViewData.BuildPrefab(((Component)o).gameObject);
                s_cache[key] = o;
            }
            return o;
        }
        public static Object Load(string path) { return Placeholder(path, typeof(Object)); }
        public static Object Load(string path, Type type) { return Placeholder(path, type); }
        public static T Load<T>(string path) where T : Object { return (T)Placeholder(path, typeof(T)); }
        /// <summary>
        /// LoadAll always gives an empty array in this stub, while Unity returns every asset found
        /// under the path.
        /// </summary>
        public static Object[] LoadAll(string path) { return new Object[0]; }
        public static Object[] LoadAll(string path, Type type) { return (Object[])Array.CreateInstance(type, 0); }
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
        /// <summary>
        /// Nothing is freed here, and the operation returned is a fresh one; Unity unloads the
        /// assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        public static T GetBuiltinResource<T>(string path) where T : Object { return Load<T>(path); }
        public static Object GetBuiltinResource(Type type, string path) { return Load(path, type); }
    }
}
