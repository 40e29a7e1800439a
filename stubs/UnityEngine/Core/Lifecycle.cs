// Stand-in for the Unity engine: the script lifecycle (Awake/OnEnable/OnDisable/OnDestroy), messages by name, the scene registry.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static bool RequiresRectTransform(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 == typeof(RectTransform) || r.m_Type1 == typeof(RectTransform))
                    return true;
            return false;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null)
                throw new ArgumentNullException("componentType");
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform))
                    EnsureRectTransform(go);
                return go.transform;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add '" + type.FullName + "' to " + go.name);
                return null;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type req in new[] { r.m_Type0, r.m_Type1 })
                {
                    if (req == null)
                        continue;
                    if (req == typeof(RectTransform))
                        EnsureRectTransform(go);
                    else if (go.GetComponent(req) == null && !req.IsAbstract && !typeof(Transform).IsAssignableFrom(req))
                        AddComponent(go, req);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && go.IsLive && go.activeInHierarchy)
            {
                Awake(mb);
                if (mb.m_Enabled && !mb.m_Destroyed && go.activeInHierarchy)
                    Enable(mb);
            }
            return c;
        }

        // Gives a game object a RectTransform in place of its Transform, keeping place and children.
        internal static void EnsureRectTransform(GameObject go)
        {
            Transform old = go.transform;
            if (old is RectTransform)
                return;
            RectTransform rt = new RectTransform();
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            if (old.m_Parent != null)
                old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (Transform c in old.m_Children)
            {
                c.m_Parent = rt;
                rt.m_Children.Add(c);
            }
            old.m_Children.Clear();
            old.m_Destroyed = true;
            go.m_Components[0] = rt;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.m_Awoken)
                return;
            mb.m_Awoken = true;
            PlayerLoop.Register(mb);
            Messages.Call(mb, "Awake");
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled)
                return;
            mb.m_OnEnableCalled = true;
            Messages.Call(mb, "OnEnable");
            if (!mb.m_Started && !mb.m_StartQueued)
            {
                mb.m_StartQueued = true;
                PlayerLoop.QueueStart(mb);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled)
                return;
            mb.m_OnEnableCalled = false;
            Messages.Call(mb, "OnDisable");
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_Active == value)
                return;
            bool was = go.activeInHierarchy;
            go.m_Active = value;
            HierarchyActivationChanged(go, was);
        }

        internal static void HierarchyActivationChanged(GameObject go, bool wasActive)
        {
            if (!go.IsLive || go.activeInHierarchy == wasActive)
                return;
            Refresh(go);
        }

        // Brings every script under go in line with its object's activation: Awake and OnEnable for the
        // newly active, OnDisable (and an end to coroutines) for the newly inactive.
        internal static void Refresh(GameObject go)
        {
            List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants(true));
            foreach (Transform t in all)
            {
                GameObject g = t.m_GameObject;
                foreach (Component c in g.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed || mb.m_GameObject != g || !g.IsLive)
                        continue;
                    if (g.activeInHierarchy)
                    {
                        if (!mb.m_Awoken)
                            Awake(mb);
                        if (mb.m_Enabled && !mb.m_Destroyed && g.activeInHierarchy)
                            Enable(mb);
                    }
                    else
                    {
                        Disable(mb);
                        Coroutines.Stop(mb, null);
                    }
                }
            }
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.m_Awoken || mb.m_GameObject == null || !mb.m_GameObject.IsLive || !mb.m_GameObject.activeInHierarchy)
                return;
            if (mb.m_Enabled)
                Enable(mb);
            else
                Disable(mb);
        }

        // OnDisable and OnDestroy of one component about to go.
        internal static void TearDown(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null)
                return;
            Disable(mb);
            if (mb.m_Awoken)
                Messages.Call(mb, "OnDestroy");
            Coroutines.Stop(mb, null);
            Invokes.Cancel(mb, null);
        }

        internal static void DestroyGameObject(GameObject go)
        {
            List<Transform> all = new List<Transform>(go.transform.SelfAndDescendants(true));
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    if (c is MonoBehaviour mb)
                        Disable(mb);
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    if (!c.m_Destroyed)
                        TearDown(c);
            Transform root = go.transform;
            if (root.m_Parent != null)
            {
                root.m_Parent.m_Children.Remove(root);
                root.m_Parent = null;
            }
            foreach (Transform t in all)
            {
                foreach (Component c in t.m_GameObject.m_Components)
                    c.m_Destroyed = true;
                t.m_GameObject.m_Destroyed = true;
                SceneRegistry.Remove(t.m_GameObject);
            }
        }
    }

    // Finds a script's methods by name, as the engine does for its messages (private ones included).
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

        // paramCount 0 or 1 asks for that count first and falls back to the other; -1 prefers 0.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            (Type, string, int) key = (type, name, paramCount);
            MethodInfo found;
            if (s_Cache.TryGetValue(key, out found))
                return found;
            int first = paramCount == 1 ? 1 : 0;
            found = Search(type, name, first) ?? Search(type, name, 1 - first);
            s_Cache[key] = found;
            return found;
        }

        static MethodInfo Search(Type type, string name, int count)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == count)
                        return m;
            }
            return null;
        }

        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null || m.GetParameters().Length != 0)
                return null;
            return Invoke(m, mb, null);
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Calls methodName on every script of go; true when at least one had it.
        internal static bool Send(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                    continue;
                MethodInfo m = FindMethod(mb.GetType(), methodName, value == null ? 0 : 1);
                if (m == null)
                    continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value))
                    continue;
                received = true;
                object[] args = null;
                if (ps.Length == 1)
                {
                    object v = value;
                    if (v == null && ps[0].ParameterType.IsValueType)
                        v = Activator.CreateInstance(ps[0].ParameterType);
                    args = new object[] { v };
                }
                Invoke(m, mb, args);
            }
            return received;
        }
    }

    // The game objects of the running scene (prefab assets are not in it).
    internal static class SceneRegistry
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();

        internal static void Add(GameObject go)
        {
            s_Objects.Add(go);
        }

        // By reference: a destroyed object equals no object (Unity's destroyed-equals-null), so List.Remove would keep it.
        internal static void Remove(GameObject go)
        {
            int i = s_Objects.FindIndex(g => ReferenceEquals(g, go));
            if (i >= 0)
                s_Objects.RemoveAt(i);
        }

        // Every live object of the scene, as a copy that may be walked while objects come and go.
        internal static List<GameObject> Objects()
        {
            return s_Objects.FindAll(go => !go.m_Destroyed);
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
                if (go.transform.m_Parent == null && !go.m_Destroyed)
                    roots.Add(go);
            return roots;
        }

        // Moves a tree into the scene (when parented under a scene object) or out of it.
        internal static void SetAssetTree(Transform root, bool asset)
        {
            foreach (Transform t in root.SelfAndDescendants(true))
            {
                GameObject g = t.m_GameObject;
                if (g.m_IsAsset == asset)
                    continue;
                g.m_IsAsset = asset;
                if (asset)
                    s_Objects.Remove(g);
                else
                    s_Objects.Add(g);
            }
        }
    }
}
