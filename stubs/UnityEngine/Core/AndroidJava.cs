// Stand-in for the Unity engine: AndroidJavaObject/AndroidJavaClass. There is no Java VM: a Java class is a C# object
// (or a System.Type, for its static members) registered by its Java class name with EngineHost.RegisterJavaClass.
// Call/CallStatic run the stand-in's method of that name taking as many arguments; GetStatic reads its field or
// property. A result asked for as AndroidJavaObject is wrapped. A class nobody registered answers every call with the
// default value (null, 0, false) and logs an error once per member; a member missing on a registered stand-in throws
// AndroidJavaException. Replies from "Java" reach scripts through EngineHost.UnitySendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal static readonly Dictionary<string, object> s_Classes = new Dictionary<string, object>();
        static readonly HashSet<string> s_Reported = new HashSet<string>();

        internal readonly string m_ClassName;
        internal object m_Target;

        internal AndroidJavaObject(string className, object target)
        {
            m_ClassName = className;
            m_Target = target;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Invoke(methodName, args));
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Invoke(methodName, args));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return Convert<FieldType>(Read(fieldName));
        }

        /// <summary>
        /// Dispose does nothing in this stub, while Unity's releases the Java reference the object
        /// holds.
        /// </summary>
        public void Dispose()
        {
        }

        bool Missing(string member)
        {
            if (m_Target != null)
                return false;
            if (s_Reported.Add(m_ClassName + "." + member))
                Debug.LogError("AndroidJava: no stand-in registered for " + m_ClassName + " (" + member + " answers the default)");
            return true;
        }

        Type TargetType
        {
            get { return m_Target as Type ?? m_Target.GetType(); }
        }

        object Instance
        {
            get { return m_Target is Type ? null : m_Target; }
        }

        BindingFlags Flags
        {
            get { return BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (m_Target is Type ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static); }
        }

        object Invoke(string methodName, object[] args)
        {
            if (Missing(methodName))
                return null;
            args = args ?? new object[0];
            object[] plain = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                plain[i] = args[i] is AndroidJavaObject j ? j.m_Target : args[i];
            foreach (MethodInfo m in TargetType.GetMethods(Flags))
            {
                if (m.Name != methodName || m.GetParameters().Length != plain.Length)
                    continue;
                try
                {
                    return m.Invoke(m.IsStatic ? null : Instance, plain);
                }
                catch (TargetInvocationException e)
                {
                    throw new AndroidJavaException(m_ClassName + "." + methodName + ": " + e.InnerException.Message);
                }
                catch (ArgumentException)
                {
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: no method " + methodName + " taking " + plain.Length + " arguments in " + m_ClassName);
        }

        object Read(string fieldName)
        {
            if (Missing(fieldName))
                return null;
            FieldInfo f = TargetType.GetField(fieldName, Flags);
            if (f != null)
                return f.GetValue(f.IsStatic ? null : Instance);
            PropertyInfo p = TargetType.GetProperty(fieldName, Flags);
            if (p != null && p.CanRead)
                return p.GetValue(p.GetGetMethod(true).IsStatic ? null : Instance);
            throw new AndroidJavaException("java.lang.NoSuchFieldError: no field " + fieldName + " in " + m_ClassName);
        }

        static T Convert<T>(object value)
        {
            if (value == null)
                return default(T);
            if (typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(value.GetType().FullName, value);
            if (value is T t)
                return t;
            return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, Lookup(className))
        {
        }

        static object Lookup(string className)
        {
            object target;
            s_Classes.TryGetValue(className, out target);
            return target;
        }
    }
}
