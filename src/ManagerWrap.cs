/*
 * Exposes Manager to Lua with Base as its parent binding, adding only an equality metamethod that
 * compares operands with Unity's == and a tostring metamethod.
 */
using System;
using LuaInterface;

public class ManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Manager), typeof(Base), null);
		L.RegFunction("__eq", new LuaCSFunction(ManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == makes a destroyed object compare equal to null.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
