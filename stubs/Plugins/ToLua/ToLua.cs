// Stand-in for the ToLua runtime: ToLua, the conversions between the Lua stack and C# values that the wraps call.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace LuaInterface
{
    /// <summary>
    /// Whole numbers go to Lua as integers, other numbers as floats; C# objects as userdata of
    /// their class (the same object as the same userdata); Vector2/Vector3/Color as tables with
    /// their fields. From Lua: integers come back as long, floats as double, tables as LuaTable,
    /// functions as LuaFunction, userdata as the C# object. The Check functions throw a
    /// LuaException, which the wrap's catch turns into a Lua error.
    /// </summary>
    public static class ToLua
    {
        internal static bool TryGetId(IntPtr L, int idx, out int id)
        {
            id = -1;
            if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || (ulong)LuaDLL.lua_rawlen(L, idx) != 4)
            {
                return false;
            }
            id = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx));
            return true;
        }

        public static object ToObject(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaDLL.lua_toboolean(L, idx);
                case LuaTypes.LUA_TNUMBER:
                    if (LuaDLL.lua_isinteger(L, idx) != 0)
                    {
                        int isnum;
                        return LuaDLL.lua_tointegerx(L, idx, out isnum);
                    }
                    return LuaDLL.lua_tonumber(L, idx);
                case LuaTypes.LUA_TSTRING:
                    return LuaDLL.lua_tostring(L, idx);
                case LuaTypes.LUA_TTABLE:
                    {
                        LuaState state = LuaState.Get(L);
                        return new LuaTable(state, state.MakeRef(L, idx));
                    }
                case LuaTypes.LUA_TFUNCTION:
                    {
                        LuaState state = LuaState.Get(L);
                        return new LuaFunction(state, state.MakeRef(L, idx));
                    }
                case LuaTypes.LUA_TUSERDATA:
                    {
                        int id;
                        return TryGetId(L, idx, out id) ? LuaState.Get(L).translator.Get(id) : null;
                    }
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaDLL.lua_touserdata(L, idx);
                default:
                    return null;
            }
        }

        public static object ToVarObject(IntPtr L, int idx)
        {
            return ToObject(L, idx);
        }

        public static string ToString(IntPtr L, int idx)
        {
            return LuaDLL.lua_tostring(L, idx);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                throw new LuaException(string.Format("no overload takes '{0}' arguments (expected {1})", n, count));
            }
        }

        public static string CheckString(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return null;
                case LuaTypes.LUA_TSTRING:
                case LuaTypes.LUA_TNUMBER:
                    return LuaDLL.lua_tostring(L, idx);
                default:
                    throw LuaDLL.ArgError(L, idx, "string");
            }
        }

        /// <summary>The value at idx as a t: nil gives null (reference types), a Lua function a delegate of t.</summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            idx = LuaDLL.lua_absindex(L, idx);
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    if (t.IsValueType && Nullable.GetUnderlyingType(t) == null)
                    {
                        break;
                    }
                    return null;
                case LuaTypes.LUA_TUSERDATA:
                    {
                        object o = ToObject(L, idx);
                        if (o == null || t.IsInstanceOfType(o))
                        {
                            return o;
                        }
                        break;
                    }
                case LuaTypes.LUA_TFUNCTION:
                    if (t == typeof(LuaFunction) || t == typeof(object))
                    {
                        return ToObject(L, idx);
                    }
                    if (typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate))
                    {
                        return DelegateFactory.CreateDelegate(t, ToLuaFunction(L, idx));
                    }
                    break;
                case LuaTypes.LUA_TTABLE:
                    if (t == typeof(LuaTable) || t == typeof(object))
                    {
                        return ToObject(L, idx);
                    }
                    if (t == typeof(UnityEngine.Vector3))
                    {
                        return ToVector3(L, idx);
                    }
                    if (t == typeof(UnityEngine.Vector2))
                    {
                        return ToVector2(L, idx);
                    }
                    if (t == typeof(UnityEngine.Color))
                    {
                        return ToColor(L, idx);
                    }
                    if (t.IsArray)
                    {
                        return TableToArray(L, idx, t.GetElementType());
                    }
                    break;
                case LuaTypes.LUA_TNUMBER:
                    if (t == typeof(object))
                    {
                        return ToObject(L, idx);
                    }
                    if (t.IsEnum)
                    {
                        return Enum.ToObject(t, (long)LuaDLL.lua_tonumber(L, idx));
                    }
                    if (TypeChecker.IsNumber(t))
                    {
                        return Convert.ChangeType(ToObject(L, idx), t, CultureInfo.InvariantCulture);
                    }
                    break;
                case LuaTypes.LUA_TSTRING:
                    if (t == typeof(string) || t == typeof(object))
                    {
                        return LuaDLL.lua_tostring(L, idx);
                    }
                    break;
                case LuaTypes.LUA_TBOOLEAN:
                    if (t == typeof(bool) || t == typeof(object))
                    {
                        return LuaDLL.lua_toboolean(L, idx);
                    }
                    break;
            }
            throw LuaDLL.ArgError(L, idx, t.FullName);
        }

        /// <summary>A Unity object of type t; a destroyed one reads as null, as Unity's == says.</summary>
        public static UnityEngine.Object CheckUnityObject(IntPtr L, int idx, Type t)
        {
            UnityEngine.Object o = (UnityEngine.Object)CheckObject(L, idx, t);
            return o == null ? null : o;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TFUNCTION ? (LuaFunction)ToObject(L, idx) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return null;
                case LuaTypes.LUA_TFUNCTION:
                    return (LuaFunction)ToObject(L, idx);
                default:
                    throw LuaDLL.ArgError(L, idx, "function");
            }
        }

        public static LuaTable CheckLuaTable(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return null;
                case LuaTypes.LUA_TTABLE:
                    return (LuaTable)ToObject(L, idx);
                default:
                    throw LuaDLL.ArgError(L, idx, "table");
            }
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int idx)
        {
            return (T[])CheckArray(L, idx, typeof(T));
        }

        public static T[] CheckNumberArray<T>(IntPtr L, int idx)
        {
            return (T[])CheckArray(L, idx, typeof(T));
        }

        static Array CheckArray(IntPtr L, int idx, Type element)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return null;
                case LuaTypes.LUA_TTABLE:
                    return TableToArray(L, idx, element);
                case LuaTypes.LUA_TUSERDATA:
                    Array a = ToObject(L, idx) as Array;
                    if (a != null && element.MakeArrayType().IsInstanceOfType(a))
                    {
                        return a;
                    }
                    break;
            }
            throw LuaDLL.ArgError(L, idx, element.FullName + "[]");
        }

        static Array TableToArray(IntPtr L, int idx, Type element)
        {
            idx = LuaDLL.lua_absindex(L, idx);
            int n = (int)(ulong)LuaDLL.lua_rawlen(L, idx);
            Array a = Array.CreateInstance(element, n);
            for (int i = 0; i < n; i++)
            {
                LuaDLL.lua_rawgeti(L, idx, i + 1);
                try
                {
                    a.SetValue(CheckObject(L, -1, element), i);
                }
                finally
                {
                    LuaDLL.lua_pop(L, 1);
                }
            }
            return a;
        }

        static float Field(IntPtr L, int idx, string name)
        {
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, idx);
            float f = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_pop(L, 1);
            return f;
        }

        public static UnityEngine.Vector3 ToVector3(IntPtr L, int idx)
        {
            idx = LuaDLL.lua_absindex(L, idx);
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TTABLE)
            {
                return new UnityEngine.Vector3(Field(L, idx, "x"), Field(L, idx, "y"), Field(L, idx, "z"));
            }
            if (type == LuaTypes.LUA_TUSERDATA && ToObject(L, idx) is UnityEngine.Vector3)
            {
                return (UnityEngine.Vector3)ToObject(L, idx);
            }
            return new UnityEngine.Vector3(0f, 0f, 0f);
        }

        public static UnityEngine.Vector2 ToVector2(IntPtr L, int idx)
        {
            idx = LuaDLL.lua_absindex(L, idx);
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TTABLE)
            {
                return new UnityEngine.Vector2(Field(L, idx, "x"), Field(L, idx, "y"));
            }
            if (type == LuaTypes.LUA_TUSERDATA && ToObject(L, idx) is UnityEngine.Vector2)
            {
                return (UnityEngine.Vector2)ToObject(L, idx);
            }
            return new UnityEngine.Vector2(0f, 0f);
        }

        public static UnityEngine.Color ToColor(IntPtr L, int idx)
        {
            idx = LuaDLL.lua_absindex(L, idx);
            LuaTypes type = LuaDLL.lua_type(L, idx);
            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pushstring(L, "a");
                bool hasAlpha = LuaDLL.lua_rawget(L, idx) != (int)LuaTypes.LUA_TNIL;
                LuaDLL.lua_pop(L, 1);
                return new UnityEngine.Color(Field(L, idx, "r"), Field(L, idx, "g"), Field(L, idx, "b"), hasAlpha ? Field(L, idx, "a") : 1f);
            }
            if (type == LuaTypes.LUA_TUSERDATA && ToObject(L, idx) is UnityEngine.Color)
            {
                return (UnityEngine.Color)ToObject(L, idx);
            }
            return new UnityEngine.Color(0f, 0f, 0f, 0f);
        }

        static void PushFields(IntPtr L, string[] names, float[] values)
        {
            LuaDLL.lua_createtable(L, 0, names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                LuaDLL.lua_pushstring(L, names[i]);
                LuaDLL.lua_pushnumber(L, values[i]);
                LuaDLL.lua_rawset(L, -3);
            }
        }

        static readonly string[] xyz = { "x", "y", "z" };
        static readonly string[] xy = { "x", "y" };
        static readonly string[] rgba = { "r", "g", "b", "a" };

        /// <summary>Pushes any C# value as Lua sees it.</summary>
        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null:
                    LuaDLL.lua_pushnil(L);
                    return;
                case string s:
                    LuaDLL.lua_pushstring(L, s);
                    return;
                case bool b:
                    LuaDLL.lua_pushboolean(L, b);
                    return;
                case int i:
                    LuaDLL.lua_pushinteger(L, i);
                    return;
                case long l:
                    LuaDLL.lua_pushinteger(L, l);
                    return;
                case uint ui:
                    LuaDLL.lua_pushinteger(L, ui);
                    return;
                case short sh:
                    LuaDLL.lua_pushinteger(L, sh);
                    return;
                case ushort us:
                    LuaDLL.lua_pushinteger(L, us);
                    return;
                case byte by:
                    LuaDLL.lua_pushinteger(L, by);
                    return;
                case sbyte sb:
                    LuaDLL.lua_pushinteger(L, sb);
                    return;
                case ulong ul:
                    LuaDLL.lua_pushinteger(L, (long)ul);
                    return;
                case float f:
                    LuaDLL.lua_pushnumber(L, f);
                    return;
                case double d:
                    LuaDLL.lua_pushnumber(L, d);
                    return;
                case decimal m:
                    LuaDLL.lua_pushnumber(L, (double)m);
                    return;
                case LuaTable t:
                    t.Push(L);
                    return;
                case LuaFunction fn:
                    fn.Push(L);
                    return;
                case UnityEngine.Vector3 v3:
                    // The table pushed here is a plain one with only these fields and no
                    // metatable, unlike ToLua, which builds Vector3, Vector2 and Color values
                    // through its Lua-side classes so that their methods and operators work on
                    // them in Lua.
                    PushFields(L, xyz, new[] { v3.x, v3.y, v3.z });
                    return;
                case UnityEngine.Vector2 v2:
                    PushFields(L, xy, new[] { v2.x, v2.y });
                    return;
                case UnityEngine.Color c:
                    PushFields(L, rgba, new[] { c.r, c.g, c.b, c.a });
                    return;
                case UnityEngine.Object uo:
                    if (uo == null)
                    {
                        // Destroyed: Unity's == says null, and so does Lua.
                        LuaDLL.lua_pushnil(L);
                        return;
                    }
                    break;
            }
            LuaState.Get(L).PushUserdata(L, o);
        }

        /// <summary>Pushes o as a userdata of its class (nil for null).</summary>
        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaState.Get(L).PushUserdata(L, o);
        }

        /// <summary>Pushes a struct as a userdata holding its own copy.</summary>
        public static void PushValue(IntPtr L, ValueType o)
        {
            PushObject(L, o);
        }

        /// <summary>A struct changed in C# goes back into the userdata at idx.</summary>
        public static void SetBack(IntPtr L, int idx, object o)
        {
            int id;
            if (TryGetId(L, idx, out id))
            {
                LuaState.Get(L).translator.Replace(id, o);
            }
        }

        /// <summary>__tostring of the wrapped classes: the object's own ToString.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
            return 1;
        }
    }
}
