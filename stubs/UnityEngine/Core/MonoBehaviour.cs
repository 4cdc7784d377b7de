// Stand-in for Unity (not Unity): MonoBehaviour, its life cycle messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started, m_onEnabled, m_tracked;
        internal readonly List<Coroutine> m_routines = new List<Coroutine>();
        internal readonly List<StandInPlayer.Invocation> m_invokes = new List<StandInPlayer.Invocation>();

        internal void Refresh()
        {
            if (m_destroyed || m_go == null) return;
            bool active = m_go.activeInHierarchy;
            if (active && !m_awoken)
            {
                m_awoken = true;
                StandInPlayer.Track(this);
                StandInPlayer.Call(this, "Awake", null);
                if (m_destroyed) return;
                active = m_go.activeInHierarchy;
            }
            bool want = active && enabled;
            if (want && !m_onEnabled) { m_onEnabled = true; StandInPlayer.Call(this, "OnEnable", null); }
            else if (!want && m_onEnabled) { m_onEnabled = false; StandInPlayer.Call(this, "OnDisable", null); }
            if (!active) StopAllCoroutines();
        }
        internal override void OnDestroyed()
        {
            if (m_onEnabled) { m_onEnabled = false; StandInPlayer.Call(this, "OnDisable", null); }
            if (m_awoken) StandInPlayer.Call(this, "OnDestroy", null);
            StopAllCoroutines();
            m_invokes.Clear();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A null routine gives null in this stub, unlike Unity, which throws a
            // NullReferenceException.
            if (routine == null) return null;
            if (!m_go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
            var c = new Coroutine(this, routine);
            m_routines.Add(c);
            c.Step(StandInPlayer.Phase.Start);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = StandInPlayer.Method(GetType(), methodName, value != null ? 1 : 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var c = StartCoroutine((IEnumerator)m.Invoke(this, value != null ? new[] { value } : null));
            if (c != null) c.m_name = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine c) { if (c != null) c.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in m_routines.ToArray()) if (c.m_root == routine) c.Stop(); }
        public void StopCoroutine(string methodName) { foreach (var c in m_routines.ToArray()) if (c.m_name == methodName) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in m_routines.ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_invokes.Add(new StandInPlayer.Invocation { name = methodName, at = Time.time + time, rate = repeatRate });
            StandInPlayer.Track(this);
        }
        public void CancelInvoke() { m_invokes.Clear(); }
        public void CancelInvoke(string methodName) { m_invokes.RemoveAll(i => i.name == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
