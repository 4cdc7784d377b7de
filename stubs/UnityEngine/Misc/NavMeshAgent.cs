// Stand-in for Unity (not Unity): NavMeshAgent. There is no nav-mesh: an agent given a destination walks
// straight to it at its speed, moved by the frame loop (Step) while it is enabled, active and not stopped.
using System.Collections.Generic;
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        static readonly List<NavMeshAgent> s_agents = new List<NavMeshAgent>();
        public NavMeshAgent() { lock (s_agents) s_agents.Add(this); }
        Vector3 m_dest;
        bool m_hasPath;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool isStopped { get; set; }
        /// <summary>
        /// Always false here; Unity plans paths asynchronously, so it can be true just after
        /// SetDestination.
        /// </summary>
        public bool pathPending { get { return false; } }
        public Vector3 velocity { get; set; }
        public Vector3 destination { get { return m_dest; } set { SetDestination(value); } }
        public float remainingDistance { get { return m_hasPath ? Vector3.Distance(transform.position, m_dest) : 0f; } }
        /// <summary>
        /// The setter ignores its value, whereas in Unity it moves the agent's simulated position.
        /// </summary>
        public Vector3 nextPosition { get { return transform.position; } set { } }
        public bool SetDestination(Vector3 target) { m_dest = target; m_hasPath = true; return true; }
        public void Stop() { isStopped = true; }
        public void Stop(bool stopUpdates) { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { m_hasPath = false; }
        /// <summary>
        /// Adds the offset with no nav-mesh constraint, unlike Unity's Move.
        /// </summary>
        public void Move(Vector3 offset) { transform.position += offset; }

        internal static void Step()
        {
            NavMeshAgent[] all;
            lock (s_agents)
            {
                s_agents.RemoveAll(a => a.m_destroyed || (a.m_go != null && a.m_go.m_destroyed));
                all = s_agents.ToArray();
            }
            foreach (NavMeshAgent a in all)
            {
                if (a.m_go == null || !a.isActiveAndEnabled || a.isStopped || !a.m_hasPath) continue;
                Vector3 to = a.m_dest - a.transform.position;
                float step = a.speed * Time.deltaTime;
                a.velocity = to.magnitude > 0f ? to.normalized * a.speed : Vector3.zero;
                if (to.magnitude <= step) { a.transform.position = a.m_dest; a.m_hasPath = false; a.velocity = Vector3.zero; }
                else a.transform.position += to.normalized * step;
            }
        }
    }
}
