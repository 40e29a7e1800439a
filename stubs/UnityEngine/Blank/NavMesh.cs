// Stand-in for the Unity engine: NavMeshAgent and NavMeshObstacle (the 5.x names in UnityEngine). With no navmesh
// baked, an agent steers in a straight line toward its destination at its speed, on the level it stands on (as a
// navmesh keeps it on the ground), and keeps out of the other agents' ground, as Unity's avoidance and the bodies'
// physics keep them apart: a step into another agent's footprint (the reach of its solid colliders, at least its
// radius) goes along that agent's edge instead, or is not taken.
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
            NavMeshAgent blocker = Blocker(t.position + move);
            if (blocker != null)
            {
                // Along the blocker's edge, on the side the move leans to.
                Vector3 away = t.position - blocker.transform.position;
                away.y = 0f;
                Vector3 edge = new Vector3(-away.z, 0f, away.x).normalized;
                move = edge * (Vector3.Dot(edge, move) >= 0f ? move.magnitude : -move.magnitude);
                if (Blocker(t.position + move) != null)
                {
                    m_Velocity = Vector3.zero;
                    return;
                }
            }
            t.position += move;
            m_Velocity = move / deltaTime;
        }

        // The other live agent whose footprint the point would come into (nearer than before), or null.
        private NavMeshAgent Blocker(Vector3 point)
        {
            float own = Footprint();
            foreach (NavMeshAgent other in s_Agents)
            {
                if (other == this || other.m_Destroyed || other.m_GameObject == null || !other.isActiveAndEnabled)
                {
                    continue;
                }
                Vector3 at = other.transform.position;
                Vector3 now = transform.position - at;
                Vector3 then = point - at;
                now.y = 0f;
                then.y = 0f;
                if (then.magnitude < own + other.Footprint() && then.magnitude < now.magnitude)
                {
                    return other;
                }
            }
            return null;
        }

        // How far the agent's solid colliders reach from it on the ground; at least its radius.
        private float Footprint()
        {
            float reach = m_Radius;
            foreach (Collider c in m_GameObject.GetComponentsInChildren<Collider>())
            {
                if (!c.enabled || c.isTrigger)
                {
                    continue;
                }
                Vector3 scale = c.transform.lossyScale;
                Vector3 center = c.LocalCenter;
                Vector3 half = c.LocalHalfSize;
                reach = Mathf.Max(reach, Mathf.Max((Mathf.Abs(center.x) + half.x) * Mathf.Abs(scale.x), (Mathf.Abs(center.z) + half.z) * Mathf.Abs(scale.z)));
            }
            return reach;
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
