/*
 * Exposes the QueueUser data type to Lua scripts through the ToLua binding layer, so script code
 * can create instances and read or write their members as if they were plain table fields.
 * Register runs once against a LuaState and maps a constructor, a string conversion and a
 * getter/setter pair for each exposed member onto the class table. At run time Lua calls the
 * static callbacks with a raw state pointer: getters read the object at stack index 1 and push one
 * result, while setters read the new value at stack index 2, assign it and push nothing. Each
 * member has a matching boolean member ending in Specified, bound as its own independent variable.
 * Failures inside a callback are caught and turned into Lua errors, with a nil-specific message
 * when the first argument was nil.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; every member used by Lua is static, and the instance constructor below
/// exists only so the type can be instantiated by reflection-driven registration code if that code
/// requires it.
/// </summary>
public class com_yd_server_app_crazytank_protocol_QueueUserWrap
{
	/// <summary>
	/// Empty on purpose: nothing is initialised here because all bindings are created in Register
	/// and all callbacks are static.
	/// </summary>
	public com_yd_server_app_crazytank_protocol_QueueUserWrap()
	{
	}
	/// <summary>
	/// Builds the Lua class table for QueueUser. BeginClass must come first and EndClass last,
	/// because every RegFunction and RegVar call in between attaches to the class that BeginClass
	/// opened; calling them outside that bracket would target whatever table is current.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class with object as its base type, so Lua sees no inherited members beyond
		// what the binding layer gives object; the third argument is left null here.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.QueueUser), typeof(object), null);
		// Binds QueueUser.New in Lua to the constructor callback below, which accepts only a call
		// with no arguments.
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_QueueUser);
		// Lets tostring(obj) in Lua produce a string through the shared ToLua helper instead of a
		// raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar ties a Lua field name to a getter and a setter, so obj.guid in a script calls
		// get_guid and obj.guid = v calls set_guid.
		L.RegVar("guid", get_guid, set_guid);
		// The Specified companion is registered as a separate variable with its own accessors;
		// writing guid from Lua does not change guidSpecified, and the reverse also holds.
		L.RegVar("guidSpecified", get_guidSpecified, set_guidSpecified);
		L.RegVar("lv", get_lv, set_lv);
		L.RegVar("lvSpecified", get_lvSpecified, set_lvSpecified);
		L.RegVar("nickname", get_nickname, set_nickname);
		L.RegVar("nicknameSpecified", get_nicknameSpecified, set_nicknameSpecified);
		L.RegVar("country", get_country, set_country);
		L.RegVar("countrySpecified", get_countrySpecified, set_countrySpecified);
		L.RegVar("vip", get_vip, set_vip);
		L.RegVar("vipSpecified", get_vipSpecified, set_vipSpecified);
		L.RegVar("termscore", get_termscore, set_termscore);
		L.RegVar("termscoreSpecified", get_termscoreSpecified, set_termscoreSpecified);
		L.RegVar("fight", get_fight, set_fight);
		L.RegVar("fightSpecified", get_fightSpecified, set_fightSpecified);
		L.RegVar("logic", get_logic, set_logic);
		L.RegVar("logicSpecified", get_logicSpecified, set_logicSpecified);
		L.RegVar("sid", get_sid, set_sid);
		L.RegVar("sidSpecified", get_sidSpecified, set_sidSpecified);
		L.RegVar("militaryScore", get_militaryScore, set_militaryScore);
		L.RegVar("militaryScoreSpecified", get_militaryScoreSpecified, set_militaryScoreSpecified);
		// lat and lon are the only members in this list read and written as doubles, so their
		// fractional parts survive the round trip to Lua unchanged.
		L.RegVar("lat", get_lat, set_lat);
		L.RegVar("latSpecified", get_latSpecified, set_latSpecified);
		L.RegVar("lon", get_lon, set_lon);
		L.RegVar("lonSpecified", get_lonSpecified, set_lonSpecified);
		L.RegVar("legionid", get_legionid, set_legionid);
		L.RegVar("legionidSpecified", get_legionidSpecified, set_legionidSpecified);
		// String members such as turretEquipNo use string push and check helpers rather than
		// numeric ones, so a Lua number assigned here goes through the string check path instead
		// of an integer conversion.
		L.RegVar("turretEquipNo", get_turretEquipNo, set_turretEquipNo);
		L.RegVar("turretEquipNoSpecified", get_turretEquipNoSpecified, set_turretEquipNoSpecified);
		L.RegVar("turretLv", get_turretLv, set_turretLv);
		L.RegVar("turretLvSpecified", get_turretLvSpecified, set_turretLvSpecified);
		L.RegVar("chassisEquipNo", get_chassisEquipNo, set_chassisEquipNo);
		L.RegVar("chassisEquipNoSpecified", get_chassisEquipNoSpecified, set_chassisEquipNoSpecified);
		L.RegVar("chassisLv", get_chassisLv, set_chassisLv);
		L.RegVar("chassisLvSpecified", get_chassisLvSpecified, set_chassisLvSpecified);
		L.RegVar("inviteexp", get_inviteexp, set_inviteexp);
		L.RegVar("inviteexpSpecified", get_inviteexpSpecified, set_inviteexpSpecified);
		L.RegVar("skin", get_skin, set_skin);
		L.RegVar("skinSpecified", get_skinSpecified, set_skinSpecified);
		L.RegVar("termlv", get_termlv, set_termlv);
		L.RegVar("termlvSpecified", get_termlvSpecified, set_termlvSpecified);
		L.RegVar("losing", get_losing, set_losing);
		L.RegVar("losingSpecified", get_losingSpecified, set_losingSpecified);
		L.RegVar("winning", get_winning, set_winning);
		L.RegVar("winningSpecified", get_winningSpecified, set_winningSpecified);
		L.RegVar("remainPve", get_remainPve, set_remainPve);
		L.RegVar("remainPveSpecified", get_remainPveSpecified, set_remainPveSpecified);
		L.RegVar("elo", get_elo, set_elo);
		L.RegVar("eloSpecified", get_eloSpecified, set_eloSpecified);
		L.RegVar("calllv", get_calllv, set_calllv);
		L.RegVar("calllvSpecified", get_calllvSpecified, set_calllvSpecified);
		L.RegVar("teamid", get_teamid, set_teamid);
		L.RegVar("teamidSpecified", get_teamidSpecified, set_teamidSpecified);
		L.RegVar("haspower", get_haspower, set_haspower);
		L.RegVar("haspowerSpecified", get_haspowerSpecified, set_haspowerSpecified);
		// Closes the class table; registrations added after this line would not belong to
		// QueueUser.
		L.EndClass();
	}
	/// <summary>
	/// Constructor callback behind QueueUser.New. The MonoPInvokeCallback attribute marks this
	/// static method as callable from native Lua code, which ahead-of-time compiled runtimes need
	/// before a managed method can be handed out as a function pointer. It returns the number of
	/// values left on the Lua stack as the call's results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_QueueUser(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. A call written QueueUser.New()
			// passes none, but QueueUser:New() passes the class table as an implicit first
			// argument, so count becomes 1 and the error branch is taken.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is supported, matching the parameterless constructor of
			// QueueUser.
			if (count == 0)
			{
				// A fresh instance starts with the type's default member values; nothing from Lua
				// is copied in.
				com.yd.server.app.crazytank.protocol.QueueUser obj = new com.yd.server.app.crazytank.protocol.QueueUser();
				// The new object is pushed as Lua userdata, and returning 1 tells Lua that this
				// single value is the result of New.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error naming the full type path,
				// so the script sees which constructor call failed.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.QueueUser.New");
			}
		}
		catch (Exception e)
		{
			// Exceptions thrown while constructing are converted into a Lua error instead of
			// propagating through native Lua frames, which managed exceptions cannot cross.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Getter for guid. Lua calls it with the object at stack index 1; it pushes the current value
	/// and returns 1, the count of results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guid(IntPtr L)
	{
		// Declared before the try block so the catch clause can still inspect it and tell a nil
		// receiver apart from other failures.
		object o = null;

		try
		{
			// Converts the Lua value at index 1 into its managed object; a nil receiver comes back
			// as null.
			o = ToLua.ToObject(L, 1);
			// A null reference casts without error, so a nil receiver is only detected on the
			// member read below; a value of some other type fails here with an invalid cast, and
			// the catch reports that exception's own message.
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// With obj null this read throws a NullReferenceException, which the catch turns into
			// the "attempt to index guid on a nil value" message.
			long ret = obj.guid;
			// The value is pushed with the int64 helper rather than as a Lua number, so it is not
			// routed through a double, which holds exact integers only up to 2^53; an id of 2^53 +
			// 1 would otherwise come back rounded.
			LuaDLL.tolua_pushint64(L, ret);
			// One result is on the stack, so the call returns 1.
			return 1;
		}
		catch (Exception e)
		{
			// Chooses the message by whether the receiver was nil: a nil receiver gets a Lua-style
			// indexing message, and any other failure passes through the exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guid on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for the guid presence flag; it reads the boolean and pushes it as a Lua boolean, so a
	/// script sees true or false rather than 1 or 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.guidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for lv, an int member; lua_pushinteger carries the full int range exactly, so no
	/// precision concern arises as with the 64-bit members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.lv;
			// The int widens to a Lua integer without loss, so a level of 42 reads back in Lua as
			// exactly 42.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.lvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for nickname, a string member pushed with lua_pushstring; the same nil-receiver
	/// handling as the numeric getters applies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nickname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.nickname;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Flag getter for nickname; it reports only the stored boolean and does not look at whether
	/// nickname itself holds a value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nicknameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.nicknameSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nicknameSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for country, another string member read and pushed like nickname.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_country(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.country;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index country on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_countrySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.countrySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index countrySpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for vip, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.vip;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.vipSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for termscore, an int member; the value is pushed as stored, without scaling or
	/// clamping.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.termscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.termscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscoreSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for fight, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.fight;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fight on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fightSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.fightSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fightSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for logic, a long member; like guid it uses the int64 push so large values keep all
	/// 64 bits in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logic(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long ret = obj.logic;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logic on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Flag getter for logic; the flag is an independent bool, so it can read false while logic
	/// holds a nonzero value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logicSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.logicSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logicSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for sid, a long member pushed through the int64 helper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long ret = obj.sid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.sidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for militaryScore, held as a long and pushed through the int64 helper, so a score
	/// above 2^31 - 1 reads back intact.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_militaryScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long ret = obj.militaryScore;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryScore on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_militaryScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.militaryScoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryScoreSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for lat, one of the two double members; it uses lua_pushnumber so the fractional part
	/// is kept.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			double ret = obj.lat;
			// A stored 31.25 reaches Lua as the number 31.25; no integer conversion happens on
			// this path.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lat on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_latSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.latSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index latSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for lon, read and pushed as a double exactly like lat.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			double ret = obj.lon;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lon on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lonSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.lonSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lonSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for legionid, a long member pushed through the int64 helper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_legionid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long ret = obj.legionid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_legionidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.legionidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for turretEquipNo, which is a string member despite the numeric-sounding name, so Lua
	/// receives a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_turretEquipNo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.turretEquipNo;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipNo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_turretEquipNoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.turretEquipNoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipNoSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for turretLv, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_turretLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.turretLv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_turretLvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.turretLvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for chassisEquipNo, a string member like turretEquipNo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chassisEquipNo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.chassisEquipNo;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipNo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chassisEquipNoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.chassisEquipNoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipNoSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for chassisLv, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chassisLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.chassisLv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chassisLvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.chassisLvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for inviteexp, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inviteexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.inviteexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteexp on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_inviteexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.inviteexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteexpSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for skin, a string member pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.skin;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skin on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.skinSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skinSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for termlv, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.termlv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_termlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.termlvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for losing, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_losing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.losing;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index losing on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_losingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.losingSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index losingSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for winning, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_winning(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.winning;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index winning on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_winningSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.winningSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index winningSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for remainPve, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remainPve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.remainPve;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index remainPve on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_remainPveSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.remainPveSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index remainPveSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for elo, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_elo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.elo;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index elo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eloSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.eloSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eloSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for calllv, an int member pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.calllv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.calllvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for teamid, which is held as a string, unlike guid, sid and legionid, which are
	/// longs; Lua code comparing ids has to account for this.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string ret = obj.teamid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.teamidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Getter for haspower, an int member rather than a bool, so Lua receives a number; in Lua both
	/// 0 and 1 count as true in a condition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haspower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int ret = obj.haspower;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index haspower on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Flag getter for haspower, the last getter; like the others it pushes one boolean and returns
	/// 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_haspowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool ret = obj.haspowerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index haspowerSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for guid. Lua passes the object at index 1 and the new value at index 2; the callback
	/// assigns it and returns 0 because it leaves no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guid(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is resolved before the value is checked, so a nil receiver with a bad
			// value still reports the nil-receiver message once the member assignment fails.
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// Reads index 2 as a 64-bit integer through the int64 check, which raises an error
			// when the argument cannot be read as one; this keeps large ids exact, as in the
			// getter.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			// With obj null this assignment throws, and the catch reports "attempt to index guid
			// on a nil value".
			obj.guid = arg0;
			// Zero results: in Lua an assignment statement yields no value.
			return 0;
		}
		catch (Exception e)
		{
			// Same message rule as the getters, so read and write failures on a nil receiver look
			// alike to the script.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guid on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for the guid flag. It changes only guidSpecified; guid keeps whatever value it had.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// luaL_checkboolean requires an actual boolean at index 2; Lua's truthiness rules are
			// not applied here.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.guidSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for lv, an int member fed from a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// luaL_checknumber yields a double, and the cast truncates toward zero: 3.9 becomes 3
			// and -2.5 becomes -2. C# leaves the result of an unchecked out-of-range conversion
			// unspecified, so values beyond the int range do not map predictably.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lvSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for nickname; it reads the new text with ToLua.CheckString and assigns it directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nickname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// The check at index 2 is where a non-string argument gets rejected before the member
			// is touched.
			string arg0 = ToLua.CheckString(L, 2);
			obj.nickname = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nickname on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for the nickname flag; it takes a strict boolean like the other flag setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nicknameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.nicknameSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nicknameSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for country, a string member written like nickname.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_country(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.country = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index country on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_countrySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.countrySpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index countrySpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for vip; the int cast truncates, so assigning 2.7 from Lua stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.vip = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vipSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for termscore, an int member; fractional Lua numbers lose their fraction here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.termscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_termscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.termscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscoreSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for fight, an int member converted from a Lua number by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fight(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.fight = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fight on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fightSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.fightSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fightSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for logic, a long member read through the int64 check so no precision is lost.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_logic(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.logic = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logic on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_logicSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.logicSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index logicSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for sid, a long member read through the int64 check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.sid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.sidSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for militaryScore; unlike the int setters, it does not cast from a double, so scores
	/// above the int range are stored exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_militaryScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.militaryScore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryScore on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_militaryScoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.militaryScoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryScoreSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for lat, one of the two members written as a double without any cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lat(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			// The checked number is kept as is, so assigning 31.25 stores 31.25; compare the int
			// setters, which would store 31.
			double arg0 = LuaDLL.luaL_checknumber(L, 2);
			obj.lat = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lat on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_latSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.latSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index latSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for lon, written as a double like lat.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			double arg0 = LuaDLL.luaL_checknumber(L, 2);
			obj.lon = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lon on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lonSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lonSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lonSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for legionid, a long member read through the int64 check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_legionid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.legionid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_legionidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.legionidSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for turretEquipNo, a string member; numeric Lua values go through the string check
	/// rather than an int conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_turretEquipNo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.turretEquipNo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipNo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_turretEquipNoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.turretEquipNoSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipNoSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for turretLv, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_turretLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.turretLv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_turretLvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.turretLvSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for chassisEquipNo, a string member written like turretEquipNo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chassisEquipNo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.chassisEquipNo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipNo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chassisEquipNoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisEquipNoSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipNoSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for chassisLv, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chassisLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.chassisLv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chassisLvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisLvSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for inviteexp, an int member; 10.99 from Lua stores 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_inviteexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.inviteexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteexp on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_inviteexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.inviteexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inviteexpSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for skin, a string member read with ToLua.CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.skin = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skin on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.skinSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skinSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for termlv, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_termlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.termlv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_termlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.termlvSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for losing, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_losing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.losing = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index losing on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_losingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.losingSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index losingSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for winning, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_winning(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.winning = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index winning on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_winningSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.winningSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index winningSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for remainPve, an int member; a negative fractional value such as -0.5 truncates to
	/// 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remainPve(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.remainPve = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index remainPve on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_remainPveSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.remainPveSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index remainPveSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for elo, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_elo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.elo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index elo on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eloSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.eloSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eloSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for calllv, an int member converted by truncation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.calllv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllv on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.calllvSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllvSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for teamid; because it is a string member, it goes through the string check and not
	/// the int64 path used for the other id members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_teamid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.teamid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamid on a nil value" : e.Message);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_teamidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.teamidSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamidSpecified on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for haspower, an int member; a Lua boolean is rejected by the number check, so
	/// scripts must assign a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haspower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.haspower = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index haspower on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter for the haspower flag, the last binding; like each flag setter it accepts only a
	/// boolean and leaves the paired member unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_haspowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.QueueUser obj = (com.yd.server.app.crazytank.protocol.QueueUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.haspowerSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index haspowerSpecified on a nil value" : e.Message);
		}
	}
}
