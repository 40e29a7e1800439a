/*
 * Lets Lua code read fields of a com.yd.server.app.crazytank.protocol.User object through static
 * callbacks written in the ToLua binding style. Each callback takes the Lua state and fetches the
 * receiver from stack slot 1. It casts the receiver to User, reads one field and pushes it with
 * the push call for that field's C# type: int through lua_pushinteger, long through
 * tolua_pushint64, string through lua_pushstring and bool through lua_pushboolean. Every callback
 * returns 1, the number of results it leaves for Lua, and none of them keeps state between calls.
 * Any exception is handed to LuaDLL.toluaL_exception, with a fixed nil-index message when no
 * receiver was obtained.
 */
using System;
using LuaInterface;

public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// Getter for vip. The MonoPInvokeCallback attribute lets this static method be passed to
	/// native Lua as a LuaCSFunction pointer, which ahead-of-time compiled Mono and IL2CPP builds
	/// need. Every getter below repeats this exact shape, so a change to the error or push handling
	/// has to be made in each copy.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		// Declared before the try so the catch block can still test it. It stays null if ToObject
		// throws or yields null.
		object o = null;

		try
		{
			// Slot 1 holds the value the Lua code indexed, the receiver of the field access.
			o = ToLua.ToObject(L, 1);
			// A receiver of another type throws InvalidCastException here. Because o is then
			// non-null, the catch reports that exception's own message.
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// If o is null, the read through obj fails at the cast or here. Either way the catch
			// still sees o == null.
			int ret = obj.vip;
			// The int result goes to Lua as a number.
			LuaDLL.lua_pushinteger(L, ret);
			// The 1 tells Lua that exactly one result, the value just pushed, sits on top of the
			// stack.
			return 1;
		}
		catch (Exception e)
		{
			// Example: if ToObject yields null for a nil receiver, the field read throws and o ==
			// null selects the fixed nil-index text. With a non-User receiver, e.Message is used
			// instead. Whatever toluaL_exception returns becomes this callback's return value.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for uright, pushed as an int. It follows the same receiver, cast and error path as
	/// get_vip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uright(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.uright;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Only the field name in the fixed text differs between getters. This keeps
			// nil-receiver errors specific to the field Lua tried to read.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uright on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes urightSpecified as a Lua boolean. It reads just this bool field and does not consult
	/// uright.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_urightSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.urightSpecified;
			// lua_pushboolean turns the C# bool into a Lua true or false, so Lua can test the
			// result directly in a condition.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index urightSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for crystal, a long field. It uses the 64-bit push rather than the integer push used
	/// for int fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_crystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.crystal;
			// tolua_pushint64 takes the full long, so the 64-bit value does not go through the
			// int-sized path used for fields such as vip.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes crystalSpecified as a boolean. This is an independent read, separate from
	/// get_crystal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_crystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.crystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for power, pushed as an int with the shared error handling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_power(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.power;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index power on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool powerSpecified. A failed cast or nil receiver reports exactly as in get_vip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_powerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.powerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for powertime. The int is pushed unchanged, with no unit conversion in this callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_powertime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.powertime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powertime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes powertimeSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_powertimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.powertimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powertimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for gender. The raw int is pushed as-is, and no mapping to labels happens here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.gender;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gender on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool genderSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_genderSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.genderSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index genderSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for gv, a string field. It is pushed with lua_pushstring, so Lua receives a string
	/// value rather than a userdata.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string ret = obj.gv;
			// This is the first string push in this group. The same call is used for email and
			// roomid below.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes gvSpecified as a boolean. It is read separately from the gv string itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.gvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for email, a string field, pushed with lua_pushstring like gv.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_email(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string ret = obj.email;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index email on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool emailSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_emailSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.emailSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index emailSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for guide. The int is pushed directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guide(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.guide;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guide on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes guideSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guideSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.guideSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guideSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for nochat. The int is pushed unchanged, and any interpretation of it is left to the
	/// Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nochat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.nochat;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nochat on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool nochatSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nochatSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.nochatSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nochatSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for invite, a long field. Like crystal and dollar, it goes through tolua_pushint64.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_invite(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.invite;
			// A long receives the int64 push here. Using lua_pushinteger instead would require
			// narrowing the value first.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invite on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes inviteSpecified as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inviteSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.inviteSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for phototime. The int is pushed as stored, without conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_phototime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.phototime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index phototime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool phototimeSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_phototimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.phototimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index phototimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for roomid, a string field. The room id therefore reaches Lua as a string, not a
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roomid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string ret = obj.roomid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roomid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes roomidSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roomidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.roomidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roomidSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for join, pushed as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_join(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.join;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index join on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool joinSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_joinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.joinSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index joinSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for record, an int. It is one of three int fields in this group, with nrecord and
	/// lrecord, each read by its own callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_record(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.record;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index record on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes recordSpecified as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_recordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.recordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index recordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for nrecord, an int field. It is separate from record, so reading one never touches
	/// the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.nrecord;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool nrecordSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.nrecordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for lrecord, pushed as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.lrecord;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes lrecordSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.lrecordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for help. The int is pushed directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_help(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.help;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index help on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool helpSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_helpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.helpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index helpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for die, an int pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_die(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.die;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index die on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes dieSpecified as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dieSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.dieSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dieSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for score, pushed as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_score(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.score;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index score on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool scoreSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_scoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.scoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for dollar, a long field. It is pushed through tolua_pushint64 for the same reason as
	/// crystal and invite.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.dollar;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes dollarSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.dollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for termscore, an int field. Unlike its neighbours, this group has no
	/// termscoreSpecified getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.termscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for prizetime. The int is pushed unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prizetime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.prizetime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prizetime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the bool prizetimeSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prizetimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.prizetimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prizetimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for hprizetime, an int field, separate from prizetime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hprizetime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.hprizetime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hprizetime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes hprizetimeSpecified as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hprizetimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.hprizetimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hprizetimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Getter for vipexp, an int pushed with lua_pushinteger. It is the last getter here, and
	/// nothing in it links its value to vip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.vipexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// As in every getter, a nil receiver produces the fixed text naming vipexp, and any
			// other failure passes e.Message through.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipexp on a nil value" : e.Message);
		}
	}

}
