// Stand-in for the Unity engine: UnityEngine.Object (identity, destroyed-equals-null, Destroy, Instantiate).
using System;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        int m_InstanceID = ++s_NextId;
        string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DontDestroy;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null)
                return false;
            return this == o;
        }

        public override string ToString()
        {
            return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn)
                return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // ---- destruction ----

        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
                return;
            PlayerLoop.ScheduleDestroy(obj, 0f);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// In this stub, allowDestroyingAssets is ignored, so assets are destroyed like any other
        /// object. Unity refuses to destroy an asset, and logs an error, unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj))
                return;
            obj.DestroyNow();
        }

        // Runs the teardown of this object (OnDisable/OnDestroy for components, recursion for game objects).
        internal virtual void DestroyNow()
        {
            m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target))
                return;
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                if (go.transform.parent != null)
                    Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                else
                    go.m_DontDestroy = true;
            }
            else
                target.m_DontDestroy = true;
        }

        // ---- finding ----

        // The first component (or game object) of that type on an active object of the scene.
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject root in SceneRegistry.Roots())
            {
                foreach (Transform t in root.transform.SelfAndDescendants(false))
                {
                    if (type.IsInstanceOfType(t.gameObject))
                        return t.gameObject;
                    foreach (Component c in t.gameObject.m_Components)
                        if (type.IsInstanceOfType(c))
                            return c;
                }
            }
            return null;
        }

        // ---- instantiation ----

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        // Copy of a plain (non-scene) object such as a material or a text asset.
        internal virtual Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_InstanceID = ++s_NextId;
            copy.m_DontDestroy = false;
            return copy;
        }
    }
}
