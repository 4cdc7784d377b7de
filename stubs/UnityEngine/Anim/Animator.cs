// Stand-in for Unity (not Unity): Animator and its controllers; keeps the values set on it and animates nothing.
// The controllers are missing art: each state is a clip of one second, looping where the view data's
// [AnimatorLoops] entry names the state (ViewData.Loops).
using System.Collections.Generic;
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int m_hash;
        internal float m_time;
        public float normalizedTime { get { return m_time; } }
        public float length { get { return 1f; } }
        public bool loop { get { return ViewData.Loops(m_hash); } }
        public bool IsName(string name) { return Animator.StringToHash(name) == m_hash || Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1)) == m_hash; }
    }
    public struct AnimationInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }
    public class AnimationClipPair
    {
        public AnimationClip originalClip;
        public AnimationClip overrideClip;
    }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClipPair[] clips
        {
            get
            {
                var l = new List<AnimationClipPair>();
                if (runtimeAnimatorController != null)
                    foreach (var c in runtimeAnimatorController.animationClips) l.Add(new AnimationClipPair { originalClip = c, overrideClip = this[c.name] });
                return l.ToArray();
            }
            set { foreach (var p in value) if (p.originalClip != null) this[p.originalClip.name] = p.overrideClip; }
        }
        public AnimationClip this[string name] { get { AnimationClip c; return m_clips.TryGetValue(name, out c) ? c : null; } set { m_clips[name] = value; } }
        public AnimationClip this[AnimationClip clip] { get { return this[clip.name]; } set { this[clip.name] = value; } }
    }
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        int m_state;
        float m_stateStart;
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>
        /// This is not Unity's hash function, so ids computed by Unity or saved from it will not
        /// match the ones made here.
        /// </summary>
        public static int StringToHash(string name) { int h = 0; foreach (char c in name) h = h * 31 + c; return h; }
        public void SetFloat(string n, float v) { m_params[StringToHash(n)] = v; }
        public void SetFloat(int id, float v) { m_params[id] = v; }
        public void Play(string state) { Play(StringToHash(state), -1, 0f); }
        public void Play(string state, int layer) { Play(StringToHash(state), layer, 0f); }
        public void Play(string state, int layer, float normalizedTime) { Play(StringToHash(state), layer, normalizedTime); }
        /// <summary>
        /// Layer and normalizedTime are ignored, and the state is timed from the moment of the
        /// call, whereas Unity starts the state at the given normalized time. CrossFade calls also
        /// land here with no blending.
        /// </summary>
        public void Play(int hash, int layer, float normalizedTime) { m_state = hash; m_stateStart = Time.time; }
        public void CrossFade(string state, float duration) { Play(state); }
        public void CrossFade(string state, float duration, int layer) { Play(state); }
        public void CrossFade(string state, float duration, int layer, float normalizedTime) { Play(state); }
        public void CrossFade(int hash, float duration, int layer, float normalizedTime) { Play(hash, layer, normalizedTime); }
        /// <summary>
        /// The time is counted from Play and is not scaled by speed, and Update(deltaTime) does
        /// nothing, unlike Unity, where speed and Update advance the state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { m_hash = m_state, m_time = Time.time - m_stateStart }; }
        public AnimationInfo[] GetNextAnimationClipState(int layer) { return new AnimationInfo[0]; }
        public void Update(float deltaTime) { }
    }
}
