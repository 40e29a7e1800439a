// Stand-in for the LuaFramework core: the C# to Lua call helpers and small framework utilities.
using System;
using System.Globalization;
using System.IO;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Calls into Lua go through the LuaManager's state.
    /// - A function named by a dotted path ("LuaUIManager.Open", or a global such as
    ///   "MaxLvupingCount") is called with the given arguments.
    /// - A function of a table (CallMethodP(table, "close", ...)) is called as a method: the table
    ///   comes first, then the arguments, as Lua's table:close(...) would. A null table means the
    ///   name is a dotted path as above.
    /// - A single null passed for the arguments is one nil argument.
    /// The "P" calls are protected: a missing function is logged as a warning and a Lua error as
    /// an error, and both give default(T). Results come back as Lua gives them (integers long,
    /// numbers double) and are converted to the T asked for: numbers and numeric text by value,
    /// bool by Lua truth (only nil and false are false), string by the value's invariant text.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Calls module.func(args) and returns Lua's results; unlike the "P" calls, a Lua error
        /// reaches the caller as an exception. Null when Lua or the function is missing.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaState lua = State(module + "." + func);
            if (lua == null)
            {
                return null;
            }
            LuaFunction function = lua.GetFunction(module + "." + func);
            if (function == null)
            {
                Debug.LogWarning("Util: no Lua function " + module + "." + func);
                return null;
            }
            try
            {
                return function.Call(Args(args));
            }
            finally
            {
                function.Dispose();
            }
        }

        public static void CallMethodP(string funcName, params object[] args)
        {
            Call(null, funcName, args);
        }

        public static void CallMethodP(LuaTable table, string funcName, params object[] args)
        {
            Call(table, funcName, args);
        }

        public static void CallMethodP(LuaFunction func, params object[] args)
        {
            if (func == null)
            {
                return;
            }
            try
            {
                func.Call(Args(args));
            }
            catch (Exception e)
            {
                Debug.LogError("Util: Lua callback failed: " + e.Message);
            }
        }

        public static T CallMethodPRet<T>(string funcName, params object[] args)
        {
            return ConvertResult<T>(Call(null, funcName, args), funcName);
        }

        public static T CallMethodPRet<T>(LuaTable table, string funcName, params object[] args)
        {
            return ConvertResult<T>(Call(table, funcName, args), funcName);
        }

        public static bool CallMethodPRetBool(LuaTable table, string funcName, object arg)
        {
            return ConvertResult<bool>(Call(table, funcName, new object[] { arg }), funcName);
        }

        public static LuaTable CallMethodPRetLuaTablle(string funcName, params object[] args)
        {
            return ConvertResult<LuaTable>(Call(null, funcName, args), funcName);
        }

        /// <summary>
        /// Releases the Lua reference and clears the variable; a null one is left alone.
        /// </summary>
        public static void SafeRelease(ref LuaTable luaRef)
        {
            if (luaRef != null)
            {
                luaRef.Dispose();
                luaRef = null;
            }
        }

        /// <summary>
        /// The framework needs a writable data folder (Application.persistentDataPath); false,
        /// with an error logged, when it is unset or cannot be created.
        /// </summary>
        public static bool CheckEnvironment()
        {
            string dataPath = Application.persistentDataPath;
            if (string.IsNullOrEmpty(dataPath))
            {
                Debug.LogError("Util: no persistent data path");
                return false;
            }
            try
            {
                Directory.CreateDirectory(dataPath);
            }
            catch (Exception e)
            {
                Debug.LogError("Util: persistent data path " + dataPath + " is not usable: " + e.Message);
                return false;
            }
            return true;
        }

        private static object[] Call(LuaTable table, string funcName, object[] args)
        {
            LuaState lua = State(funcName);
            if (lua == null)
            {
                return null;
            }
            LuaFunction function = table != null ? table.GetLuaFunction(funcName) : lua.GetFunction(funcName);
            if (function == null)
            {
                Debug.LogWarning("Util: no Lua function " + funcName);
                return null;
            }
            object[] callArgs = Args(args);
            if (table != null)
            {
                object[] withSelf = new object[callArgs.Length + 1];
                withSelf[0] = table;
                Array.Copy(callArgs, 0, withSelf, 1, callArgs.Length);
                callArgs = withSelf;
            }
            try
            {
                return function.Call(callArgs);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("Util: Lua {0} failed: {1}", funcName, e.Message));
                return null;
            }
            finally
            {
                function.Dispose();
            }
        }

        private static LuaState State(string funcName)
        {
            LuaManager manager = AppFacade.Instance.GetManager<LuaManager>(ManagerName.Lua);
            LuaState lua = manager != null ? manager.State : null;
            if (lua == null)
            {
                Debug.LogWarning("Util: Lua is not running, " + funcName + " not called");
            }
            return lua;
        }

        private static object[] Args(object[] args)
        {
            return args ?? new object[] { null };
        }

        private static T ConvertResult<T>(object[] results, string funcName)
        {
            object value = results != null && results.Length > 0 ? results[0] : null;
            if (value is T)
            {
                return (T)value;
            }
            if (value == null)
            {
                return default(T);
            }
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)true;
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("Util: Lua {0} gave {1}, not a {2}: {3}", funcName, value, typeof(T).Name, e.Message));
                return default(T);
            }
        }
    }
}
