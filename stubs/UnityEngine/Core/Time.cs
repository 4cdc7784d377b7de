// Stand-in for Unity (not Unity): Time, advanced by the host's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float s_time, s_delta;
        static int s_frame;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static void Advance(float step)
        {
            s_frame++;
            s_delta = step * timeScale;
            s_time += s_delta;
        }
        /// <summary>
        /// deltaTime stays the frame step even inside FixedUpdate, while Unity returns
        /// fixedDeltaTime there.
        /// </summary>
        public static float deltaTime { get { return s_delta; } }
        public static float time { get { return s_time; } }
        public static int frameCount { get { return s_frame; } }
        public static float realtimeSinceStartup { get { return (float)StandInPlayer.s_clock.Elapsed.TotalSeconds; } }
    }
}
