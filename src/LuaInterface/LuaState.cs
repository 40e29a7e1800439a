/*
 * Declares native Lua callback delegates that take a raw state pointer, and thread status codes
 * numbered one to five.
 */
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);

	public enum LuaThreadStatus
	{
    	LUA_YIELD = 1,
    	LUA_ERRRUN = 2,
    	LUA_ERRSYNTAX = 3,
    	LUA_ERRMEM = 4,
    	LUA_ERRERR = 5,
	}

}
