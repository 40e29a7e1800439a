/*
 * Exposes BuffData to Lua scripts through tolua. The class gets a six-argument constructor, a
 * tostring metamethod and six read/write fields, three of type long and three of type string. Each
 * getter pushes the field's value onto the Lua stack, and each setter reads the value from stack
 * slot 2 and assigns it, with the object taken from slot 1. Every callback catches exceptions and
 * turns them into Lua errors. When the failure comes from a nil receiver, the message names the
 * field.
 */
using System;
using LuaInterface;

public class BuffDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(BuffData), typeof(System.Object));
		L.RegFunction("New", _CreateBuffData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("tankid", get_tankid, set_tankid);
		L.RegVar("buffid", get_buffid, set_buffid);
		L.RegVar("extraid", get_extraid, set_extraid);
		L.RegVar("endtime", get_endtime, set_endtime);
		L.RegVar("cdtime", get_cdtime, set_cdtime);
		L.RegVar("itemno", get_itemno, set_itemno);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBuffData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Exactly six arguments are required, and their kinds alternate irregularly: slots 1,
			// 3 and 4 must be integers, and slots 2, 5 and 6 must be strings. A call such as
			// New(1, "a", 2, 3, "b") has only five arguments and is rejected.
			if (count == 6)
			{
				long arg0 = (long)LuaDLL.tolua_checkint64(L, 1);
				// CheckString raises a Lua error when slot 2 does not hold a string, and the outer
				// catch block reports that error.
				string arg1 = ToLua.CheckString(L, 2);
				long arg2 = (long)LuaDLL.tolua_checkint64(L, 3);
				long arg3 = (long)LuaDLL.tolua_checkint64(L, 4);
				string arg4 = ToLua.CheckString(L, 5);
				string arg5 = ToLua.CheckString(L, 6);
				// The arguments go to the constructor in stack order. Swapping slots in Lua moves
				// values between fields silently when the kinds happen to match, for example slots
				// 3 and 4.
				BuffData obj = new BuffData(arg0, arg1, arg2, arg3, arg4, arg5);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BuffData.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tankid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A receiver of the wrong type fails this cast, and the catch block reports the
			// exception's message rather than the nil-value message.
			BuffData obj = (BuffData)o;
			long ret = obj.tankid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tankid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_buffid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			string ret = obj.buffid;
			// String fields are pushed with lua_pushstring, while the long fields use
			// tolua_pushint64.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_extraid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			string ret = obj.extraid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_endtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			long ret = obj.endtime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cdtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			long ret = obj.cdtime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_itemno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			string ret = obj.itemno;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemno on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tankid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			// The value must be an integer that fits in 64 bits; tolua_checkint64 raises an error
			// for values of other kinds.
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.tankid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tankid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_buffid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			// The string from slot 2 replaces the field in a single step; the earlier value is not
			// read or kept.
			string arg0 = ToLua.CheckString(L, 2);
			obj.buffid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_extraid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.extraid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_endtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.endtime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_cdtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.cdtime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_itemno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BuffData obj = (BuffData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.itemno = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemno on a nil value" : e.Message);
		}
	}
}
