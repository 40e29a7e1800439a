/// <summary>
/// Exposes the protocol type ClientActive to Lua through ToLua. Register creates a Lua class with a
/// zero-argument New, __tostring and five fields: the string id, the ints start and endtime, and a
/// Specified flag for each of the two ints. Getters take the receiver from slot 1 and push one
/// value. Setters validate slot 2 and assign it. Each value and its flag are reached through
/// separate callbacks, so this wrapper never links writes to them.
/// </summary>
public class com_yd_server_app_crazytank_protocol_ClientActiveWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket the registration, so any new RegVar for ClientActive
		// belongs between them.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.ClientActive), typeof(System.Object));
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_ClientActive);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("id", get_id, set_id);
		L.RegVar("start", get_start, set_start);
		// startSpecified has its own callbacks; setting start from Lua leaves this flag as it was
		// unless Lua sets it too.
		L.RegVar("startSpecified", get_startSpecified, set_startSpecified);
		L.RegVar("endtime", get_endtime, set_endtime);
		L.RegVar("endtimeSpecified", get_endtimeSpecified, set_endtimeSpecified);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createcom_yd_server_app_crazytank_protocol_ClientActive(System.IntPtr L)
	{
		try
		{
			// Only an empty argument list creates a ClientActive; ClientActive.New(x) is rejected
			// with the message below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.ClientActive obj = new com.yd.server.app.crazytank.protocol.ClientActive();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.ClientActive.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A nil receiver reaches this cast as null, and the member read then throws; the catch
			// reports that as indexing id on a nil value.
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			string ret = obj.id;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_start(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// start is an int pushed as a Lua integer, so Lua receives a whole number.
			int ret = obj.start;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index start on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_startSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// The flag is returned as a Lua boolean, independent of start's current value.
			bool ret = obj.startSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_endtime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			int ret = obj.endtime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_endtimeSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			bool ret = obj.endtimeSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtimeSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_start(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// The double from luaL_checknumber is truncated toward zero before it is stored: 100.9
			// becomes 100.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.start = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index start on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_startSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// luaL_checkboolean reads slot 2 as a boolean before startSpecified is overwritten.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.startSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_endtime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// endtime uses the same truncating conversion as start, so 7.99 stores 7.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.endtime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_endtimeSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.ClientActive obj = (com.yd.server.app.crazytank.protocol.ClientActive)o;
			// Only endtimeSpecified changes; endtime keeps its value, and the reverse holds for
			// set_endtime.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.endtimeSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// The message names the field so a Lua error shows which write had no object behind
			// it.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endtimeSpecified on a nil value" : e.Message);
		}
	}
}
