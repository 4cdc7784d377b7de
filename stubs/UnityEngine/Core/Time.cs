// Stand-in for Unity (not Unity): Time, advanced by the host's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float s_time, s_unscaled, s_delta, s_unscaledDelta;
        static int s_frame;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static void Advance(float step)
        {
            s_frame++;
            s_unscaledDelta = step;
            s_delta = step * timeScale;
            s_unscaled += step;
            s_time += s_delta;
        }
        public static float deltaTime { get { return s_delta; } }
        public static float unscaledDeltaTime { get { return s_unscaledDelta; } }
        public static float time { get { return s_time; } }
        public static float unscaledTime { get { return s_unscaled; } }
        public static int frameCount { get { return s_frame; } }
        public static float realtimeSinceStartup { get { return (float)StandInPlayer.s_clock.Elapsed.TotalSeconds; } }
    }
}
