// Stand-in for the ToLua runtime: the exception of a failed argument check or of a Lua error seen from C#.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}
