// Stand-in for the ToLua runtime: the translator that gives each C# object pushed to Lua an id held by its userdata.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LuaInterface
{
    /// <summary>
    /// Objects by id. A reference (or an enum value) keeps its id while its userdata lives, so the
    /// same object comes back to Lua as the same userdata; other value types get a fresh id per push.
    /// </summary>
    internal sealed class ObjectTranslator
    {
        sealed class KeyComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                if (a is Enum || b is Enum)
                {
                    return a != null && a.Equals(b);
                }
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }

        readonly List<object> objects = new List<object>();
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(new KeyComparer());

        internal static bool Shares(object o)
        {
            return !(o is ValueType) || o is Enum;
        }

        internal bool TryGetId(object o, out int id)
        {
            return ids.TryGetValue(o, out id);
        }

        internal int Add(object o)
        {
            int id;
            if (free.Count > 0)
            {
                id = free.Pop();
                objects[id] = o;
            }
            else
            {
                id = objects.Count;
                objects.Add(o);
            }
            if (Shares(o))
            {
                ids[o] = id;
            }
            return id;
        }

        internal object Get(int id)
        {
            return id >= 0 && id < objects.Count ? objects[id] : null;
        }

        /// <summary>SetBack: a value type changed in C# replaces the copy its userdata holds.</summary>
        internal void Replace(int id, object o)
        {
            if (id >= 0 && id < objects.Count)
            {
                objects[id] = o;
            }
        }

        /// <summary>The userdata of id was collected.</summary>
        internal void Remove(int id)
        {
            if (id < 0 || id >= objects.Count)
            {
                return;
            }
            object o = objects[id];
            int current;
            if (o != null && Shares(o) && ids.TryGetValue(o, out current) && current == id)
            {
                ids.Remove(o);
            }
            objects[id] = null;
            free.Push(id);
        }
    }
}
