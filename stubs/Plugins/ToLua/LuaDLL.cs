// Stand-in for the ToLua runtime: LuaDLL, the C API of a real Lua 5.4 (the native "lua54" of the KeraLua package).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// The Lua C API as the generated wraps call it, plus the tolua helpers they use. Nothing here
    /// raises a Lua error (a longjmp would cross managed frames): the check functions throw a
    /// LuaException, and toluaL_exception/luaL_throw return an error marker that the Lua-side guard
    /// around every registered function turns into a Lua error.
    /// </summary>
    public static class LuaDLL
    {
        const string LUADLL = "lua54";

        internal const int LUA_REGISTRYINDEX = -1000000 - 1000;
        internal const int LUA_RIDX_GLOBALS = 2;
        internal const int LUA_MULTRET = -1;

        // The value a registered C# function returns first to say "raise the message that follows".
        internal static readonly IntPtr ErrorMarker = new IntPtr(0x70CA1E);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr luaL_newstate();

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void luaL_openlibs(IntPtr L);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_close(IntPtr L);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int lua_gettop(IntPtr L);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_settop(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushvalue(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_rotate(IntPtr L, int idx, int n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_absindex(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_checkstack(IntPtr L, int n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_type")]
        static extern int lua_type_native(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_isinteger(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")]
        static extern int lua_toboolean_native(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_touserdata(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern UIntPtr lua_rawlen(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushnil(IntPtr L);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushnumber")]
        static extern void lua_pushnumber_native(IntPtr L, double n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void lua_pushinteger(IntPtr L, long n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")]
        static extern void lua_pushboolean_native(IntPtr L, int b);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_createtable(IntPtr L, int narr, int nrec);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_setmetatable(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_rawget(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_rawgeti(IntPtr L, int idx, long n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_rawset(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void lua_rawseti(IntPtr L, int idx, long n);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_next(IntPtr L, int idx);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, byte[] name, IntPtr mode);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int luaL_ref(IntPtr L, int t);

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)]
        internal static extern void luaL_unref(IntPtr L, int t, int r);

        public static LuaTypes lua_type(IntPtr L, int idx)
        {
            return (LuaTypes)lua_type_native(L, idx);
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return lua_toboolean_native(L, idx) != 0;
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            int isnum;
            return lua_tonumberx(L, idx, out isnum);
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            lua_pushboolean_native(L, value ? 1 : 0);
        }

        /// <summary>Whole numbers go to Lua as integers, so 3.0f reads (and prints) as 3.</summary>
        public static void lua_pushnumber(IntPtr L, double number)
        {
            // Lua 5.4's own lua_pushnumber always pushes a float, so 3.0 stays 3.0 there; this
            // stub instead sends every whole value inside the long range through lua_pushinteger,
            // and pushes as floats only values with a fraction, infinities, NaN and values at or
            // beyond 2^63 in size.
            if (number == Math.Floor(number) && number >= -9.2233720368547758E18 && number < 9.2233720368547758E18)
            {
                lua_pushinteger(L, (long)number);
            }
            else
            {
                lua_pushnumber_native(L, number);
            }
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            lua_pushlstring(L, bytes, (UIntPtr)bytes.Length);
        }

        internal static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        internal static void lua_remove(IntPtr L, int idx)
        {
            lua_rotate(L, idx, -1);
            lua_pop(L, 1);
        }

        /// <summary>The string at idx (a string or a number), or null. The stack is left as it was.</summary>
        internal static string lua_tostring(IntPtr L, int idx)
        {
            LuaTypes type = lua_type(L, idx);
            if (type == LuaTypes.LUA_TSTRING)
            {
                return ReadString(L, idx);
            }
            if (type == LuaTypes.LUA_TNUMBER)
            {
                // lua_tolstring turns a number into a string in place: work on a copy.
                lua_pushvalue(L, idx);
                string s = ReadString(L, -1);
                lua_pop(L, 1);
                return s;
            }
            return null;
        }

        static string ReadString(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero)
            {
                return null;
            }
            unsafe
            {
                return Encoding.UTF8.GetString((byte*)p, (int)len);
            }
        }

        internal static string luaL_typename(IntPtr L, int idx)
        {
            switch (lua_type(L, idx))
            {
                case LuaTypes.LUA_TNONE: return "no value";
                case LuaTypes.LUA_TNIL: return "nil";
                case LuaTypes.LUA_TBOOLEAN: return "boolean";
                case LuaTypes.LUA_TLIGHTUSERDATA: return "userdata";
                case LuaTypes.LUA_TNUMBER: return "number";
                case LuaTypes.LUA_TSTRING: return "string";
                case LuaTypes.LUA_TTABLE: return "table";
                case LuaTypes.LUA_TFUNCTION: return "function";
                // Lua's own luaL_typename names every full userdata "userdata"; this stub instead
                // gives the full type name of the C# object that ToLua.ToObject finds there, and
                // falls back to "userdata" only when that lookup gives null, so the argument
                // errors built by ArgError read like "got System.String" rather than "got
                // userdata".
                case LuaTypes.LUA_TUSERDATA:
                    object o = ToLua.ToObject(L, idx);
                    return o == null ? "userdata" : o.GetType().FullName;
                default: return "thread";
            }
        }

        internal static LuaException ArgError(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, luaL_typename(L, idx)));
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            int isnum;
            double d = lua_tonumberx(L, idx, out isnum);
            if (isnum == 0)
            {
                throw ArgError(L, idx, "number");
            }
            return d;
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TBOOLEAN)
            {
                throw ArgError(L, idx, "boolean");
            }
            return lua_toboolean(L, idx);
        }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            int isnum;
            long n = lua_tointegerx(L, idx, out isnum);
            if (isnum != 0)
            {
                return n;
            }
            if (lua_type(L, idx) == LuaTypes.LUA_TSTRING)
            {
                long parsed;
                if (long.TryParse(lua_tostring(L, idx), out parsed))
                {
                    return parsed;
                }
            }
            double d = lua_tonumberx(L, idx, out isnum);
            if (isnum == 0)
            {
                throw ArgError(L, idx, "int64");
            }
            return (long)d;
        }

        public static void tolua_pushint64(IntPtr L, long n)
        {
            lua_pushinteger(L, n);
        }

        /// <summary>
        /// Returns the error marker and the message: the Lua-side guard of the calling function
        /// raises it, so no longjmp ever crosses this frame.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            if (msg == null)
            {
                msg = e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            }
            return luaL_throw(L, msg);
        }

        public static int luaL_throw(IntPtr L, string msg)
        {
            lua_pushlightuserdata(L, ErrorMarker);
            lua_pushstring(L, msg ?? "error");
            return 2;
        }

        /// <summary>
        /// Replaces the object on the top of the stack by an indexer over it: reading t[k] calls
        /// get(obj, k) and writing t[k] = v calls set(obj, k, v).
        /// </summary>
        public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        {
            LuaState state = LuaState.Get(L);
            state.BindThis(L, get, set);
        }
    }
}
