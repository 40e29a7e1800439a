namespace LuaInterface
{
    /// <summary>
    /// The activation record a LuaHook receives. Nothing installs a hook, so nothing reads it.
    /// </summary>
    public struct Lua_Debug
    {
    }
}
