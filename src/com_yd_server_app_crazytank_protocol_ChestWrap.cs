/// <summary>
/// Exposes the protocol type Chest to Lua through ToLua. Register creates a Lua class with a
/// zero-argument New, __tostring and four fields: two strings (id, chestno) and two ints (time,
/// used). Each getter reads the object in slot 1 and pushes the field value. Each setter reads slot
/// 2 with a type check and assigns it. There are no Specified flags in this type, so each field is
/// a single getter and setter pair.
/// </summary>
public class com_yd_server_app_crazytank_protocol_ChestWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// All registrations for Chest must come after BeginClass and before EndClass.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.Chest), typeof(System.Object));
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_Chest);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("id", get_id, set_id);
		L.RegVar("chestno", get_chestno, set_chestno);
		L.RegVar("time", get_time, set_time);
		L.RegVar("used", get_used, set_used);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createcom_yd_server_app_crazytank_protocol_Chest(System.IntPtr L)
	{
		try
		{
			// Any argument at all, even nil, makes the count nonzero and sends the call to the
			// constructor error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.Chest obj = new com.yd.server.app.crazytank.protocol.Chest();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.Chest.New");
			}
		}
		catch (System.Exception e)
		{
			// This overload passes no custom message, so Lua sees the exception's own text.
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
			// If slot 1 held nil, the cast lets null through and the read of obj.id throws, which
			// the catch turns into the nil-value message.
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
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
	private static int get_chestno(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			string ret = obj.chestno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestno on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_time(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			// time is an int and is pushed as a Lua integer; nothing here converts or checks its
			// range.
			int ret = obj.time;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index time on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_used(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			int ret = obj.used;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index used on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			// A value that is not a string raises a Lua error before id is touched, so a failed
			// set leaves the old value in place.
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
	private static int set_chestno(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.chestno = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestno on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_time(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			// Fractions are dropped by the int cast: setting time to 59.9 stores 59.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.time = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index time on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_used(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Chest obj = (com.yd.server.app.crazytank.protocol.Chest)o;
			// used takes the same numeric path as time, so 1.5 stores 1 and -0.5 stores 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.used = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// When o is not null, the catch passes through the exception's own message, such as an
			// invalid cast.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index used on a nil value" : e.Message);
		}
	}
}
