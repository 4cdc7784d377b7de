// Stand-in for Unity (not Unity): Coroutine and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_root;
        internal string m_name;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        object m_wait;
        float m_until;
        int m_frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_root = routine; m_stack.Push(routine); }
        internal void Stop() { m_done = true; m_owner.m_routines.Remove(this); }

        internal bool Ready(StandInPlayer.Phase phase)
        {
            if (m_done) return false;
            object w = m_wait;
            if (w is WaitForEndOfFrame) return phase == StandInPlayer.Phase.EndOfFrame;
            if (phase == StandInPlayer.Phase.EndOfFrame) return false;
            if (w is WaitForFixedUpdate) return phase == StandInPlayer.Phase.Fixed;
            if (phase == StandInPlayer.Phase.Fixed) return false;
            if (w == null) return m_frame < Time.frameCount;
            if (w is WaitForSeconds) return Time.time >= m_until;
            if (w is Coroutine) return ((Coroutine)w).m_done;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return m_frame < Time.frameCount;
        }

        internal void Step(StandInPlayer.Phase phase)
        {
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (m_done) return;
                if (!more)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator && !(cur is CustomYieldInstruction)) { m_stack.Push((IEnumerator)cur); continue; }
                m_wait = cur;
                m_frame = Time.frameCount;
                if (cur is WaitForSeconds) m_until = Time.time + ((WaitForSeconds)cur).m_seconds;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done = true;
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// Gives only 1 when done and a fixed 0.9 otherwise, while Unity reports progress rising
        /// from 0 as the loading goes on.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0.9f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; }
    }
}
