// Stand-in for the ToLua runtime: TypeChecker, which the wraps ask to pick an overload by the Lua argument types.
using System;

namespace LuaInterface
{
    public static class TypeChecker
    {
        /// <summary>True when the values from begin on can be read as the given types, in order.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        static bool CheckType(IntPtr L, int idx, Type t)
        {
            if (t == typeof(object))
            {
                return true;
            }
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaTypes.LUA_TNUMBER:
                    return IsNumber(t);
                case LuaTypes.LUA_TSTRING:
                    return t == typeof(string);
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool);
                case LuaTypes.LUA_TFUNCTION:
                    return t == typeof(LuaFunction) || (typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate));
                case LuaTypes.LUA_TTABLE:
                    // A Lua table matches only LuaTable or an array type in this stub, unlike
                    // ToLua, which also reads tables as its value types such as Vector3, so an
                    // overload taking one of those never matches a table here.
                    return t == typeof(LuaTable) || t.IsArray;
                case LuaTypes.LUA_TUSERDATA:
                    object o = ToLua.ToObject(L, idx);
                    return o == null ? !t.IsValueType : t.IsInstanceOfType(o);
                default:
                    return false;
            }
        }

        internal static bool IsNumber(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return !t.IsEnum;
                default:
                    return false;
            }
        }
    }
}
