/*
 * Exposes BattlePanelToResultData to Lua scripts through tolua. Register declares the class with a
 * constructor, a tostring metamethod and five read/write fields, each backed by a static callback
 * below. Every callback reads its arguments from the stack of the Lua state it is given, converts
 * them, works on the managed object and pushes any result back, returning how many values it
 * pushed. Exceptions raised inside a callback are caught and passed to toluaL_exception so they
 * surface as Lua errors. Register must run on a LuaState before scripts can call New or index
 * these fields.
 */
using System;
using LuaInterface;

public class BattlePanelToResultDataWrap
{
	public static void Register(LuaState L)
	{
		// Each RegFunction and RegVar between BeginClass and EndClass attaches to this class, so
		// any new member has to be registered inside this pair.
		L.BeginClass(typeof(BattlePanelToResultData), typeof(System.Object));
		L.RegFunction("New", _CreateBattlePanelToResultData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("curexp", get_curexp, set_curexp);
		L.RegVar("mvpid", get_mvpid, set_mvpid);
		L.RegVar("lv", get_lv, set_lv);
		L.RegVar("teamscore", get_teamscore, set_teamscore);
		L.RegVar("upRank", get_upRank, set_upRank);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback of the LuaCSFunction delegate type,
	/// which ahead-of-time Mono builds need for methods handed to native code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateBattlePanelToResultData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the five-argument form is accepted. For example, New(1, 2, 3, 4) gives a count
			// of 4 and raises the "invalid arguments" error instead of building an object.
			if (count == 5)
			{
				long arg0 = (long)LuaDLL.tolua_checkint64(L, 1);
				long arg1 = (long)LuaDLL.tolua_checkint64(L, 2);
				long arg2 = (long)LuaDLL.tolua_checkint64(L, 3);
				// Unlike the other four arguments, this one is read as a plain Lua number and cast
				// to int, so the fraction is dropped: 7.9 becomes 7.
				int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
				long arg4 = (long)LuaDLL.tolua_checkint64(L, 5);
				BattlePanelToResultData obj = new BattlePanelToResultData(arg0, arg1, arg2, arg3, arg4);
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new wrapped object, was left on the
				// stack.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BattlePanelToResultData.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_curexp(IntPtr L)
	{
		// o is declared outside the try block so the catch block can tell a nil receiver apart
		// from other failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If the receiver is nil, the cast yields null and the next line throws, which reaches
			// the catch block with o still null. A receiver of another type throws
			// InvalidCastException, and its own message is reported.
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long ret = obj.curexp;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// A null o produces a Lua-style indexing message; any other failure passes the
			// exception's own message through.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curexp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_mvpid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long ret = obj.mvpid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvpid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long ret = obj.lv;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_teamscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			// teamscore is an int field, so it is pushed with lua_pushinteger, while the long
			// fields use tolua_pushint64.
			int ret = obj.teamscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamscore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_upRank(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long ret = obj.upRank;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index upRank on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_curexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			// In a setter, stack slot 1 holds the object and slot 2 holds the value being
			// assigned.
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.curexp = arg0;
			// Returning 0 means the assignment leaves no values for Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curexp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mvpid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.mvpid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvpid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.lv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_teamscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			// The new value is read as a Lua number and truncated to int, so assigning 12.7 stores
			// 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.teamscore = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamscore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_upRank(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			BattlePanelToResultData obj = (BattlePanelToResultData)o;
			long arg0 = (long)LuaDLL.tolua_checkint64(L, 2);
			obj.upRank = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index upRank on a nil value" : e.Message);
		}
	}
}
