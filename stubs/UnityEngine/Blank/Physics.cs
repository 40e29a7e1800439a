// Stand-in for the Unity engine: colliders, rigidbodies and physics queries. There is no simulation (nothing moves
// by physics, no collisions are reported); the queries are answered against the bounds of the scene's enabled colliders
// on active objects: a box collider's box, a sphere's and a capsule's bounding box, each in its object's space. After
// each physics step, a trigger collider and another collider whose bounds meet, one of them on a rigidbody, get the
// trigger messages (OnTriggerEnter, OnTriggerStay, OnTriggerExit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        [SerializeField]
        private bool m_IsTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isTrigger
        {
            get { return m_IsTrigger; }
        }

        // Every collider made (of scenes and of assets), for the trigger contacts; the destroyed ones leave it there.
        internal static readonly List<Collider> s_All = new List<Collider>();

        public Collider()
        {
            s_All.Add(this);
        }

        // The collider's box in its object's space; none (zero size) for the shapes that have no bounds here.
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalHalfSize { get { return Vector3.zero; } }
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
        }

        public Vector3 size
        {
            get { return m_Size; }
        }

        internal override Vector3 LocalCenter { get { return m_Center; } }
        internal override Vector3 LocalHalfSize { get { return m_Size * 0.5f; } }
    }

    // The colliders below are named only by the generated Lua wraps; a map or model file gives their shape.
    public sealed class SphereCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private float m_Radius = 0.5f;

        internal override Vector3 LocalCenter { get { return m_Center; } }
        internal override Vector3 LocalHalfSize { get { return new Vector3(m_Radius, m_Radius, m_Radius); } }
    }

    public sealed class CapsuleCollider : Collider
    {
        [SerializeField]
        private Vector3 m_Center;
        [SerializeField]
        private float m_Radius = 0.5f;
        [SerializeField]
        private float m_Height = 2f;
        // The axis of its height: 0 x, 1 y, 2 z.
        [SerializeField]
        private int m_Direction = 1;

        internal override Vector3 LocalCenter { get { return m_Center; } }

        internal override Vector3 LocalHalfSize
        {
            get
            {
                float h = Mathf.Max(m_Radius, m_Height * 0.5f);
                return new Vector3(m_Direction == 0 ? h : m_Radius, m_Direction == 1 ? h : m_Radius, m_Direction == 2 ? h : m_Radius);
            }
        }
    }

    public sealed class MeshCollider : Collider
    {
    }

    public sealed class CharacterController : Collider
    {
    }

    public sealed class Rigidbody : Component
    {
        [SerializeField]
        private bool m_IsKinematic;
        [SerializeField]
        private bool m_UseGravity = true;
        [SerializeField]
        private bool m_FreezeRotation;
        [SerializeField]
        private CollisionDetectionMode m_CollisionDetectionMode = CollisionDetectionMode.Discrete;

        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; }
        }

        public bool useGravity
        {
            get { return m_UseGravity; }
            set { m_UseGravity = value; }
        }

        public bool freezeRotation
        {
            get { return m_FreezeRotation; }
            set { m_FreezeRotation = value; }
        }

        public CollisionDetectionMode collisionDetectionMode
        {
            get { return m_CollisionDetectionMode; }
            set { m_CollisionDetectionMode = value; }
        }

        // Nothing can be in the way, so the body arrives where it is sent.
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collision
    {
    }

    public sealed class Physics
    {
        // The layers a query without a mask hits: all but "Ignore Raycast" (layer 2).
        public const int DefaultRaycastLayers = ~4;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // The nearest hit along the ray.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            List<RaycastHit> hits = Cast(origin, direction, maxDistance, 0f, layerMask);
            foreach (RaycastHit hit in hits)
            {
                if (hitInfo.collider == null || hit.distance < hitInfo.distance)
                {
                    hitInfo = hit;
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), DefaultRaycastLayers);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Cast(origin, direction, maxDistance, 0f, DefaultRaycastLayers).ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layermask)
        {
            return Cast(origin, direction, maxDistance, 0f, layermask).ToArray();
        }

        // A sphere swept along the ray; with no distance, the colliders the sphere overlaps where it is.
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, radius, layerMask).ToArray();
        }

        // A box swept along the ray, taken as the sphere around it.
        public static int BoxCastNonAlloc(Vector3 center, Vector3 halfExtents, Vector3 direction, RaycastHit[] results, Quaternion orientation, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = Cast(center, direction, maxDistance, halfExtents.magnitude, layerMask);
            int n = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, n);
            return n;
        }

        // Every collider (on a layer of the mask) that a sphere of that radius (0: a ray) meets when it moves from
        // origin along direction for maxDistance; a ray that starts inside a collider does not hit it.
        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, float radius, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero && maxDistance > 0f)
            {
                return hits;
            }
            foreach (GameObject go in SceneRegistry.Objects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Component component in go.m_Components.ToArray())
                {
                    Collider collider = component as Collider;
                    float distance;
                    Vector3 point;
                    if (collider != null && collider.enabled && Hits(collider, origin, dir, maxDistance, radius, out distance, out point))
                    {
                        hits.Add(new RaycastHit(collider, point, distance));
                    }
                }
            }
            return hits;
        }

        static bool Hits(Collider collider, Vector3 origin, Vector3 dir, float maxDistance, float radius, out float distance, out Vector3 point)
        {
            distance = 0f;
            point = origin;
            Transform t = collider.transform;
            float[] scale = Axes(t.lossyScale);
            float[] center = Axes(collider.LocalCenter);
            float[] half = Axes(collider.LocalHalfSize);
            float[] from = Axes(t.InverseTransformPoint(origin));
            float[] along = Axes(t.InverseTransformPoint(origin + dir) - t.InverseTransformPoint(origin));
            float enter = float.NegativeInfinity;
            float exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float extent = half[i] + radius / Mathf.Max(Mathf.Abs(scale[i]), 1E-06f);
                float min = center[i] - extent;
                float max = center[i] + extent;
                if (maxDistance <= 0f || Mathf.Abs(along[i]) < 1E-09f)
                {
                    // Where it is (no distance), or moving across this axis: the origin must be within the slab.
                    if (from[i] < min || from[i] > max)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min - from[i]) / along[i];
                float t2 = (max - from[i]) / along[i];
                enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            if (maxDistance <= 0f)
            {
                return true;
            }
            if (exit < enter || enter < 0f || enter > maxDistance)
            {
                return false;
            }
            distance = enter;
            point = origin + dir * enter;
            return true;
        }

        static float[] Axes(Vector3 v)
        {
            return new[] { v.x, v.y, v.z };
        }

        static readonly HashSet<(Collider, Collider)> s_Touching = new HashSet<(Collider, Collider)>();

        // After a physics step (EngineHost): the pairs of a trigger and another collider whose world bounds overlap, one
        // of them moving with a rigidbody (not the same one), get OnTriggerEnter when they begin to meet, OnTriggerStay
        // while they do and OnTriggerExit when they part; each side with the other's collider, on its object and on its
        // rigidbody's.
        internal static void StepTriggers()
        {
            Collider.s_All.RemoveAll(c => c.m_Destroyed);
            List<Collider> colliders = Collider.s_All.FindAll(c => c.enabled && c.m_GameObject != null && c.m_GameObject.IsLive && c.gameObject.activeInHierarchy && c.LocalHalfSize != Vector3.zero);
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        continue;
                    }
                    Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rb = b.GetComponentInParent<Rigidbody>();
                    if ((ra != null || rb != null) && ra != rb && Overlap(a, b))
                    {
                        touching.Add((a, b));
                        SendTrigger(s_Touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter", a, b);
                    }
                }
            }
            foreach ((Collider a, Collider b) in s_Touching)
            {
                if (!touching.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b))
                {
                    SendTrigger("OnTriggerExit", a, b);
                }
            }
            s_Touching.Clear();
            s_Touching.UnionWith(touching);
        }

        static void SendTrigger(string message, Collider a, Collider b)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                self.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
                Rigidbody body = self.GetComponentInParent<Rigidbody>();
                if (body != null && body.gameObject != self.gameObject)
                {
                    body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin, aMax, bMin, bMax;
            WorldBounds(a, out aMin, out aMax);
            WorldBounds(b, out bMin, out bMax);
            return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
        }

        // The world box around the collider's box (its eight corners in the world).
        static void WorldBounds(Collider c, out Vector3 min, out Vector3 max)
        {
            min = Vector3.one * float.PositiveInfinity;
            max = Vector3.one * float.NegativeInfinity;
            for (int corner = 0; corner < 8; corner++)
            {
                Vector3 h = c.LocalHalfSize;
                Vector3 local = c.LocalCenter + new Vector3((corner & 1) == 0 ? -h.x : h.x, (corner & 2) == 0 ? -h.y : h.y, (corner & 4) == 0 ? -h.z : h.z);
                Vector3 p = c.transform.TransformPoint(local);
                min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
            }
        }
    }
}
