// Stand-in for Unity (not Unity): GameObject, with active flags, layer, tag, components and Find.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_placeholder;
        internal bool m_asset, m_dying, m_keep, m_registered;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddRaw(new Transform());
            StandInPlayer.Register(this);
            foreach (var t in components) AddComponent(t);
        }
        GameObject(bool raw) { }

        internal static GameObject Placeholder(string name)
        {
            var go = new GameObject(true) { m_placeholder = true, m_asset = true };
            go.name = name;
            go.AddRaw(new Transform());
            return go;
        }
        internal void AddRaw(Component c) { c.m_go = this; m_components.Add(c); }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for
        /// others.
        /// </summary>
        public int layer { get; set; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        /// <summary>
        /// Any string is stored here, while Unity throws when the tag is not defined in the
        /// project.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }
        public bool CompareTag(string t) { return m_tag == t; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_asset || m_destroyed) return false;
                for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.m_activeSelf) return false;
                return true;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            RefreshTree();
        }
        internal void RefreshTree()
        {
            if (m_asset) return;
            foreach (var c in m_components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null) mb.Refresh();
            }
            foreach (var ch in transform.m_children.ToArray()) ch.gameObject.RefreshTree();
        }

        public Component AddComponent(Type t)
        {
            if (t == typeof(Transform)) return transform;
            var c = (Component)Activator.CreateInstance(t, true);
            AddRaw(c);
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            var mb = c as MonoBehaviour;
            if (mb != null && !m_asset) mb.Refresh();
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className) { var t = StandInPlayer.FindType(className); return t == null ? null : AddComponent(t); }

        internal Component FindComponent(Type t)
        {
            foreach (var c in m_components) if (!c.m_destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(Type t)
        {
            Component c = FindComponent(t);
            // A placeholder adds a missing component on request and returns it, unless the code
            // already added kin of that type (see AddedKin), while Unity's GetComponent only
            // returns null when the component is absent.
            if (c == null && m_placeholder && !t.IsAbstract && !t.IsInterface && typeof(Component).IsAssignableFrom(t) && !AddedKin(t)) { c = AddComponent(t); c.m_made = true; }
            return c;
        }
        // A prefab carries one script of a kind: the code's own component of t's base class (a script class
        // below MonoBehaviour's subclasses, such as a kind of creature or of fight logic), or one made of a
        // kind below that base (the code's GetOrAddComponent makes it through GetComponent), means no t.
        bool AddedKin(Type t)
        {
            Type b = t.BaseType;
            if (!typeof(MonoBehaviour).IsAssignableFrom(b) || b == typeof(MonoBehaviour) || b.BaseType == typeof(MonoBehaviour)) return false;
            return m_components.Exists(c => !c.m_destroyed && (!c.m_made || c.GetType() != b) && b.IsInstanceOfType(c));
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { var t = StandInPlayer.FindType(type); return t == null ? null : GetComponent(t); }
        public Component[] GetComponents(Type t) { var l = new List<Component>(); foreach (var c in m_components) if (!c.m_destroyed && t.IsInstanceOfType(c)) l.Add(c); return l.ToArray(); }
        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
        public void GetComponents<T>(List<T> result) { result.Clear(); result.AddRange(GetComponents<T>()); }
        public Component GetComponentInChildren(Type t) { return GetComponentInChildren(t, false); }
        public Component GetComponentInChildren(Type t, bool includeInactive)
        {
            Component c = InChildren(t, includeInactive);
            // A placeholder falls back to GetComponent here, so it can create the component, while
            // Unity never adds one during a lookup.
            return c == null && m_placeholder ? GetComponent(t) : c;
        }
        Component InChildren(Type t, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !m_asset) return null;
            Component c = FindComponent(t);
            if (c != null) return c;
            foreach (var ch in transform.m_children)
            {
                c = ch.gameObject.InChildren(t, includeInactive);
                if (c != null) return c;
            }
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component[] GetComponentsInChildren(Type t) { return GetComponentsInChildren(t, false); }
        public Component[] GetComponentsInChildren(Type t, bool includeInactive)
        {
            var l = new List<Component>();
            Collect(t, includeInactive, l);
            return l.ToArray();
        }
        void Collect(Type t, bool inactive, List<Component> l)
        {
            if (!inactive && !m_activeSelf) return;
            foreach (var c in m_components) if (!c.m_destroyed && t.IsInstanceOfType(c)) l.Add(c);
            foreach (var ch in transform.m_children) ch.gameObject.Collect(t, inactive, l);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component GetComponentInParent(Type t)
        {
            for (Transform p = transform; p != null; p = p.parent) { var c = p.gameObject.FindComponent(t); if (c != null) return c; }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component[] GetComponentsInParent(Type t, bool includeInactive)
        {
            var l = new List<Component>();
            for (Transform p = transform; p != null; p = p.parent)
                if (includeInactive || p.gameObject.m_activeSelf) l.AddRange(p.gameObject.GetComponents(t));
            return l.ToArray();
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInParent(typeof(T), includeInactive), c => (T)(object)c); }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions o) { SendMessage(method, null, o); }
        public void SendMessage(string method, object value, SendMessageOptions o)
        {
            bool any = false;
            foreach (var c in m_components.ToArray()) any |= StandInPlayer.Call(c as MonoBehaviour, method, value);
            if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, SendMessageOptions o) { BroadcastMessage(method, null, o); }
        public void BroadcastMessage(string method, object value, SendMessageOptions o)
        {
            // The options argument is ignored, so a broadcast that no script receives never logs
            // an error, unlike Unity with RequireReceiver.
            foreach (var t in GetComponentsInChildren<Transform>()) t.gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
        }

        public static GameObject Find(string name)
        {
            bool path = name.IndexOf('/') >= 0;
            foreach (var root in StandInPlayer.Roots)
            {
                if (!root.m_activeSelf) continue;
                if (path)
                {
                    string p = name.TrimStart('/');
                    int i = p.IndexOf('/');
                    if (i < 0 ? root.name != p : root.name != p.Substring(0, i)) continue;
                    Transform t = i < 0 ? root.transform : root.transform.FindLoaded(p.Substring(i + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    var t = FindByName(root.transform, name);
                    if (t != null) return t.gameObject;
                }
            }
            return null;
        }
        static Transform FindByName(Transform t, string name)
        {
            if (!t.gameObject.m_activeSelf) return null;
            if (t.name == name) return t;
            foreach (var c in t.m_children) { var r = FindByName(c, name); if (r != null) return r; }
            return null;
        }
        public static GameObject FindWithTag(string tag) { var a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from FindWithTag, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var l = new List<GameObject>();
            foreach (var go in StandInPlayer.AllObjects()) if (go.m_tag == tag && go.activeInHierarchy) l.Add(go);
            return l.ToArray();
        }
        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var go = new GameObject(true) { m_placeholder = m_placeholder, m_activeSelf = m_activeSelf, layer = layer, m_tag = m_tag };
            go.name = name;
            map[this] = go;
            foreach (var c in m_components)
            {
                if (c.m_destroyed) continue;
                Component n = c is Transform ? new Transform() : (Component)Activator.CreateInstance(c.GetType(), true);
                go.AddRaw(n);
                n.m_made = c.m_made;
                map[c] = n;
            }
            Transform st = transform, dt = go.transform;
            dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
            foreach (var ch in st.m_children)
            {
                if (ch.m_destroyed) continue;
                var cg = ch.gameObject.CloneTree(map);
                cg.transform.m_parent = dt;
                dt.m_children.Add(cg.transform);
            }
            return go;
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            foreach (var ch in transform.m_children.ToArray()) ch.gameObject.DestroyNow();
            m_dying = true;
            var cs = m_components.ToArray();
            Array.Reverse(cs);
            foreach (var c in cs) c.DestroyNow();
            var p = transform.m_parent;
            if (p != null) p.m_children.Remove(transform);
            m_destroyed = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
