/*
 * Exposes the Ulegion protocol class to Lua scripts through the tolua binding layer. Register
 * builds the Lua class table with a zero-argument constructor, a tostring metamethod, and a
 * getter/setter pair for each field. Each callback takes the raw Lua state pointer and reads the
 * instance from stack slot 1. A getter pushes one value and returns 1, while a setter reads the
 * new value from slot 2, assigns it and returns 0. Managed exceptions become Lua errors, and when
 * slot 1 yields no object the message names the field being indexed on nil.
 */
using System;
using LuaInterface;

public class com_yd_server_app_crazytank_protocol_UlegionWrap
{
	/// <summary>
	/// Must run against the LuaState before scripts touch Ulegion; every registration between
	/// BeginClass and EndClass attaches to the same class table, and the quoted names are what Lua
	/// code uses, as in obj.jtime or Ulegion.New().
	/// </summary>
	public static void Register(LuaState L)
	{
		// System.Object is given as the base type, so this class table is registered under the
		// Object binding rather than standing alone.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.Ulegion), typeof(System.Object));
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_Ulegion);
		// tostring() on a Ulegion instance in Lua is routed through ToLua.op_ToString instead of a
		// callback in this file.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("id", get_id, set_id);
		L.RegVar("legionid", get_legionid, set_legionid);
		L.RegVar("job", get_job, set_job);
		L.RegVar("jtime", get_jtime, set_jtime);
		// Each Specified flag is its own variable with separate boolean accessors; set_jtime in
		// this file never writes jtimeSpecified, so any link between a value and its flag can only
		// come from Ulegion itself.
		L.RegVar("jtimeSpecified", get_jtimeSpecified, set_jtimeSpecified);
		L.RegVar("otime", get_otime, set_otime);
		L.RegVar("otimeSpecified", get_otimeSpecified, set_otimeSpecified);
		L.RegVar("stime", get_stime, set_stime);
		L.RegVar("stimeSpecified", get_stimeSpecified, set_stimeSpecified);
		L.RegVar("lv", get_lv, set_lv);
		L.RegVar("lvSpecified", get_lvSpecified, set_lvSpecified);
		L.RegVar("dactive", get_dactive, set_dactive);
		L.RegVar("dactiveSpecified", get_dactiveSpecified, set_dactiveSpecified);
		L.RegVar("dactivelimit", get_dactivelimit, set_dactivelimit);
		L.RegVar("dactivelimitSpecified", get_dactivelimitSpecified, set_dactivelimitSpecified);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a native callback for Lua, which ahead-of-time compiled builds
	/// need when a managed method is handed to native code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_Ulegion(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count. Ulegion.New() gives 0 and builds an instance,
			// while Ulegion.New(5) gives 1 and falls to the error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.Ulegion obj = new com.yd.server.app.crazytank.protocol.Ulegion();
				// The new instance goes onto the Lua stack as userdata, and returning 1 tells Lua
				// there is exactly one result.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error; its return value only satisfies the int signature
				// of the callback.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.Ulegion.New");
			}
		}
		catch(Exception e)
		{
			// Exceptions from the constructor are turned into a Lua error here, so they do not
			// unwind through the native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// obj is declared outside the try so the catch block can tell whether slot 1 produced an
		// object before the failure.
		object obj = null;

		try
		{
			// Slot 1 is the self argument of obj.id; ToObject returns the managed object, or null
			// when the slot holds nil.
			obj = ToLua.ToObject(L, 1);
			// If slot 1 holds some other type, the cast throws and the catch reports e.Message. A
			// null obj casts fine, and the failure comes on the next line instead, reported with
			// the nil-value text.
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			Int64 ret = o.id;
			// id is 64-bit, so it goes through tolua_pushint64; a plain Lua number is a double and
			// would round values beyond 2^53.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// A null obj means the script indexed a nil value, and that case gets a field-specific
			// message. Any other exception, such as a wrong type in slot 1, passes its own message
			// through.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_legionid(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			Int64 ret = o.legionid;
			// legionid takes the same 64-bit path as id, so large identifiers reach Lua without
			// rounding.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index legionid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_job(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			int ret = o.job;
			// job is a 32-bit int, which fits exactly in a Lua number, so the ordinary integer
			// push is enough.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index job on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_jtime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// jtime is read as stored; this getter does not consult jtimeSpecified, so an unset
			// time still returns whatever int the field holds.
			int ret = o.jtime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index jtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_jtimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool ret = o.jtimeSpecified;
			// Flags are pushed as real Lua booleans, so a script can test them directly with if
			// obj.jtimeSpecified then.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index jtimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_otime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			int ret = o.otime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index otime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_otimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool ret = o.otimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index otimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_stime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// stime follows the same int path as jtime and otime, pushed as a plain Lua integer.
			int ret = o.stime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index stime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_stimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool ret = o.stimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index stimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lv(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			int ret = o.lv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lvSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// lvSpecified is read independently of lv, so both accessors may need calling to know
			// whether lv carries a value.
			bool ret = o.lvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dactive(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			int ret = o.dactive;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactive on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dactiveSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool ret = o.dactiveSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactiveSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dactivelimit(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// dactivelimit is read on its own; nothing here compares it with dactive.
			int ret = o.dactivelimit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactivelimit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dactivelimitSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool ret = o.dactivelimitSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactivelimitSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object obj = null;

		try
		{
			// Setters receive the instance in slot 1 and the assigned value in slot 2, so obj.id =
			// v in Lua arrives as (obj, v).
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// tolua_checkint64 checks that slot 2 converts to Int64 and raises a Lua error
			// otherwise. That error bypasses the assignment, so the field keeps its old value.
			Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			o.id = arg0;
			// Returning 0 tells Lua the setter pushes no results.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_legionid(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// legionid is read through the same 64-bit check as id, so a script can write back a
			// value it got from get_legionid without losing precision.
			Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			o.legionid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index legionid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_job(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// luaL_checknumber yields a double, and the int cast truncates toward zero. For
			// example, 3.7 stores 3 and -3.7 stores -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.job = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index job on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_jtime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// jtime is truncated from a double the same way, so a fractional time from a script
			// loses its fraction.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.jtime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index jtime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_jtimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// luaL_checkboolean needs a boolean in slot 2; a number such as 1 is rejected by the
			// check rather than treated as true.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.jtimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index jtimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_otime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// otime is written alone, and otimeSpecified keeps its previous value unless the
			// script sets it as well.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.otime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index otime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_otimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// Writing false here clears only the flag; otime keeps its stored number.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.otimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index otimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_stime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// stime is stored after the same double-to-int truncation used for the other int
			// fields.
			o.stime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index stime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_stimeSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.stimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index stimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lv(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// lv goes through the same truncating conversion, so 12.9 from a script becomes level
			// 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.lv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lvSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.lvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dactive(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// dactive is stored with no bound check against dactivelimit; the two values are set
			// independently.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.dactive = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactive on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dactiveSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// The flag assignment does not change dactive; the number stays in the object whatever
			// the flag says.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.dactiveSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactiveSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dactivelimit(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// dactivelimit is truncated to int like the other counters before it is stored.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.dactivelimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactivelimit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dactivelimitSpecified(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Ulegion o = (com.yd.server.app.crazytank.protocol.Ulegion)obj;
			// The last Specified setter follows the same boolean check as the others, so a nil in
			// slot 2 raises a Lua error.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.dactivelimitSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// This catch also covers the boolean check failing, in which case obj is non-null and
			// the check's own message reaches the script.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index dactivelimitSpecified on a nil value" : e.Message);
		}
	}
}
