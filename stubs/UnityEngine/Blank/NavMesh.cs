// Stand-in for the Unity engine: NavMeshAgent and NavMeshObstacle (the 5.x names in UnityEngine). With no navmesh
// baked, an agent steers in a straight line toward its destination at its speed, on the level it stands on (as a
// navmesh keeps it on the ground).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        private static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();

        [SerializeField]
        private float m_Speed = 3.5f;
        [SerializeField]
        private float m_StoppingDistance;
        [SerializeField]
        private bool m_AutoBraking = true;
        [SerializeField]
        private float m_Radius = 0.5f;
        [SerializeField]
        private float m_Height = 2f;
        [SerializeField]
        private ObstacleAvoidanceType m_ObstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        private Vector3 m_Destination;
        private bool m_HasDestination;
        private bool m_Stopped;
        private Vector3 m_Velocity;

        public NavMeshAgent()
        {
            s_Agents.Add(this);
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public float stoppingDistance
        {
            get { return m_StoppingDistance; }
            set { m_StoppingDistance = value; }
        }

        public bool autoBraking
        {
            get { return m_AutoBraking; }
            set { m_AutoBraking = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public ObstacleAvoidanceType obstacleAvoidanceType
        {
            get { return m_ObstacleAvoidanceType; }
            set { m_ObstacleAvoidanceType = value; }
        }

        public Vector3 destination
        {
            get { return m_HasDestination ? m_Destination : transform.position; }
            set
            {
                m_Destination = value;
                m_HasDestination = true;
            }
        }

        // The velocity of the last step.
        public Vector3 velocity
        {
            get { return m_Velocity; }
        }

        // Full speed toward the destination while it is farther than the stopping distance.
        public Vector3 desiredVelocity
        {
            get
            {
                if (!isActiveAndEnabled || m_Stopped || !m_HasDestination)
                {
                    return Vector3.zero;
                }
                Vector3 to = m_Destination - transform.position;
                to.y = 0f;
                float distance = to.magnitude;
                if (distance <= m_StoppingDistance || distance < 1E-05f)
                {
                    return Vector3.zero;
                }
                return to / distance * m_Speed;
            }
        }

        // The straight-line distance left to the destination; 0 with none.
        public float remainingDistance
        {
            get { return m_HasDestination ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        public void Stop()
        {
            m_Stopped = true;
            m_Velocity = Vector3.zero;
        }

        public void Resume()
        {
            m_Stopped = false;
        }

        // Moves every live, active and enabled agent one frame: called by the player loop after Update.
        internal static void StepAll(float deltaTime)
        {
            s_Agents.RemoveAll(a => a.m_Destroyed);
            foreach (NavMeshAgent agent in s_Agents.ToArray())
            {
                if (agent.m_GameObject != null && agent.isActiveAndEnabled)
                {
                    agent.Step(deltaTime);
                }
                else
                {
                    agent.m_Velocity = Vector3.zero;
                }
            }
        }

        private void Step(float deltaTime)
        {
            Vector3 move = desiredVelocity * deltaTime;
            if (move == Vector3.zero || deltaTime <= 0f)
            {
                m_Velocity = Vector3.zero;
                return;
            }
            Transform t = transform;
            Vector3 to = m_Destination - t.position;
            to.y = 0f;
            float left = to.magnitude - m_StoppingDistance;
            if (move.magnitude > left)
            {
                move = move.normalized * left;
            }
            t.position += move;
            m_Velocity = move / deltaTime;
        }
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
    }
}
