// Stand-in for the ToLua runtime: LuaFunction, a C# handle on a Lua function (a registry reference).
using System;

namespace LuaInterface
{
    public class LuaFunction : IDisposable
    {
        readonly LuaState state;
        int reference;

        internal LuaFunction(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        internal void Push(IntPtr L)
        {
            if (reference == 0)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        /// <summary>
        /// Calls the function with args pushed through the translator and returns its results,
        /// converted (an empty array when it returns nothing). A Lua error becomes a LuaException
        /// with the Lua message and traceback.
        /// </summary>
        public object[] Call(params object[] args)
        {
            if (reference == 0)
            {
                throw new LuaException("call of a disposed LuaFunction");
            }
            return state.CallRef(reference, args);
        }

        public void Dispose()
        {
            if (reference != 0)
            {
                state.Unref(reference);
                reference = 0;
            }
        }
    }
}
