// Stand-in for Unity (not Unity): ParticleSystem; keeps the values set on it and emits nothing.
namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, World, Custom }

    public class ParticleSystem : Component
    {
        bool m_playing;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public Color startColor { get; set; } = Color.white;
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public bool isPlaying { get { return m_playing; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { m_playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { m_playing = false; }
        public void Pause() { m_playing = false; }
        public void Pause(bool withChildren) { m_playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        /// <summary>
        /// Mirrors isPlaying; Unity's IsAlive stays true after Stop while emitted particles live
        /// on.
        /// </summary>
        public bool IsAlive() { return m_playing; }
        public bool IsAlive(bool withChildren) { return m_playing; }
    }
}
