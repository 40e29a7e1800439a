/*
 * Exposes the BuffGroup MonoBehaviour to Lua scripts through tolua. Scripts get four instance
 * methods, an equality metamethod, a tostring metamethod and two read/write fields. The method
 * callbacks check the exact argument count and the receiver's type with CheckObject before
 * forwarding the call. The field accessors fetch the receiver with ToObject and cast it. In both
 * cases, exceptions are caught and raised as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class BuffGroupWrap
{
	public static void Register(LuaState L)
	{
		// Registering MonoBehaviour as the base type lets Lua code reach inherited members through
		// the base class's own binding.
		L.BeginClass(typeof(BuffGroup), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("bufClean", bufClean);
		L.RegFunction("msgBuffAdd", msgBuffAdd);
		L.RegFunction("msgBuffRemove", msgBuffRemove);
		L.RegFunction("msgTankLeave", msgTankLeave);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("receiveTrankId", get_receiveTrankId, set_receiveTrankId);
		L.RegVar("buffSlotPrefab", get_buffSlotPrefab, set_buffSlotPrefab);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int bufClean(IntPtr L)
	{
		try
		{
			// The count includes the receiver, so obj:bufClean() in Lua arrives as one argument,
			// and any extra argument raises an error.
			ToLua.CheckArgsCount(L, 1);
			BuffGroup obj = (BuffGroup)ToLua.CheckObject(L, 1, typeof(BuffGroup));
			obj.bufClean();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int msgBuffAdd(IntPtr L)
	{
		try
		{
			// A call passes three values: the group, a BuffData object and a boolean. The boolean
			// must be a real Lua boolean, because luaL_checkboolean rejects other kinds.
			ToLua.CheckArgsCount(L, 3);
			BuffGroup obj = (BuffGroup)ToLua.CheckObject(L, 1, typeof(BuffGroup));
			BuffData arg0 = (BuffData)ToLua.CheckObject(L, 2, typeof(BuffData));
			bool arg1 = LuaDLL.luaL_checkboolean(L, 3);
			obj.msgBuffAdd(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int msgBuffRemove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			BuffGroup obj = (BuffGroup)ToLua.CheckObject(L, 1, typeof(BuffGroup));
			// The integer and the string are passed on in stack order to msgBuffRemove.
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.msgBuffRemove(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int msgTankLeave(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			BuffGroup obj = (BuffGroup)ToLua.CheckObject(L, 1, typeof(BuffGroup));
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.msgTankLeave(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are cast to UnityEngine.Object so that the comparison uses Unity's
			// overloaded ==, under which a destroyed object compares equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_receiveTrankId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffGroup obj = (BuffGroup)o;
			// The field is a long, so it crosses into Lua as a 64-bit integer through
			// tolua_pushint64.
			long ret = obj.receiveTrankId;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index receiveTrankId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buffSlotPrefab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffGroup obj = (BuffGroup)o;
			UnityEngine.GameObject ret = obj.buffSlotPrefab;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffSlotPrefab on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_receiveTrankId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffGroup obj = (BuffGroup)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.receiveTrankId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index receiveTrankId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buffSlotPrefab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffGroup obj = (BuffGroup)o;
			// CheckUnityObject requires slot 2 to hold a GameObject; any other kind of value
			// raises an error before the field changes.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.buffSlotPrefab = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffSlotPrefab on a nil value" : e.Message);
		}
	}
}
