/*
 * Exposes field setters on a protocol User object to Lua scripts, each as a static callback that
 * the Lua runtime invokes with the User in stack slot 1 and the new value in slot 2. Every setter
 * follows the same path: fetch the object, cast it, read and convert the argument, assign one
 * field, and return 0 so nothing is left for Lua as a result. Most fields come in pairs, a value
 * and a matching boolean ending in Specified, and each member of a pair has its own independent
 * setter. Failures of any kind are caught and handed back to Lua through toluaL_exception.
 */
using System;

public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute marks this static method as callable from native code
	/// through the LuaCSFunction delegate shape, which ahead-of-time compiled runtimes require
	/// before native code can call a managed method. Each method below carries it for the same
	/// reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hprizetime(IntPtr L)
	{
		// Declared before the try so the catch block can inspect it; starting at null means a
		// failure inside ToObject itself is reported with the nil-value message.
		object o = null;

		try
		{
			// Slot 1 holds the receiver, so a Lua assignment such as user.hprizetime = 5 arrives
			// here with the User in slot 1 and 5 in slot 2.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null reference casts without error, so a nil receiver only fails one line later on
			// the assignment; a non-null object of another type throws InvalidCastException here
			// instead.
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The explicit cast drops any fraction toward zero, so a Lua value of 7.9 stores 7 and
			// -7.9 stores -7; no rounding takes place.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.hprizetime = arg0;
			// Zero tells the Lua runtime that this function pushed no return values, which is what
			// an assignment expects.
			return 0;
		}
		catch(Exception e)
		{
			// The message depends only on whether o is null, so any exception raised while the
			// receiver is nil, including one from reading the argument, is reported as an
			// index-on-nil error; otherwise the exception's own message is passed through.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hprizetime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets only the presence flag; this wrapper never writes hprizetime, so Lua code that wants
	/// both updated has to assign each of them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_hprizetimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Slot 2 is read as a C# bool and stored unchanged; no other field is consulted or
			// adjusted.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.hprizetimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Same error routing as the value setter: a nil receiver produces the fixed index
			// message naming hprizetimeSpecified.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hprizetimeSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vipexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Same truncating conversion as the other int setters: 12.5 becomes 12 before it is
			// stored in vipexp.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.vipexp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipexp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vipexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Stores the flag paired with vipexp; the two setters share no state besides the User
			// object they both write to.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.vipexpSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipexpSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_buypower(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// buypower receives the whole-number part of the Lua number; a value such as 3.999 is
			// stored as 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.buypower = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buypower on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_buypowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Writes buypowerSpecified directly; buypower keeps whatever value it already had.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.buypowerSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buypowerSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fight(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// fight uses the same double-to-int path, so fractional input is silently cut rather
			// than rejected.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.fight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fightSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Only the flag for fight changes here; setting it to false leaves the fight value
			// itself in place.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.fightSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fightSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_team(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Unlike the numeric setters, the argument is read as a string via CheckString and
			// assigned to team without any conversion.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The string reference from slot 2 is stored as is; no trimming or length check
			// happens in this wrapper.
			self.team = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index team on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_teamSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The flag paired with team is set on its own, separate from the string assignment
			// above.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.teamSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_viprelive(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// viprelive goes through the truncating int conversion; -0.5 becomes 0, since
			// truncation moves toward zero.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.viprelive = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viprelive on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_vipreliveSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// vipreliveSpecified receives the bool from slot 2 with no link to the current
			// viprelive value.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.vipreliveSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipreliveSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_online(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// online stores the truncated integer part of the Lua number, so 1.0 and 1.9 both
			// store 1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.online = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index online on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onlineSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// onlineSpecified is written independently of online.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.onlineSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onlineSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_logic(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// This value is read with tolua_checkint64 and assigned as a long directly, with no
			// cast from a floating value, unlike the int setters above.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			// logic is a 64-bit field, so the int truncation used elsewhere does not apply.
			self.logic = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logic on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_logicSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// logicSpecified receives only the bool; logic is left as it was.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.logicSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logicSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sid(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// sid is another 64-bit field filled through tolua_checkint64 rather than through
			// luaL_checknumber and a cast.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			self.sid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sid on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The flag for sid is assigned alone, exactly like the other Specified setters.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.sidSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sidSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mvp(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// mvp receives the truncated integer, so 2.99 is stored as 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.mvp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mvpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// mvpSpecified is set from slot 2 with no check against mvp.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.mvpSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvpSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_critical(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// critical follows the same cast path; callers wanting rounding must round in Lua
			// before assigning.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.critical = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index critical on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_criticalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// criticalSpecified is the presence flag paired with critical and is written
			// separately.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.criticalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticalSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_userposition(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// userposition stores the integer part of the Lua number after truncation toward zero.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.userposition = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userposition on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_userpositionSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Assigns userpositionSpecified from the bool in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.userpositionSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userpositionSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_sign(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// sign is the second string-typed field; like team it is read with CheckString rather
			// than a numeric check.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			self.sign = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sign on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_signSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// signSpecified is updated on its own; the sign string is untouched.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.signSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index signSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_viptime(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// viptime uses the int cast, so a fractional value such as 100.75 is stored as 100.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.viptime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_viptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// viptimeSpecified receives only the boolean argument.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.viptimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptimeSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ace(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// ace stores the truncated integer value from slot 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.ace = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ace on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_aceSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// aceSpecified is set independently of ace.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.aceSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aceSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_powerfree(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// powerfree takes the same truncating conversion as the other int fields.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.powerfree = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerfree on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_powerfreeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// powerfreeSpecified is written from slot 2 without touching powerfree.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.powerfreeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerfreeSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchday(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchday follows the int path; 4.2 would be stored as 4.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.matchday = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchday on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchdaySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchdaySpecified is the flag paired with matchday.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.matchdaySpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchdaySpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchweek(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchweek is read and truncated the same way before assignment.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.matchweek = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchweek on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchweekSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchweekSpecified is updated by itself from the boolean argument.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.matchweekSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchweekSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchmonth(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchmonth is assigned the integer part of the Lua number.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.matchmonth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchmonth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_matchmonthSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// matchmonthSpecified receives the bool from slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.matchmonthSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchmonthSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_queue(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// queue is read as a 64-bit integer through tolua_checkint64, like logic and sid.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			self.queue = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index queue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_queueSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// queueSpecified is written alone; queue keeps its earlier value.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.queueSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index queueSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_militaryrank(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// militaryrank is a long as well, so it uses the int64 reader instead of the
			// truncating cast.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			self.militaryrank = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrank on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_militaryrankSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// militaryrankSpecified is set without reference to militaryrank.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.militaryrankSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrankSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_termlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// termlv takes the truncating int conversion; 9.9 stores 9.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.termlv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlv on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_termlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// termlvSpecified is assigned from the boolean in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.termlvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlvSpecified on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goldcup(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// goldcup is the last int field and follows the same cast as the rest: fractions are
			// dropped, not rounded.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.goldcup = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// With a nil receiver this reports the fixed message naming goldcup; other failures
			// pass their own exception message to Lua.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcup on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goldcupSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// goldcupSpecified is set independently, which completes the pattern of one value
			// setter and one flag setter for each field.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.goldcupSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Error handling matches every other setter: the nil check on o alone decides which
			// message Lua receives.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcupSpecified on a nil value" : e.Message);
		}
	}
}
