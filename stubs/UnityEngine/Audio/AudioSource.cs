// Stand-in for Unity (not Unity): audio; keeps the values set on it and plays nothing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        float[] m_data = new float[0];
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool is3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offset) { System.Array.Copy(m_data, offset, data, 0, System.Math.Min(data.Length, m_data.Length - offset)); return true; }
        public bool SetData(float[] data, int offset) { System.Array.Copy(data, 0, m_data, offset, System.Math.Min(data.Length, m_data.Length - offset)); return true; }
    }
    public class AudioSource : Behaviour
    {
        bool m_playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public float minDistance { get; set; } = 1f;
        public bool isPlaying { get { return m_playing; } }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, even when a clip that does not loop would have
        /// ended, whereas Unity clears it at the end of the clip.
        /// </summary>
        public void Play() { m_playing = clip != null; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { m_playing = false; }
        public void Pause() { m_playing = false; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p, float volume) { }
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
    public static class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
        /// <summary>
        /// This always gives null and there are no devices, whereas Unity returns the clip being
        /// recorded into.
        /// </summary>
        public static AudioClip Start(string device, bool loop, int lengthSec, int frequency) { return null; }
        public static void End(string device) { }
        public static bool IsRecording(string device) { return false; }
        public static int GetPosition(string device) { return 0; }
    }
}
