/*
 * Lets Lua scripts assign fields on a protocol User object. Each static method is a Lua C callback
 * that takes the target object from stack slot 1 and the new value from slot 2, converts the value
 * according to the field's type, and stores it. Int fields pass through a double and a truncating
 * cast, long fields through tolua_checkint64, strings through CheckString, and flags through
 * luaL_checkboolean. Most value fields have a separate ...Specified flag setter, and the two never
 * update each other. The methods share no state and need no call order; any failure becomes a Lua
 * error through toluaL_exception.
 */
using System;
using LuaInterface;

public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute with the LuaCSFunction delegate type lets this static
	/// method be handed to native Lua as a callback on AOT platforms, and every setter below
	/// carries it for the same reason. This one stores a Lua boolean into ptfromSpecified.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ptfromSpecified(IntPtr L)
	{
		// Declared outside the try and set to null so the catch can test it. If ToObject throws,
		// or slot 1 yields null, the error uses the fixed nil-index message instead of the
		// exception's own text.
		object o = null;

		try
		{
			// Stack slot 1 holds the object being written to and slot 2 holds the new value,
			// matching a Lua assignment such as user.ptfromSpecified = true.
			o = ToLua.ToObject(L, 1);
			// A null o passes this cast and only fails at the assignment with a
			// NullReferenceException. An object of another type throws InvalidCastException here,
			// and because o is then non-null, the Lua error carries that exception's message.
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The value is checked after the object is fetched but before the object is
			// dereferenced, so a null target with a valid flag still gets as far as the assignment
			// and fails there.
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.ptfromSpecified = arg0;
			// Zero tells Lua that the callback pushed no results, which is what an assignment
			// expects.
			return 0;
		}
		catch(Exception e)
		{
			// For example, with nil in slot 1, o stays null and the error reads as indexing a nil
			// value. With a real User and a bad value, o is set and e.Message is passed instead.
			// Whatever toluaL_exception returns becomes the callback's result.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ptfromSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores a Lua string into nickname. This file has no matching flag setter for this field, so
	/// only the string changes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nickname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// CheckString validates slot 2 as a string. Its result is stored as returned, with no
			// trimming or length limit applied here.
			string arg0 = ToLua.CheckString(L, 2);
			obj.nickname = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Follows the same string path as set_nickname but writes country.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_country(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.country = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index country on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes vip as an int. No flag field is touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// luaL_checknumber yields a double, and the C# cast truncates toward zero, so 3.9
			// becomes 3 and -2.7 becomes -2. A double outside the int range converts to an
			// unspecified value in the default unchecked context, so scripts should keep values
			// within Int32.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.vip = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes uright only. urightSpecified keeps its old value until set_urightSpecified runs, so a
	/// script that needs both must make both assignments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_uright(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.uright = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uright on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Flag setters like this one write just the boolean. They neither clear nor validate the
	/// paired value field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_urightSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.urightSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index urightSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes crystal, which is a long field rather than an int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The int64 check reads slot 2 directly as a 64-bit value, so it is not cast from a
			// double the way the int setters here are.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.crystal = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the crystal flag independently of set_crystal.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.crystalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystalSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_power(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// power uses the same truncating double-to-int cast as set_vip, so 99.99 is stored as
			// 99.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.power = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index power on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_powerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.powerSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes powertime.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_powertime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// A fractional Lua number loses its fraction here without raising any error.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.powertime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powertime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the powertime flag. The powertime value is left unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_powertimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.powertimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powertimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// No range check applies to gender. Any number converts, for example 5 or -1, and is
			// stored after truncation.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.gender = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gender on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_genderSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.genderSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index genderSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// gv is a string field and takes the same CheckString path as nickname.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.gv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the gv flag on its own. The gv string is not read or cleared.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.gvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gvSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_email(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The email text is stored as CheckString returns it. This setter does no format
			// validation.
			string arg0 = ToLua.CheckString(L, 2);
			obj.email = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index email on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_emailSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.emailSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index emailSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes guide through the truncating int path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_guide(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.guide = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guide on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_guideSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.guideSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guideSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes nochat through the truncating int path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nochat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.nochat = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nochat on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nochatSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.nochatSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nochatSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_invite(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// invite is a long, so it uses the 64-bit check, like crystal and dollar.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.invite = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invite on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_inviteSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.inviteSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes phototime as an int. A value of 1.5 is stored as 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_phototime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.phototime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index phototime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_phototimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.phototimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index phototimeSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roomid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// roomid is typed as a string here, so slot 2 goes through CheckString rather than a
			// numeric check.
			string arg0 = ToLua.CheckString(L, 2);
			obj.roomid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roomid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roomidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.roomidSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roomidSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_join(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes join through the truncating int path.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.join = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index join on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_joinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.joinSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index joinSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_record(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// record, nrecord and lrecord each have their own value setter and flag setter.
			// Setting one of them leaves the other two unchanged.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.record = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index record on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_recordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.recordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index recordSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Same truncating cast as set_record, writing nrecord.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.nrecord = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecord on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_nrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.nrecordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecordSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Same truncating cast as set_record, writing lrecord.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lrecord = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecord on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_lrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.lrecordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecordSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_help(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes help through the truncating int path.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.help = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index help on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_helpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.helpSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index helpSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_die(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes die through the truncating int path.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.die = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index die on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dieSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.dieSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dieSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_score(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes score. A negative Lua number is kept negative after truncation, so -0.5
			// becomes 0 and -1.5 becomes -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.score = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index score on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_scoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.scoreSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scoreSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// dollar takes a 64-bit value through tolua_checkint64, like crystal and invite.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.dollar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_dollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.dollarSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This file has no flag setter for termscore, so assigning it changes only the int value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Applies the same truncation and range limits as the other int setters.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.termscore = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prizetime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes prizetime. Its flag is written only through set_prizetimeSpecified below.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.prizetime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prizetime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_prizetimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// This is the last flag setter. As with the others, a Lua boolean from slot 2 is
			// stored as given.
			bool arg0 = (bool)LuaDLL.luaL_checkboolean(L, 2);
			obj.prizetimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Uses the same rule as every setter here: the fixed nil-index text when o is null,
			// otherwise the caught exception's message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prizetimeSpecified on a nil value" : e.Message);
		}
	}

}
