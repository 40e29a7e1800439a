/*
 * Lets Lua write the numeric fields of the protocol User object, each paired with its own
 * Specified flag setter. Every setter follows one path: take the receiver from stack slot 1, cast
 * it to User, read the new value from slot 2, assign it and return 0 because nothing is pushed
 * back to Lua. Each setter is independent and shares no state, so calls may come in any order. Any
 * exception becomes a Lua error through toluaL_exception, worded as an index-on-nil error when
 * slot 1 gave no object and carrying the exception's own message otherwise.
 */
using System;

public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// Marks the method as a callback that native Lua code may invoke, which ahead-of-time compiled
	/// platforms require for any C# function handed to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goldcuptime(IntPtr L)
	{
		// Declared outside the try and set to null first, so the catch can still see whether slot
		// 1 produced an object.
		object o = null;

		try
		{
			// Slot 1 holds the receiver, the User being written; a Lua nil comes back as null
			// here.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o casts to a null self without error, so a nil receiver fails at the
			// assignment below with a NullReferenceException, while a non-User object throws
			// InvalidCastException right here.
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Slot 2 arrives as a Lua number, a double; the cast truncates toward zero, so 7.9
			// becomes 7 and -7.9 becomes -7.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.goldcuptime = arg0;
			// Zero results are pushed back to Lua, as with every setter in this class.
			return 0;
		}
		catch(Exception e)
		{
			// The nil wording is used only while o is still null; a wrong-typed receiver or a
			// failing assignment reports the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcuptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes only goldcuptimeSpecified; set_goldcuptime above never touches this flag, so Lua sets
	/// the value and the flag with separate calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_goldcuptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The flag is read from slot 2 with luaL_checkboolean instead of luaL_checknumber,
			// which is the only difference from the value setters.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.goldcuptimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcuptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Follows the same path as set_goldcuptime, writing the int field lgoldcup.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lgoldcup(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Fractions are dropped before the store: Lua 2.5 gives 2 and 0.99 gives 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.lgoldcup = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcup on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets lgoldcupSpecified on its own, leaving lgoldcup at whatever value it already holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lgoldcupSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.lgoldcupSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Once slot 1 held an object, o is non-null, so an InvalidCastException from a
			// wrong-typed receiver reports its own message rather than the nil text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcupSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field lgoldcuptime through the shared receiver, value and return steps.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lgoldcuptime(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// A number outside int range, such as 3000000000 above 2147483647, has no defined int
			// result under C#'s default unchecked conversion.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.lgoldcuptime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcuptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Expects the User in slot 1 and the new flag in slot 2; only lgoldcuptimeSpecified changes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lgoldcuptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Whichever bool slot 2 yields, true or false, is stored exactly as given, with no
			// check against lgoldcuptime.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.lgoldcuptimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcuptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes invitenum; a Lua value of 0 stores 0 like any other number, with no range check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_invitenum(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.invitenum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// If slot 1 is nil, this reports "attempt to index invitenum on a nil value" instead
			// of the NullReferenceException text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitenum on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setting this flag to false does not clear invitenum; the two members are written
	/// independently here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_invitenumSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.invitenumSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Failures caught here name invitenumSpecified in the nil message, so Lua errors point
			// at the exact member.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitenumSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes invitemilitarynum with the same truncating number read as the other int setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_invitemilitarynum(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Negative numbers pass straight through: -3 stores -3, and -0.5 truncates to 0.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.invitemilitarynum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitemilitarynum on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores the invitemilitarynumSpecified flag, independent of the invitemilitarynum value
	/// itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_invitemilitarynumSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.invitemilitarynumSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// For a non-nil receiver of the wrong type, such as an Item, the message is the
			// InvalidCastException text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index invitemilitarynumSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field toltime from the number in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_toltime(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// A Lua integer such as 120 converts exactly; only fractional or out-of-range numbers
			// change on the way in.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.toltime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toltime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets toltimeSpecified alone; toltime keeps its current value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_toltimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.toltimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil text is chosen only when ToObject returned null for slot 1.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toltimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes powerlimit using the same receiver, cast and truncation steps as set_goldcuptime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_powerlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Lua 99.99 stores 99, since the cast drops the fraction rather than rounding.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.powerlimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerlimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes only powerlimitSpecified; the powerlimit value stays as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_powerlimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.powerlimitSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The error name here is powerlimitSpecified, matching the member the setter writes.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerlimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field maxtermlv from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxtermlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// No bounds are enforced beyond the int conversion, so any number from Lua is stored
			// once truncated.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.maxtermlv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxtermlv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores the maxtermlvSpecified flag on its own, separate from maxtermlv.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxtermlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.maxtermlvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// A nil receiver yields the maxtermlvSpecified nil message; anything else keeps the
			// exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxtermlvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes dscore through the shared path of receiver in slot 1 and number in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Lua 15.7 becomes 15 here; rounding would give 16, but the cast truncates.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.dscore = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets dscoreSpecified only; dscore and dscorelimit are left untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.dscoreSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Error text names dscoreSpecified when slot 1 gave no object.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field logindate with the same truncating read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_logindate(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The number is cast to int, so a value beyond 2147483647 has no defined result in the
			// default unchecked context.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.logindate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logindate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores logindateSpecified independently of logindate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_logindateSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.logindateSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Any exception after a non-null receiver keeps its own message rather than the nil
			// wording.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logindateSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes calllv with the shared receiver, truncating conversion and zero-result return.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Lua 4.0 and 4.6 both store 4.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.calllv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes only calllvSpecified; calllv is not read or changed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.calllvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil branch names calllvSpecified so the Lua error identifies this member.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes nmaxtermlv, a separate field from maxtermlv with its own setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_nmaxtermlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Truncation toward zero applies here too: -1.9 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.nmaxtermlv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nmaxtermlv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets nmaxtermlvSpecified alone, leaving nmaxtermlv as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_nmaxtermlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.nmaxtermlvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Reports the nmaxtermlvSpecified nil message only when o is null.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nmaxtermlvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field maxcalllv, a separate field from calllv.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxcalllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Any Lua number is accepted and truncated; maxcalllv is not compared against calllv.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.maxcalllv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxcalllv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes maxcalllvSpecified by itself; maxcalllv stays unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxcalllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.maxcalllvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// A wrong receiver type surfaces as InvalidCastException text, since o was already
			// set.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxcalllvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Unlike its neighbours, writes a long field, so the value skips the double-to-int cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_medal(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// medal is a long field, read with tolua_checkint64 so large counts keep every digit.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			// Assigns the 64-bit value directly, with no truncation step as in the int setters.
			self.medal = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index medal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets medalSpecified, which is a bool flag even though medal itself is a long.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_medalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.medalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil message names medalSpecified when slot 1 was nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index medalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes weekmedal as an int, unlike medal which takes a long.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_weekmedal(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Values are narrowed through a double to int, so weekmedal cannot hold numbers beyond
			// int range the way medal can.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.weekmedal = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weekmedal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores weekmedalSpecified without touching weekmedal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_weekmedalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.weekmedalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Non-nil failures pass the exception's message through unchanged.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weekmedalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field chestkey from slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkey(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Lua 3 stores 3 and 3.99 also stores 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.chestkey = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chestkeySpecified only; chestkey, chestkeytime and chestkeylimit are not touched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkeySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.chestkeySpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil-receiver message here names chestkeySpecified.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes chestkeytime with the shared truncating int read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkeytime(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// A negative value such as -60 is stored as given; nothing limits the sign.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.chestkeytime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeytime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores chestkeytimeSpecified independently of chestkeytime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkeytimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.chestkeytimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// A nil receiver produces the chestkeytimeSpecified nil message instead of a
			// NullReferenceException text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeytimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field chestkeylimit, with no comparison against chestkey.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkeylimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Fractions are dropped, so 10.5 stores 10.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.chestkeylimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeylimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chestkeylimitSpecified only, leaving chestkeylimit unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_chestkeylimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.chestkeylimitSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Only a null o selects the nil wording; other failures keep their own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestkeylimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes dscorelimit through the same receiver, cast and assign steps.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dscorelimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// The limit is stored without checking it against dscore; any truncated number is
			// accepted.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.dscorelimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscorelimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Stores dscorelimitSpecified without changing dscorelimit.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dscorelimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.dscorelimitSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Errors name dscorelimitSpecified when slot 1 held nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscorelimitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes the int field dreward from the number in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_dreward(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Lua 1.999 stores 1, since the cast truncates rather than rounds.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.dreward = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dreward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets drewardSpecified alone; dreward keeps its value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_drewardSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.drewardSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// A wrong-typed receiver reports the InvalidCastException message, not the nil text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes drewardlimit, with no check against dreward.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_drewardlimit(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			// Out-of-range numbers such as 1e10 have no defined int result under the unchecked
			// cast.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			self.drewardlimit = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardlimit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes only drewardlimitSpecified; drewardlimit is left unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_drewardlimitSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User self = (com.yd.server.app.crazytank.protocol.User)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			self.drewardlimitSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// The nil message names drewardlimitSpecified when o is null; any other failure keeps
			// the exception's own text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardlimitSpecified on a nil value" : e.Message);
		}
	}
}
