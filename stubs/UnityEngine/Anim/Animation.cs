// Stand-in for Unity (not Unity): legacy Animation, clips and curves; keep values, animate nothing.
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }
    public class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float normalizedTime { get; set; }
        public float weight { get; set; }
        public bool enabled { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public int layer { get; set; }
    }
    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        string m_playing;
        public AnimationClip clip { get; set; }
        /// <summary>
        /// This is always false here, and IsPlaying(name) is too, even right after Play, unlike
        /// Unity.
        /// </summary>
        public bool isPlaying { get { return false; } }
        public AnimationState this[string name]
        {
            // An unknown name creates a new state here, whereas Unity's indexer gives null.
            get { AnimationState s; if (!m_states.TryGetValue(name, out s)) m_states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } }; return s; }
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name) { m_playing = name; return true; }
        public void CrossFade(string name) { Play(name); }
        public void CrossFade(string name, float fade) { Play(name); }
        public AnimationState PlayQueued(string name) { return this[name]; }
        public void Stop() { m_playing = null; }
        public void Stop(string name) { if (m_playing == name) m_playing = null; }
        public void Sample() { }
        public bool IsPlaying(string name) { return false; }
        public AnimationClip GetClip(string name) { AnimationState s; return m_states.TryGetValue(name, out s) ? s.clip : null; }
        public IEnumerator GetEnumerator() { return m_states.Values.GetEnumerator(); }
    }
    [System.Serializable]
    public class AnimationCurve { }
}
