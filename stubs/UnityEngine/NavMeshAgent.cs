// A plain stand-in for Unity's NavMeshAgent (not Unity's code): it walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;

        private Vector3 m_Destination;
        private bool m_HasDestination;

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasDestination = true;
            return true;
        }

        // Called by the player loop each frame.
        private void Update()
        {
            if (m_HasDestination)
            {
                transform.position = Vector3.MoveTowards(transform.position, m_Destination, speed * Time.deltaTime);
            }
        }
    }
}
