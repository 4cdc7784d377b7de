// Stand-in for Unity (not Unity): AssetBundle; art is missing so it gives blank placeholders named after the asset.
using System;
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return new AssetBundle(); }
        public Object mainAsset { get { return Resources.Placeholder(name, typeof(Object)); } }
        public Object Load(string name) { return Resources.Placeholder(name, typeof(Object)); }
        public Object Load(string name, Type type) { return Resources.Placeholder(name, type); }
        public Object LoadAsset(string name) { return Load(name); }
        public Object LoadAsset(string name, Type type) { return Load(name, type); }
        public T LoadAsset<T>(string name) where T : Object { return (T)Load(name, typeof(T)); }
        public Object[] LoadAll() { return new Object[0]; }
        /// <summary>
        /// Always true, whatever the name; Unity checks the bundle's contents.
        /// </summary>
        public bool Contains(string name) { return true; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
