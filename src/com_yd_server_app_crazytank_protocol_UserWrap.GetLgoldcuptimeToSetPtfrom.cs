/*
 * Lets Lua scripts read and write fields of a com.yd.server.app.crazytank.protocol.User object
 * through the tolua binding. Each static method has the LuaCSFunction shape: it takes the Lua
 * state, treats stack slot 1 as the User, and returns how many values it left on the stack.
 * Getters read one field and push it as a Lua integer, 64-bit integer or boolean, then return 1.
 * Setters read a new value from slot 2, assign it and return 0. Every method shares one error
 * path: any exception becomes a Lua error, with a nil-specific message when no object was read
 * from slot 1, and no state is kept between calls.
 */
using System;
using LuaInterface;

public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// Marks the static method as a callback from native code, which ahead-of-time compiled
	/// runtimes need before they can give the Lua side a function pointer to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lgoldcuptime(IntPtr L)
	{
		// Kept outside the try so the catch can inspect it. It is still null there if slot 1 held
		// nil or if ToObject itself threw, and that null is what selects the nil-value message.
		object o = null;

		try
		{
			// Slot 1 holds the object whose field is being read, and ToObject turns that Lua value
			// into the C# object it refers to.
			o = ToLua.ToObject(L, 1);
			// A value of another type makes this cast throw InvalidCastException. A null o casts
			// without error and fails on the field read below with a NullReferenceException.
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.lgoldcuptime;
			// One integer is pushed, which matches the return of 1 that tells Lua how many results
			// this call produced.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// In a worked case, nil in slot 1 leaves o null, so Lua sees the lgoldcuptime nil
			// message. A non-User object sets o first, so Lua sees the InvalidCastException's own
			// message instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcuptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This is the same attribute as above, written with its full class name; C# treats both
	/// spellings as one attribute type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_lgoldcuptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The Specified flag is a field of its own. This getter reads only the bool and pushes
			// it as a Lua boolean, without looking at lgoldcuptime.
			bool ret = obj.lgoldcuptimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcuptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This takes the same steps as get_lgoldcuptime for the int field invitenum: one Lua integer
	/// on success, a Lua error otherwise.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_invitenum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.invitenum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Each method carries its own field name in the nil message, so the error tells which
			// field access hit a nil object.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitenum on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the invitenumSpecified flag as a Lua boolean, read apart from invitenum.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_invitenumSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.invitenumSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitenumSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for invitemilitarynum. Like the other int fields, it is pushed with lua_pushinteger,
	/// and the single result is signalled by returning 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_invitemilitarynum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.invitemilitarynum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitemilitarynum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_invitemilitarynumSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.invitemilitarynumSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Either returns 1 with the flag on the stack, or hands the failure to
			// toluaL_exception and returns whatever that call returns.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitemilitarynumSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads toltime from the object in slot 1; no Lua arguments beyond slot 1 are looked at.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_toltime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.toltime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toltime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for toltimeSpecified. A missing receiver gives the nil message naming
	/// toltimeSpecified rather than toltime.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_toltimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.toltimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toltimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for powerlimit, built on the same try and catch shape as the rest.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_powerlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.powerlimit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerlimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes powerlimitSpecified as true or false; the value of powerlimit itself is not read
	/// here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_powerlimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.powerlimitSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerlimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// maxtermlv is read as an int and pushed as one Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxtermlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.maxtermlv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxtermlv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for maxtermlvSpecified; the result count of 1 counts this one boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxtermlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.maxtermlvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxtermlvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dscore. Its counterpart dscorelimit is a separate field with its own getter further
	/// down.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.dscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for dscoreSpecified, using the shared choice between the nil message and the
	/// exception's message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.dscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// logindate is handed to Lua as the raw int stored on the object; no conversion to a date type
	/// happens here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_logindate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.logindate;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logindate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the logindateSpecified bool with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_logindateSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.logindateSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logindateSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for calllv; maxcalllv is read by its own method below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.calllv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for calllvSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.calllvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// nmaxtermlv is read separately from maxtermlv, and each has its own value getter and flag
	/// getter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_nmaxtermlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.nmaxtermlv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nmaxtermlv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for nmaxtermlvSpecified. A receiver of the wrong type surfaces the cast
	/// exception's message, not the nil message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_nmaxtermlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.nmaxtermlvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nmaxtermlvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for maxcalllv.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxcalllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.maxcalllv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxcalllv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for maxcalllvSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxcalllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.maxcalllvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxcalllvSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_medal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// medal is the only long field among these getters, so it goes through tolua_pushint64
			// instead of lua_pushinteger, which matches its 64-bit type.
			long ret = obj.medal;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index medal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for medalSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_medalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.medalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index medalSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_weekmedal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Unlike medal, weekmedal is an int, so it uses the plain integer push.
			int ret = obj.weekmedal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weekmedal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for weekmedalSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_weekmedalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.weekmedalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weekmedalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for chestkey; chestkeytime and chestkeylimit below are separate fields.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.chestkey;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for chestkeySpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkeySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.chestkeySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for chestkeytime, returned to Lua as the stored int without conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkeytime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.chestkeytime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeytime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for chestkeytimeSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkeytimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.chestkeytimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeytimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for chestkeylimit. Nothing here compares it with chestkey.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkeylimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.chestkeylimit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeylimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for chestkeylimitSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_chestkeylimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.chestkeylimitSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeylimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for dscorelimit. It is read on its own, with no check against dscore.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dscorelimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.dscorelimit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscorelimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for dscorelimitSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dscorelimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.dscorelimitSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscorelimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for dreward.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dreward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.dreward;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dreward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for drewardSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_drewardSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.drewardSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for drewardlimit, the last int field read by this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_drewardlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.drewardlimit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardlimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag getter for drewardlimitSpecified, the last getter before the setters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_drewardlimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.drewardlimitSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardlimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter: slot 1 is the User and slot 2 the new value. Nothing is pushed, so it returns 0
	/// results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// tolua_checkint64 reads slot 2 as a 64-bit integer, which matches the long id field.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// A nil receiver gives the nil message naming id. Once o has been read, any exception
			// raised later reports its own message instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// CheckString takes the new name from slot 2 as a C# string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// luaL_checkboolean reads slot 2 as a bool. The flag is set on its own here, and
			// set_name above does not touch it.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.nameSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// luaL_checknumber yields a double, and the cast drops its fraction toward zero, so
			// 7.9 becomes 7 and -1.5 becomes -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_exp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// exp is a long, so it is read with tolua_checkint64 like id, not through the double
			// path used by set_lv.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.exp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index exp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_expSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Sets expSpecified from a boolean in slot 2, as a separate call from set_exp.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.expSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index expSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_photo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// photo is assigned whatever string CheckString returns for slot 2.
			string arg0 = ToLua.CheckString(L, 2);
			obj.photo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ptfrom(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The last setter: ptfrom takes a string from slot 2 the same way as name and photo.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ptfrom = arg0;
			// Returning 0 tells Lua that the setter left no results on the stack.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ptfrom on a nil value" : e.Message);
		}
	}
}
