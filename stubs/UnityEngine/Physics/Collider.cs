// Stand-in for Unity (not Unity): colliders, rigidbody and Physics; they keep values and simulate nothing.
namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 velocity { get; private set; }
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
                if (i >= 0 || string.IsNullOrEmpty(name)) return i;
                if (s_names.Count >= 32) return -1;
                s_names.Add(name);
                return s_names.Count - 1;
            }
        }
    }
}
