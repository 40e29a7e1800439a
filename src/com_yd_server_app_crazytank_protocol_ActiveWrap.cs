/// <summary>
/// Exposes the protocol type Active to Lua scripts through the ToLua binding layer. Register
/// declares a Lua class with a zero-argument New constructor, a __tostring hook and eight fields,
/// each bound to a getter and a setter callback. Lua reads a field through its getter, which takes
/// the receiver from stack slot 1 and pushes one value back. It writes a field through its setter,
/// which reads the new value from slot 2 and pushes nothing. Every callback turns a .NET exception
/// into a Lua error, using a nil-specific message when no receiver was found.
/// </summary>
public class com_yd_server_app_crazytank_protocol_ActiveWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table and EndClass closes it, so every RegFunction and RegVar
		// below must stay between those two calls.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.Active), typeof(System.Object));
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_Active);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each string is the field name Lua code uses and is separate from the C# member read in
		// the callback, so changing a string breaks Lua callers but not the build.
		L.RegVar("activeno", get_activeno, set_activeno);
		L.RegVar("rewardnum", get_rewardnum, set_rewardnum);
		L.RegVar("optioninfo", get_optioninfo, set_optioninfo);
		// The Specified flags are separate fields with their own callbacks; setting optioninfo
		// through this wrapper does not write optioninfoSpecified, so Lua code that needs both
		// must set both.
		L.RegVar("optioninfoSpecified", get_optioninfoSpecified, set_optioninfoSpecified);
		L.RegVar("hasdone", get_hasdone, set_hasdone);
		L.RegVar("hasdoneSpecified", get_hasdoneSpecified, set_hasdoneSpecified);
		L.RegVar("extra", get_extra, set_extra);
		L.RegVar("extraSpecified", get_extraSpecified, set_extraSpecified);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native Lua callback so it can be handed to the Lua
	/// runtime on ahead-of-time compiled platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createcom_yd_server_app_crazytank_protocol_Active(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts the arguments on the stack, and only a call with none builds an
			// object: Active.New() succeeds while Active.New(1) raises the constructor error.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.Active obj = new com.yd.server.app.crazytank.protocol.Active();
				// PushObject leaves the new instance on the stack, and returning 1 tells Lua there
				// is exactly one result.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Returning luaL_throw's result keeps the int callback signature while raising a
				// Lua error with this message.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.Active.New");
			}
		}
		catch (System.Exception e)
		{
			// Any exception from the constructor becomes a Lua error here instead of unwinding
			// through native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeno(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a missing receiver apart from other
		// failures.
		object o = null;

		try
		{
			// Slot 1 holds the object being indexed; the field value, if any, comes after it.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o passes this cast and fails at the member read with a
			// NullReferenceException, which the catch reports as indexing a nil value. An object
			// of another type fails here with an InvalidCastException and keeps that exception's
			// message.
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			string ret = obj.activeno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeno on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_rewardnum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// rewardnum is an int and reaches Lua as an integer value.
			int ret = obj.rewardnum;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rewardnum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_optioninfo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			string ret = obj.optioninfo;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index optioninfo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_optioninfoSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// The flag reaches Lua as true or false.
			bool ret = obj.optioninfoSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index optioninfoSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hasdone(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			int ret = obj.hasdone;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hasdone on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hasdoneSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			bool ret = obj.hasdoneSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hasdoneSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_extra(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			string ret = obj.extra;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extra on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_extraSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			bool ret = obj.extraSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_activeno(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// CheckString raises an error if slot 2 cannot be read as a string; otherwise the
			// value replaces activeno with no further checks.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.activeno = arg0;
			// Setters return 0 because they leave nothing on the stack for Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeno on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_rewardnum(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// luaL_checknumber reads the Lua number as a double, and the cast truncates toward
			// zero, so 3.7 stores 3 and -2.9 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.rewardnum = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rewardnum on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_optioninfo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.optioninfo = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index optioninfo on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_optioninfoSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// luaL_checkboolean reads slot 2 as a boolean before the flag is replaced.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.optioninfoSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index optioninfoSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hasdone(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			// The same truncating conversion as rewardnum applies: 1.0 stores 1 and 0.5 stores 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hasdone = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hasdone on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hasdoneSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.hasdoneSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hasdoneSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_extra(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.extra = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extra on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_extraSpecified(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.Active obj = (com.yd.server.app.crazytank.protocol.Active)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// Only extraSpecified changes here; extra keeps whatever value it already had.
			obj.extraSpecified = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// The nil message names the field, so the Lua error shows which access had no object
			// behind it.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraSpecified on a nil value" : e.Message);
		}
	}
}
