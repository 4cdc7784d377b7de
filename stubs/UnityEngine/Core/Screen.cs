// Stand-in for Unity (not Unity): Screen, a fixed size.
namespace UnityEngine
{
    public struct Resolution { public int width, height, refreshRate; }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public static class Screen
    {
        static int s_w = 1280, s_h = 720;
        public static int width { get { return s_w; } }
        public static int height { get { return s_h; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        /// <summary>
        /// The refresh rate is fixed at 60 in this stub, while Unity reports the display's own
        /// rate.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = s_w, height = s_h, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { s_w = w; s_h = h; fullScreen = full; }
    }
}
