// Stand-in for Unity (not Unity): NavMeshAgent; keeps the values set on it, paths nothing.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 m_dest;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool isStopped { get; set; }
        public bool pathPending { get { return false; } }
        public Vector3 velocity { get; set; }
        public Vector3 destination { get { return m_dest; } set { SetDestination(value); } }
        public float remainingDistance { get { return 0f; } }
        public Vector3 nextPosition { get { return transform.position; } set { } }
        public bool SetDestination(Vector3 target) { m_dest = target; return true; }
        public void Stop() { isStopped = true; }
        public void Stop(bool stopUpdates) { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void ResetPath() { }
        public void Move(Vector3 offset) { transform.position += offset; }
    }
}
