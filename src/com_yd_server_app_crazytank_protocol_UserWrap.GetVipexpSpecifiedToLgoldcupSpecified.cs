/*
 * Lets Lua scripts read fields of a protocol User object through static getter callbacks in a
 * partial wrapper class. Every getter follows the same path: take the Lua value at stack index 1,
 * cast it to User, read one field, push it with the push call that matches the field's C# type,
 * and report one result. Int fields use lua_pushinteger, long fields use tolua_pushint64, string
 * fields use lua_pushstring, and the Specified flags use lua_pushboolean. Any exception is passed
 * to toluaL_exception, with a nil-index message when no object was obtained. The getters share no
 * state and depend on no call order.
 */
using System;
using LuaInterface;


public partial class com_yd_server_app_crazytank_protocol_UserWrap
{
	/// <summary>
	/// Getter for the vipexpSpecified flag. The attribute registers the static method as a
	/// LuaCSFunction callback so native Lua code can call it. Like every getter here, it returns
	/// the number of values it left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipexpSpecified(IntPtr L)
	{
		// Declared outside the try so the catch can test it. If ToObject throws, o is still null,
		// and the catch reports a nil-index error.
		object o = null;
		 
		try
		{
			// Stack slot 1 holds the value whose field is being read, so this getter expects
			// exactly that object there and ignores any other slots.
			o = ToLua.ToObject(L, 1);
			// A non-null value of another type makes this cast throw InvalidCastException, and
			// that exception's own message reaches Lua. A null value passes the cast and fails on
			// the field read on the next line instead.
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.vipexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			// Exactly one value was pushed, so 1 is returned to tell Lua how many results to take
			// from the stack.
			return 1;
		}
		catch(Exception e)
		{
			// The message depends only on whether o is null. A nil self gives "attempt to index
			// vipexpSpecified on a nil value", while a wrong-typed self keeps e.Message. Whatever
			// toluaL_exception returns is passed straight back to Lua.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipexpSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for buypower, an int pushed as a Lua integer. Only the field read and the push call
	/// differ from vipexpSpecified. Reading slot 1, casting, and the catch logic are the same.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buypower(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.buypower;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buypower on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for buypowerSpecified. It pushes the bool unchanged with lua_pushboolean, so Lua sees
	/// true or false and never nil for a valid User.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buypowerSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.buypowerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buypowerSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for fight, an int field. A nil self is caught and reported as "attempt to index fight
	/// on a nil value" rather than escaping as a .NET exception.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fight(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.fight;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fight on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for fightSpecified. It follows the same slot-1, cast, read, push order as the other
	/// bool getters and returns 1 on success.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.fightSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fightSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for team, one of the string fields. The string goes to Lua through lua_pushstring,
	/// unlike the numeric getters. The only other string getter here is sign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_team(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// The string is passed on as read from the User. No conversion or trimming happens
			// before the push.
			string ret = obj.team;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index team on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for teamSpecified. It reads a bool that stands beside the team string and pushes it
	/// with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.teamSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for viprelive, an int pushed with lua_pushinteger. Its error path names viprelive in
	/// the nil message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viprelive(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.viprelive;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viprelive on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for vipreliveSpecified. On a wrong-typed self, the InvalidCastException message
	/// reaches Lua instead of the nil-index text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipreliveSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.vipreliveSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipreliveSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for online, an int field. It pushes exactly one integer and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_online(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.online;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index online on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for onlineSpecified. It uses the same bool push and the same exception mapping as the
	/// other Specified getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onlineSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.onlineSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onlineSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for logic, one of the long fields. The value is handed to tolua_pushint64 rather than
	/// lua_pushinteger, so it is never narrowed to int first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logic(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			// Kept as long: storing the value in an int here would truncate values beyond the int
			// range before the push.
			long ret = obj.logic;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logic on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for logicSpecified. Its result is a plain bool, so it does not use the int64 push
	/// path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logicSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.logicSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logicSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for sid, a long field that goes through tolua_pushint64. Logic, queue and
	/// militaryrank use the same path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sid(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.sid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sid on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for sidSpecified. It pushes one boolean and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sidSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.sidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sidSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for mvp, an int pushed as a Lua integer. A nil self produces "attempt to index mvp on
	/// a nil value".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mvp(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.mvp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvp on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for mvpSpecified. It has the same structure as the other bool getters, differing only
	/// in the field read and the message text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mvpSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.mvpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvpSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for critical, an int field. A wrong-typed self reports the cast exception's message,
	/// not the nil text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_critical(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.critical;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index critical on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for criticalSpecified. It pushes the flag with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_criticalSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.criticalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticalSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for userposition, an int pushed with lua_pushinteger. It returns 1 after the push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_userposition(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.userposition;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userposition on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for userpositionSpecified. Its catch names userpositionSpecified when o was never
	/// obtained.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_userpositionSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.userpositionSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userpositionSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for sign, the second string field. Like team, it pushes with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sign(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			string ret = obj.sign;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sign on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for signSpecified. It pushes the bool that stands beside sign.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_signSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.signSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index signSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for viptime, an int field. The value is pushed as it is read, with no unit
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viptime(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.viptime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptime on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for viptimeSpecified. It uses the same bool push and the same single return value as
	/// its siblings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_viptimeSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.viptimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptimeSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for ace, an int field. A nil self yields "attempt to index ace on a nil value".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ace(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.ace;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ace on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for aceSpecified. It pushes the flag and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aceSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.aceSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aceSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for powerfree, an int pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_powerfree(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.powerfree;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerfree on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for powerfreeSpecified. Its exception handling is the same as every other getter
	/// here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_powerfreeSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.powerfreeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerfreeSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchday, an int field. It is one of three match counters, together with
	/// matchweek and matchmonth, and all three are pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchday(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.matchday;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchday on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchdaySpecified. It pushes the bool that stands beside matchday.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchdaySpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.matchdaySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchdaySpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchweek, an int field. It follows the same read and push order as matchday.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchweek(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.matchweek;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchweek on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchweekSpecified. It pushes one boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchweekSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.matchweekSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchweekSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchmonth, the last of the three match counters. It is pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchmonth(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.matchmonth;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchmonth on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for matchmonthSpecified. Its nil message names matchmonthSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_matchmonthSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.matchmonthSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index matchmonthSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for queue, a long field. It is pushed with tolua_pushint64 so that all 64 bits are
	/// passed to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_queue(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.queue;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index queue on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for queueSpecified. It pushes a plain bool, not an int64.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_queueSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.queueSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index queueSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for militaryrank. Its field is declared long here, so it also goes through
	/// tolua_pushint64 rather than lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_militaryrank(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			long ret = obj.militaryrank;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrank on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for militaryrankSpecified. It pushes one boolean and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_militaryrankSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.militaryrankSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrankSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for termlv, an int field pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termlv(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.termlv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlv on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for termlvSpecified. It uses the same cast and catch mapping as the other getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termlvSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.termlvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlvSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for goldcup, an int field. Goldcuptime and lgoldcup below are int fields read the
	/// same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goldcup(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.goldcup;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcup on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for goldcupSpecified. It pushes the bool that stands beside goldcup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goldcupSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.goldcupSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcupSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for goldcuptime, an int pushed as a Lua integer. A nil self reports "attempt to index
	/// goldcuptime on a nil value".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goldcuptime(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.goldcuptime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcuptime on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for goldcuptimeSpecified. It pushes the flag with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goldcuptimeSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.goldcuptimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goldcuptimeSpecified on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for lgoldcup, an int field. It has the same structure as goldcup but reads and names
	/// a separate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lgoldcup(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			int ret = obj.lgoldcup;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcup on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Getter for lgoldcupSpecified, the last getter in the class. Like every other getter, it
	/// reads slot 1, casts, pushes one bool and returns 1. On failure it returns whatever
	/// toluaL_exception gives back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lgoldcupSpecified(IntPtr L)
	{
		object o = null;
		 
		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.User obj = (com.yd.server.app.crazytank.protocol.User)o;
			bool ret = obj.lgoldcupSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lgoldcupSpecified on a nil value" : e.Message);
		}
	}
}
