/// <summary>
/// Exposes the C# type RoomVector3f to Lua scripts: Register binds a zero-argument constructor
/// "New", a __tostring handler, and six properties (x, y, z and their xSpecified, ySpecified,
/// zSpecified flags), each with its own getter and setter callback. Register must be called with
/// the LuaState before scripts can use the type. Every callback receives the raw Lua state pointer,
/// takes the target object from stack slot 1, reads or writes one member, and returns how many
/// values it pushed. Any C# exception is caught and turned into a Lua error instead of escaping
/// across the native boundary.
/// </summary>
public class com_yd_server_app_crazytank_protocol_RoomVector3fWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table with System.Object as its base; every RegFunction and
		// RegVar up to EndClass attaches to this table, so the call order here matters.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.RoomVector3f), typeof(System.Object));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_Createcom_yd_server_app_crazytank_protocol_RoomVector3f));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// The value and its Specified flag are registered as separate properties, and setting x
		// from Lua through this wrapper does not itself write xSpecified.
		L.RegVar("x", new LuaInterface.LuaCSFunction(get_x), new LuaInterface.LuaCSFunction(set_x));
		L.RegVar("xSpecified", new LuaInterface.LuaCSFunction(get_xSpecified), new LuaInterface.LuaCSFunction(set_xSpecified));
		L.RegVar("y", new LuaInterface.LuaCSFunction(get_y), new LuaInterface.LuaCSFunction(set_y));
		L.RegVar("ySpecified", new LuaInterface.LuaCSFunction(get_ySpecified), new LuaInterface.LuaCSFunction(set_ySpecified));
		L.RegVar("z", new LuaInterface.LuaCSFunction(get_z), new LuaInterface.LuaCSFunction(set_z));
		L.RegVar("zSpecified", new LuaInterface.LuaCSFunction(get_zSpecified), new LuaInterface.LuaCSFunction(set_zSpecified));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as a callback that native Lua code may invoke
	/// directly, which is why it takes only an IntPtr and returns an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_RoomVector3f(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed; New accepts exactly zero.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.RoomVector3f obj = new com.yd.server.app.crazytank.protocol.RoomVector3f();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, was left on the stack.
				return 1;
			}
			else
			{
				// Any argument is rejected: for example New(1) gives count 1 and raises this Lua
				// error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.RoomVector3f.New");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions from the constructor are converted to a Lua error rather than propagated
			// through native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_x(System.IntPtr L)
	{
		// o is declared outside the try so the catch block can tell whether the object was fetched
		// before the failure.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds something other than a RoomVector3f, this cast throws
			// InvalidCastException; o is then non-null, so the catch reports e.Message.
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			float ret = obj.x;
			// The float is widened to a Lua number, so reading back a value stored as 1.5 yields
			// exactly 1.5.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When slot 1 is nil, o stays null and the error reads as a nil index, as in reading
			// v.x where v is nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index x on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_xSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			bool ret = obj.xSpecified;
			// The flag is pushed as a real Lua boolean, not as a number.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index xSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_y(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			float ret = obj.y;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index y on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ySpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			bool ret = obj.ySpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ySpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_z(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			float ret = obj.z;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index z on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_zSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			bool ret = obj.zSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index zSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_x(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			// luaL_checknumber raises a Lua error if argument 2 is not a number; the double is
			// then narrowed to float, so 0.1 is stored as the nearest float, about 0.100000001.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.x = arg0;
			// Returning 0 means the setter leaves no results on the stack.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index x on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_xSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			// luaL_checkboolean checks argument 2 as a boolean before the flag is written.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.xSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index xSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_y(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			// Narrowing from double to float happens here as for x, so large or precise Lua
			// numbers can lose digits.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.y = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index y on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ySpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.ySpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ySpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_z(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			// Same check and narrowing as set_x; a non-number argument raises a Lua error before z
			// is touched, leaving the object unchanged.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.z = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A nil receiver gives the nil-index message; other failures, such as a wrong object
			// type, pass through the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index z on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_zSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomVector3f obj = (com.yd.server.app.crazytank.protocol.RoomVector3f)o;
			// The boolean is checked before assignment, so a failed check leaves zSpecified
			// unchanged.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.zSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index zSpecified on a nil value" : e.Message);
		}
	}
}
