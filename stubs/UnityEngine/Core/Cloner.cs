// Stand-in for the Unity engine: Object.Instantiate as a deep clone of a game object tree.
// Each component is constructed anew and receives the values of its serialized fields (public or
// [SerializeField], not [NonSerialized]): values and structs as they are, arrays, List<T> and [Serializable]
// classes copied deeply, references to engine objects inside the cloned tree remapped to their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = Assets.BuildingAsset;
            Assets.BuildingAsset = true;
            GameObject root;
            try
            {
                root = CloneTree(srcGo.transform, null, map);
            }
            finally
            {
                Assets.BuildingAsset = wasBuilding;
            }
            foreach (KeyValuePair<Object, Object> p in map)
                if (p.Key is Component)
                    CopyFields(p.Key, p.Value, map, 0);

            Transform rt = root.transform;
            Transform src = srcGo.transform;
            rt.m_LocalScale = src.m_LocalScale;
            rt.m_LocalPosition = position ?? src.position;
            rt.m_LocalRotation = rotation ?? src.rotation;
            root.name = srcGo.name + "(Clone)";
            if (!wasBuilding)
            {
                SceneRegistry.SetAssetTree(rt, false);
                Lifecycle.Refresh(root);
            }
            Object result;
            map.TryGetValue(original, out result);
            return result;
        }

        static void Attach(Transform child, Transform parent)
        {
            child.m_Parent = parent;
            parent.m_Children.Add(child);
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject sg = src.m_GameObject;
            GameObject g = src is RectTransform ? new GameObject(sg.name, typeof(RectTransform)) : new GameObject(sg.name);
            g.m_Active = sg.m_Active;
            g.layer = sg.layer;
            g.tag = sg.tag;
            map[sg] = g;
            map[src] = g.transform;
            foreach (Component c in sg.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = g;
                g.m_Components.Add(copy);
                map[c] = copy;
            }
            if (parent != null)
                Attach(g.transform, parent);
            foreach (Transform child in src.m_Children)
                if (!child.m_Destroyed)
                    CloneTree(child, g.transform, map);
            return g;
        }

        // The fields the engine serializes for a type, base classes included.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
                return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    if (IsSerializableType(f.FieldType))
                        list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal))
                return true;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsPointer || t == typeof(object))
                return false;
            // Element types go through this same test, so arrays and lists nested in one another
            // count as serialized and get copied here, though Unity does not serialize nested
            // containers.
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsValueType)
                return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
        }

        static object CopyValue(object v, Type declared, Dictionary<Object, Object> map, int depth)
        {
            // Null stays null in this stub, while Unity's serializer never keeps a null
            // [Serializable] class field and gives the clone a new instance there.
            if (v == null)
                return null;
            if (v is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            // Copies follow the value's runtime type, so a derived class keeps its own fields
            // here, where Unity serializes a plain field by its declared type and drops the
            // derived data.
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType)
                return v;
            if (depth > 10)
                return null;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object e in (IList)v)
                    list.Add(CopyValue(e, et, map, depth + 1));
                return list;
            }
            object obj = New(t);
            CopyFields(v, obj, map, depth + 1);
            return obj;
        }

        internal static object New(Type t)
        {
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(t, true);
            return RuntimeHelpers.GetUninitializedObject(t);
        }
    }
}
