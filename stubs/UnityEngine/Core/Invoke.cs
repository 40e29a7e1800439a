// Stand-in for the Unity engine: MonoBehaviour.Invoke/InvokeRepeating timers, run by the player loop after Update.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Invokes
    {
        sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string name;
            internal float at;
            internal float repeat;
            internal bool cancelled;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string name, float delay, float repeat)
        {
            s_Entries.Add(new Entry { owner = owner, name = name, at = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string name)
        {
            foreach (Entry e in s_Entries)
                if (e.owner == (object)owner && (name == null || e.name == name))
                    e.cancelled = true;
            s_Entries.RemoveAll(e => e.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (Entry e in s_Entries)
                if (!e.cancelled && e.owner == (object)owner && (name == null || e.name == name))
                    return true;
            return false;
        }

        internal static void Run()
        {
            foreach (Entry e in s_Entries.ToArray())
            {
                if (e.cancelled)
                    continue;
                if (e.owner.m_Destroyed)
                {
                    e.cancelled = true;
                    continue;
                }
                if (Time.time < e.at)
                    continue;
                if (e.repeat > 0f)
                    e.at += e.repeat;
                else
                    e.cancelled = true;
                MethodInfo m = Messages.FindMethod(e.owner.GetType(), e.name, 0);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
                    e.cancelled = true;
                    continue;
                }
                Messages.Invoke(m, e.owner, null);
            }
            s_Entries.RemoveAll(e => e.cancelled);
        }
    }
}
