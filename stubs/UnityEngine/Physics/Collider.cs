// Stand-in for Unity (not Unity): colliders, rigidbody and Physics. They keep values; the one thing simulated
// is Unity's trigger messages in their plainest form (Physics.Step): no collisions, rays hit nothing.
using System.Collections.Generic;
namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public class Collider : Component
    {
        public Collider() { Physics.Add(this); }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        // The world box around the collider's shape (a plain Collider's is its position).
        public Bounds bounds
        {
            get
            {
                Vector3 c, s;
                Shape(out c, out s);
                var b = new Bounds(transform.TransformPoint(c), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(c + Vector3.Scale(s * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }
        internal virtual void Shape(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.zero; }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void Shape(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override void Shape(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * radius * 2f; }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override void Shape(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); }
    }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override void Shape(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f); }
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// Moves by the full motion and always reports Below, where Unity stops at colliders and
        /// reports what was actually touched.
        /// </summary>
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero; return CollisionFlags.Below; }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }
    public static class Physics
    {
        static readonly List<Collider> s_colliders = new List<Collider>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_inside = new HashSet<KeyValuePair<Collider, Collider>>();
        internal static void Add(Collider c) { lock (s_colliders) s_colliders.Add(c); }
        static bool Live(Collider c) { return c.m_go != null && !c.m_destroyed && c.enabled && c.m_go.activeInHierarchy; }
        static bool Moves(Collider c) { return c is CharacterController || c.m_go.GetComponentInParent(typeof(Rigidbody)) != null; }

        // Run by the frame loop after FixedUpdate. A trigger collider and another collider, one of them a
        // CharacterController or under a Rigidbody, whose world boxes come to overlap: OnTriggerEnter(other)
        // to the trigger's scripts and OnTriggerEnter(trigger) to the other's; when they part, OnTriggerExit.
        internal static void Step()
        {
            Collider[] all;
            lock (s_colliders)
            {
                s_colliders.RemoveAll(c => c.m_destroyed || (c.m_go != null && c.m_go.m_destroyed));
                all = s_colliders.FindAll(Live).ToArray();
            }
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            var box = System.Array.ConvertAll(all, c => c.bounds);
            var moves = System.Array.ConvertAll(all, Moves);
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    int t = all[i].isTrigger ? i : j, o = t == i ? j : i;
                    if (!all[t].isTrigger || all[o].m_go == all[t].m_go || !(moves[t] || moves[o])) continue;
                    Bounds tb = box[t], ob = box[o];
                    // Overlap is tested on axis-aligned world boxes, so rotated or round shapes
                    // count as touching sooner than in Unity, which tests the shapes themselves.
                    if (tb.min.x <= ob.max.x && ob.min.x <= tb.max.x && tb.min.y <= ob.max.y && ob.min.y <= tb.max.y && tb.min.z <= ob.max.z && ob.min.z <= tb.max.z)
                        now.Add(new KeyValuePair<Collider, Collider>(all[t], all[o]));
                }
            // Only Enter and Exit are sent; Unity also sends OnTriggerStay each step while a pair
            // overlaps.
            foreach (var p in now) if (!s_inside.Contains(p)) Send(p, "OnTriggerEnter");
            foreach (var p in s_inside) if (!now.Contains(p) && Live(p.Key) && Live(p.Value)) Send(p, "OnTriggerExit");
            s_inside.Clear();
            s_inside.UnionWith(now);
        }
        static void Send(KeyValuePair<Collider, Collider> p, string message)
        {
            foreach (var mb in p.Key.m_go.GetComponents<MonoBehaviour>()) StandInPlayer.Call(mb, message, p.Value);
            foreach (var mb in p.Value.m_go.GetComponents<MonoBehaviour>()) StandInPlayer.Call(mb, message, p.Key);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float dist) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float dist, int mask) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float dist) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float dist, int mask) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, float dist, int mask) { return false; }
        public static bool Raycast(Vector3 o, Vector3 d, float dist) { return false; }
        public static bool Raycast(Vector3 o, Vector3 d, float dist, int mask) { return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float dist) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float dist, int mask) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Vector3 o, Vector3 d, float dist) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Vector3 o, Vector3 d, float dist, int mask) { return new RaycastHit[0]; }
        public static Collider[] OverlapSphere(Vector3 p, float r) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 p, float r, int mask) { return new Collider[0]; }
    }
    public struct LayerMask
    {
        static readonly System.Collections.Generic.List<string> s_names = new System.Collections.Generic.List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string name)
        {
            lock (s_names)
            {
                int i = s_names.IndexOf(name);
                // An unknown name is added as a new layer, up to 32, whereas Unity returns -1 for
                // any undefined layer name.
                if (i >= 0 || string.IsNullOrEmpty(name)) return i;
                if (s_names.Count >= 32) return -1;
                s_names.Add(name);
                return s_names.Count - 1;
            }
        }
    }
}
