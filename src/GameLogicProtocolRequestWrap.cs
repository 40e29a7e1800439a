/*
 * Exposes one static C# call to Lua as GameLogicProtocolRequest.sevOpenChestRequest. It checks for
 * exactly two arguments, a string and a number, and returns the call's boolean result to Lua.
 */
using System;
using LuaInterface;

public class GameLogicProtocolRequestWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("GameLogicProtocolRequest");
		L.RegFunction("sevOpenChestRequest", new LuaCSFunction(GameLogicProtocolRequestWrap.sevOpenChestRequest));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sevOpenChestRequest(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			// A fractional number is truncated toward zero, so 2.9 is passed as 2.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = GameLogicProtocolRequest.sevOpenChestRequest(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
