// Stand-in for Unity (not Unity): Random, a seeded generator.
namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random s_rand = new System.Random();
        static int s_seed;
        static readonly object s_lock = new object();
        public static int seed { get { return s_seed; } set { lock (s_lock) { s_seed = value; s_rand = new System.Random(value); } } }
        public static void InitState(int s) { seed = s; }
        /// <summary>
        /// NextDouble never reaches 1, so value never reaches 1 and float Range never returns max,
        /// while Unity's float results include both ends.
        /// </summary>
        static float Next() { lock (s_lock) return (float)s_rand.NextDouble(); }
        public static float value { get { return Next(); } }
        public static float Range(float min, float max) { return min + (max - min) * Next(); }
        public static int Range(int min, int max) { if (max <= min) return min; lock (s_lock) return s_rand.Next(min, max); }
        public static Vector2 insideUnitCircle { get { float a = Next() * Mathf.PI * 2f, r = Mathf.Sqrt(Next()); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
        public static Quaternion rotation { get { return Quaternion.Euler(Next() * 360f, Next() * 360f, Next() * 360f); } }
    }
}
