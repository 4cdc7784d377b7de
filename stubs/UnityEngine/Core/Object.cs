// Stand-in for Unity (not Unity): Object, with Instantiate as deep copy, Destroy and the null rule for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        readonly int m_id = System.Threading.Interlocked.Increment(ref s_nextId);
        string m_name;
        internal bool m_destroyed;
        public virtual string name { get { return m_name ?? ""; } set { m_name = value; } }

        static bool Alive(Object o) { return (object)o != null && !o.m_destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == (object)b) return true;
            bool la = Alive(a), lb = Alive(b);
            if (!la && !lb) return (object)a == null || (object)b == null || (object)a == (object)b;
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (Alive(obj)) StandInPlayer.MarkDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, so assets are destroyed as well, while Unity
        /// refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (Alive(obj)) obj.DestroyNow(); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        internal virtual void DestroyNow() { m_destroyed = true; }
        /// <summary>
        /// A child object marks its root to be kept here, while Unity applies DontDestroyOnLoad
        /// only to root GameObjects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_keep = true;
        }


        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldStays) where T : Object { return (T)Instantiate((Object)original, parent, worldStays); }
        public static T Instantiate<T>(T original, Vector3 pos, Quaternion rot) where T : Object { return (T)Instantiate((Object)original, pos, rot); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent, bool worldStays) { return Clone(original, parent, worldStays, null); }
        public static Object Instantiate(Object original, Vector3 pos, Quaternion rot) { return Clone(original, null, false, t => { t.position = pos; t.rotation = rot; }); }
        public static Object Instantiate(Object original, Vector3 pos, Quaternion rot, Transform parent) { return Clone(original, parent, false, t => { t.position = pos; t.rotation = rot; }); }

        static Object Clone(Object original, Transform parent, bool worldStays, Action<Transform> place)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (srcGo == null)
            {
                // MemberwiseClone is shallow, so a clone made here shares lists, arrays and other
                // referenced objects with the original, while Unity copies the serialized data.
                var o = (Object)original.MemberwiseClone();
                o.m_destroyed = false;
                o.m_name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>();
            GameObject go = srcGo.CloneTree(map);
            go.name = srcGo.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, map);
            Transform t = go.transform;
            if (parent != null) t.SetParentNoNotify(parent, worldStays);
            if (place != null) place(t);
            StandInPlayer.Register(go);
            go.RefreshTree();
            return map[original];
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] SerializedFields(Type t)
        {
            FieldInfo[] r;
            lock (s_fields)
            {
                if (s_fields.TryGetValue(t, out r)) return r;
                var l = new List<FieldInfo>();
                for (Type b = t; b != typeof(Component); b = b.BaseType)
                {
                    if (b == typeof(MonoBehaviour)) continue;
                    bool own = b.Assembly == typeof(Object).Assembly;
                    foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((own || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            l.Add(f);
                }
                s_fields[t] = r = l.ToArray();
            }
            return r;
        }
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
                if (f.DeclaringType.Assembly == typeof(Object).Assembly || Serializable(f.FieldType))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }
        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
        static bool Serializable(Type t)
        {
            // Every struct counts here, so Instantiate copies a custom struct field that lacks
            // [Serializable], while Unity does not copy such a field.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (IsList(t)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object; Object m;
            if (o != null) return map.TryGetValue(o, out m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 7) return v;
            if (t.IsArray)
            {
                var a = (Array)v;
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (IsList(t))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) l.Add(CopyValue(e, map, depth + 1));
                return l;
            }
            if (!t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object n = Activator.CreateInstance(t);
                for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType))
                            f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
                return n;
            }
            return v;
        }
    }
}
