// Stand-in for the ToLua runtime: the attributes the wraps and the game's classes carry.
using System;

namespace LuaInterface
{
    /// <summary>Marks a static method that Lua calls as a C function of the given delegate type.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    /// <summary>Marks a member that the wrap generator leaves out of Lua.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }
}
