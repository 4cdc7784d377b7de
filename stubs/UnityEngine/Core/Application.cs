// Stand-in for Unity (not Unity): Application, a standalone player on folders the host names.
using System;
namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        internal static string s_persistent = ".", s_streaming = "StreamingAssets", s_data = ".";
        public static string persistentDataPath { get { return s_persistent; } }
        public static string streamingAssetsPath { get { return s_streaming; } }
        public static string dataPath { get { return s_data; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }
        public static string version { get { return "1.0"; } }
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Only logs here; Unity closes the running player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        public static void LoadLevel(string name) { StandInPlayer.RequestLevel(name); }
        /// <summary>
        /// Does nothing here, while Unity loads the named level on top of the open one.
        /// </summary>
        public static void LoadLevelAdditive(string name) { }
        public static AsyncOperation LoadLevelAsync(string name) { return StandInPlayer.RequestLevel(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return StandInPlayer.RequestLevel("level" + index); }
    }
}
