// Stand-in for the Unity engine: GameObject (components, activation, find by name/path/tag, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal bool m_IsAsset;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        internal GameObject(string name, params Type[] components)
        {
            base.name = name ?? "";
            m_IsAsset = Assets.BuildingAsset;
            bool rect = false;
            if (components != null)
                foreach (Type t in components)
                    rect |= t == typeof(RectTransform) || Lifecycle.RequiresRectTransform(t);
            Transform tr = rect ? new RectTransform() : new Transform();
            tr.m_GameObject = this;
            m_Components.Add(tr);
            if (!m_IsAsset)
                SceneRegistry.Add(this);
            if (components != null)
                foreach (Type t in components)
                    if (t != typeof(Transform) && t != typeof(RectTransform))
                        AddComponent(t);
        }

        internal bool IsLive
        {
            get { return !m_IsAsset && !m_Destroyed; }
        }

        public Transform transform
        {
            get { return m_Components.Count > 0 ? m_Components[0] as Transform : null; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is kept in this stub, while Unity accepts only layers in the range 0 to 31 and
        /// reports an error for others.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, and null becomes "Untagged", unlike Unity, which throws for
        /// a tag that is not defined in the tag manager.
        /// </summary>
        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value ?? "Untagged"; }
        }

        /// <summary>
        /// A plain string comparison in this stub, while Unity reports an error when the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parent;
                return m_Active && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            Lifecycle.SetActive(this, value);
        }

        // ---- components ----

        public Component AddComponent(Type componentType)
        {
            return Lifecycle.AddComponent(this, componentType);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Lifecycle.AddComponent(this, typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t)
                    return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t)
                    list.Add(t);
            return list.ToArray();
        }

        // Self first, then children depth first; objects inactive in the hierarchy are skipped unless includeInactive.
        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (Transform t in transform.SelfAndDescendants(includeInactive))
                foreach (Component c in t.gameObject.m_Components)
                    if (c is T found)
                        return found;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (Transform t in transform.SelfAndDescendants(includeInactive))
                foreach (Component c in t.gameObject.m_Components)
                    if (c is T found)
                        list.Add(found);
            return list.ToArray();
        }

        // Self, then the parents; only objects active in the hierarchy.
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy)
                    continue;
                foreach (Component c in t.gameObject.m_Components)
                    if (c is T found)
                        return found;
            }
            return default(T);
        }

        // ---- messages ----

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = activeInHierarchy && Messages.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy)
                    received |= Messages.Send(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----

        // A name finds any active object of that name; a path "a/b/c" finds an active object named "a"
        // (a root when the path starts with '/') and descends by child names.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            bool rootOnly = name[0] == '/';
            string[] parts = name.Trim('/').Split('/');
            string rest = parts.Length > 1 ? string.Join("/", parts, 1, parts.Length - 1) : null;
            foreach (GameObject root in SceneRegistry.Roots())
            {
                foreach (Transform t in root.transform.SelfAndDescendants(false))
                {
                    if (rootOnly && t.parent != null)
                        break;
                    if (t.name != parts[0])
                        continue;
                    Transform hit = rest == null ? t : t.Find(rest);
                    if (hit != null && hit.gameObject.activeInHierarchy)
                        return hit.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject root in SceneRegistry.Roots())
                foreach (Transform t in root.transform.SelfAndDescendants(false))
                    if (t.gameObject.m_Tag == tag)
                        return t.gameObject;
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed)
                return;
            Lifecycle.DestroyGameObject(this);
        }
    }
}
