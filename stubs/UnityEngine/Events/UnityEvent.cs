// Stand-in for the Unity engine: UnityEventBase, UnityEvent and UnityEvent<T0>/<T0,T1>, listener lists called in order,
// after the persistent calls a prefab sets (a target object and the name of its method).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>
    /// Listeners are kept in the order they were added. Invoke calls a snapshot of the list, so a
    /// listener added or removed while the event runs takes effect from the next Invoke on.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        // Set in a prefab; Instantiate carries them over to the copy, with their targets in the copy.
        [SerializeField]
        private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void AddPersistentCall(Object target, string methodName, string argument, Object objectArgument = null)
        {
            PersistentCall call = new PersistentCall();
            call.m_Target = target;
            call.m_MethodName = methodName;
            call.m_Argument = argument;
            call.m_ObjectArgument = objectArgument;
            m_PersistentCalls.Add(call);
        }

        // Calls each persistent call's method on its target: with its own argument when it has one (a method of one
        // int, float, bool or string parameter, or of one parameter its object argument is), else with the event's
        // arguments when it takes them, else with none.
        // What a method throws goes on as it was thrown (not wrapped by the reflection call), as a listener's does.
        protected void InvokePersistent(params object[] args)
        {
            try
            {
                InvokePersistentCalls(args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        void InvokePersistentCalls(object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null)
                {
                    continue;
                }
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                MethodInfo m;
                if (call.m_ObjectArgument != null)
                {
                    m = Array.Find(call.m_Target.GetType().GetMethods(flags), x => x.Name == call.m_MethodName && Takes(x, new object[] { call.m_ObjectArgument }));
                    m.Invoke(call.m_Target, new object[] { call.m_ObjectArgument });
                }
                else if (call.m_Argument != null)
                {
                    m = Array.Find(call.m_Target.GetType().GetMethods(flags), x => x.Name == call.m_MethodName && x.GetParameters().Length == 1);
                    m.Invoke(call.m_Target, new object[] { Convert.ChangeType(call.m_Argument, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) });
                }
                else if ((m = Array.Find(call.m_Target.GetType().GetMethods(flags), x => x.Name == call.m_MethodName && Takes(x, args))) != null)
                {
                    m.Invoke(call.m_Target, args);
                }
                else if ((m = call.m_Target.GetType().GetMethod(call.m_MethodName, flags, null, Type.EmptyTypes, null)) != null)
                {
                    m.Invoke(call.m_Target, null);
                }
            }
        }

        // Whether the method takes these arguments (a null one fits any parameter that is not a value type).
        static bool Takes(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length != args.Length)
                return false;
            for (int i = 0; i < ps.Length; i++)
                if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i]))
                    return false;
            return true;
        }

        protected void AddCall(Delegate call)
        {
            if (call != null)
            {
                m_Calls.Add(call);
            }
        }

        protected void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        protected Delegate[] GetCalls()
        {
            return m_Calls.ToArray();
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveCall(call);
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate call in GetCalls())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (Delegate call in GetCalls())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0, T1> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0, T1 arg1)
        {
            InvokePersistent(arg0, arg1);
            foreach (Delegate call in GetCalls())
            {
                ((UnityAction<T0, T1>)call)(arg0, arg1);
            }
        }
    }

    [Serializable]
    public class PersistentCall
    {
        public Object m_Target;
        public string m_MethodName;
        // The call's own argument (null: the event's).
        public string m_Argument;
        // The call's own argument when it is an object.
        public Object m_ObjectArgument;
    }
}
