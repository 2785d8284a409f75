// Stand-in for the Unity engine's NavMeshAgent, on open floor with no mesh: it walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updatePosition = true;
        public bool updateRotation = true;
        private Vector3? destination;
        private bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>
        /// Halts the agent until it is next enabled.
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }

        internal override void Switch(bool on)
        {
            stopped &= !on;
        }

        /// <summary>
        /// One physics step's walk toward the destination, facing its way.
        /// </summary>
        internal void Walk()
        {
            if (stopped || !updatePosition || destination == null)
            {
                return;
            }
            Vector3 way = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
            if (updateRotation && way != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0f, way.z));
            }
        }
    }
}
