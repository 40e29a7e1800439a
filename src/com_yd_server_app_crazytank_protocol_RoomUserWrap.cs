/*
 * Exposes the RoomUser protocol type to Lua through the tolua binding. Register declares a Lua
 * class with a zero-argument New constructor, a __tostring hook and one named variable per
 * RoomUser member; each variable is bound to a static getter and, for all but item and equip, a
 * setter. Every accessor is a native callback that takes the RoomUser from Lua stack index 1,
 * reads or writes one member, and converts between the Lua value and the C# type (int, long,
 * float, bool, string or object). Failures become Lua errors, with a nil-specific message when
 * index 1 held no object. Register must run on a LuaState before Lua code can call RoomUser.New or
 * read these fields.
 */
using System;
using LuaInterface;

/// <summary>
/// Static holder for the Lua callbacks of RoomUser; it keeps no state of its own, so every call
/// works only on the object and values found on the Lua stack.
/// </summary>
public class com_yd_server_app_crazytank_protocol_RoomUserWrap
{
	/// <summary>
	/// Builds the Lua-side class table for RoomUser; every RegFunction and RegVar call must sit
	/// between BeginClass and EndClass, because they attach to the class that is currently open.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class with object as its base type, so Lua sees no parent class with members
		// of its own to inherit.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.RoomUser), typeof(object));
		// Lua code creates instances with RoomUser.New(); the callback accepts no arguments at
		// all.
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_RoomUser);
		// Makes tostring(user) in Lua return the C# string form of the object instead of a raw
		// userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter, so user.id reads through
		// get_id and user.id = v writes through set_id.
		L.RegVar("id", get_id, set_id);
		L.RegVar("name", get_name, set_name);
		// The ...Specified variables are separate bool members; writing a value field from Lua
		// leaves its flag untouched, so Lua code that needs both must set both.
		L.RegVar("nameSpecified", get_nameSpecified, set_nameSpecified);
		L.RegVar("exp", get_exp, set_exp);
		L.RegVar("expSpecified", get_expSpecified, set_expSpecified);
		L.RegVar("lv", get_lv, set_lv);
		L.RegVar("lvSpecified", get_lvSpecified, set_lvSpecified);
		L.RegVar("photo", get_photo, set_photo);
		L.RegVar("photoSpecified", get_photoSpecified, set_photoSpecified);
		L.RegVar("teamid", get_teamid, set_teamid);
		L.RegVar("teamidSpecified", get_teamidSpecified, set_teamidSpecified);
		L.RegVar("kill", get_kill, set_kill);
		L.RegVar("killSpecified", get_killSpecified, set_killSpecified);
		L.RegVar("killing", get_killing, set_killing);
		L.RegVar("killingSpecified", get_killingSpecified, set_killingSpecified);
		L.RegVar("assist", get_assist, set_assist);
		L.RegVar("assistSpecified", get_assistSpecified, set_assistSpecified);
		L.RegVar("killed", get_killed, set_killed);
		L.RegVar("killedSpecified", get_killedSpecified, set_killedSpecified);
		L.RegVar("harm", get_harm, set_harm);
		L.RegVar("harmSpecified", get_harmSpecified, set_harmSpecified);
		L.RegVar("flag", get_flag, set_flag);
		L.RegVar("flagSpecified", get_flagSpecified, set_flagSpecified);
		L.RegVar("crystal", get_crystal, set_crystal);
		L.RegVar("crystalSpecified", get_crystalSpecified, set_crystalSpecified);
		L.RegVar("power", get_power, set_power);
		L.RegVar("powerSpecified", get_powerSpecified, set_powerSpecified);
		L.RegVar("dollar", get_dollar, set_dollar);
		L.RegVar("dollarSpecified", get_dollarSpecified, set_dollarSpecified);
		L.RegVar("score", get_score, set_score);
		L.RegVar("scoreSpecified", get_scoreSpecified, set_scoreSpecified);
		L.RegVar("country", get_country, set_country);
		L.RegVar("countrySpecified", get_countrySpecified, set_countrySpecified);
		L.RegVar("platform", get_platform, set_platform);
		L.RegVar("platformSpecified", get_platformSpecified, set_platformSpecified);
		L.RegVar("accountid", get_accountid, set_accountid);
		L.RegVar("accountidSpecified", get_accountidSpecified, set_accountidSpecified);
		L.RegVar("termscore", get_termscore, set_termscore);
		L.RegVar("termscoreSpecified", get_termscoreSpecified, set_termscoreSpecified);
		L.RegVar("controlby", get_controlby, set_controlby);
		L.RegVar("controlbySpecified", get_controlbySpecified, set_controlbySpecified);
		L.RegVar("totaljoin", get_totaljoin, set_totaljoin);
		L.RegVar("totaljoinSpecified", get_totaljoinSpecified, set_totaljoinSpecified);
		L.RegVar("record", get_record, set_record);
		L.RegVar("recordSpecified", get_recordSpecified, set_recordSpecified);
		L.RegVar("nrecord", get_nrecord, set_nrecord);
		L.RegVar("nrecordSpecified", get_nrecordSpecified, set_nrecordSpecified);
		L.RegVar("lrecord", get_lrecord, set_lrecord);
		L.RegVar("lrecordSpecified", get_lrecordSpecified, set_lrecordSpecified);
		L.RegVar("help", get_help, set_help);
		L.RegVar("helpSpecified", get_helpSpecified, set_helpSpecified);
		L.RegVar("mvp", get_mvp, set_mvp);
		L.RegVar("mvpSpecified", get_mvpSpecified, set_mvpSpecified);
		L.RegVar("die", get_die, set_die);
		L.RegVar("dieSpecified", get_dieSpecified, set_dieSpecified);
		L.RegVar("critical", get_critical, set_critical);
		L.RegVar("criticalSpecified", get_criticalSpecified, set_criticalSpecified);
		// reward is registered without a companion Specified variable, unlike the scalar and
		// string fields around it.
		L.RegVar("reward", get_reward, set_reward);
		L.RegVar("killblood", get_killblood, set_killblood);
		L.RegVar("killbloodSpecified", get_killbloodSpecified, set_killbloodSpecified);
		L.RegVar("criticaling", get_criticaling, set_criticaling);
		L.RegVar("criticalingSpecified", get_criticalingSpecified, set_criticalingSpecified);
		L.RegVar("hitrate", get_hitrate, set_hitrate);
		L.RegVar("hitrateSpecified", get_hitrateSpecified, set_hitrateSpecified);
		// The null setter makes item read-only from Lua: user.item = x raises an error, but the
		// list returned by the getter is still the one held by the object.
		L.RegVar("item", get_item, null);
		// equip is read-only in the same way as item: the getter is bound and no setter is passed.
		L.RegVar("equip", get_equip, null);
		// contribute is the only float field in this class; its getter and setter convert through
		// Lua numbers.
		L.RegVar("contribute", get_contribute, set_contribute);
		L.RegVar("contributeSpecified", get_contributeSpecified, set_contributeSpecified);
		L.RegVar("vip", get_vip, set_vip);
		L.RegVar("vipSpecified", get_vipSpecified, set_vipSpecified);
		L.RegVar("viprelive", get_viprelive, set_viprelive);
		L.RegVar("vipreliveSpecified", get_vipreliveSpecified, set_vipreliveSpecified);
		L.RegVar("weapon", get_weapon, set_weapon);
		L.RegVar("weaponSpecified", get_weaponSpecified, set_weaponSpecified);
		L.RegVar("viptime", get_viptime, set_viptime);
		L.RegVar("viptimeSpecified", get_viptimeSpecified, set_viptimeSpecified);
		L.RegVar("militaryrank", get_militaryrank, set_militaryrank);
		L.RegVar("militaryrankSpecified", get_militaryrankSpecified, set_militaryrankSpecified);
		L.RegVar("robcrystal", get_robcrystal, set_robcrystal);
		L.RegVar("robcrystalSpecified", get_robcrystalSpecified, set_robcrystalSpecified);
		L.RegVar("robdollar", get_robdollar, set_robdollar);
		L.RegVar("robdollarSpecified", get_robdollarSpecified, set_robdollarSpecified);
		L.RegVar("legionname", get_legionname, set_legionname);
		L.RegVar("legionnameSpecified", get_legionnameSpecified, set_legionnameSpecified);
		L.RegVar("termlv", get_termlv, set_termlv);
		L.RegVar("termlvSpecified", get_termlvSpecified, set_termlvSpecified);
		L.RegVar("skin", get_skin, set_skin);
		L.RegVar("skinSpecified", get_skinSpecified, set_skinSpecified);
		L.RegVar("maxkilling", get_maxkilling, set_maxkilling);
		L.RegVar("maxkillingSpecified", get_maxkillingSpecified, set_maxkillingSpecified);
		L.RegVar("calllv", get_calllv, set_calllv);
		L.RegVar("calllvSpecified", get_calllvSpecified, set_calllvSpecified);
		L.RegVar("turretno", get_turretno, set_turretno);
		L.RegVar("turretnoSpecified", get_turretnoSpecified, set_turretnoSpecified);
		L.RegVar("chassisno", get_chassisno, set_chassisno);
		L.RegVar("chassisnoSpecified", get_chassisnoSpecified, set_chassisnoSpecified);
		L.RegVar("killtime", get_killtime, set_killtime);
		L.RegVar("killtimeSpecified", get_killtimeSpecified, set_killtimeSpecified);
		L.RegVar("dreward", get_dreward, set_dreward);
		L.RegVar("drewardSpecified", get_drewardSpecified, set_drewardSpecified);
		// Closes the class table; variables registered after this call would not attach to
		// RoomUser.
		L.EndClass();
	}
	/// <summary>
	/// The attribute marks the method as a native callback so it can be invoked from the Lua
	/// runtime on ahead-of-time compiled platforms; the same holds for every accessor below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _Createcom_yd_server_app_crazytank_protocol_RoomUser(IntPtr L)
	{
		try
		{
			// The argument count decides the overload; only an empty call is accepted, so
			// RoomUser:New() (which passes the class table as argument 1, giving a count of 1)
			// falls to the error branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// The new object starts with the default values of each member, including false
				// for every Specified flag.
				com.yd.server.app.crazytank.protocol.RoomUser obj = new com.yd.server.app.crazytank.protocol.RoomUser();
				// Pushing the object gives Lua a userdata whose metatable is the class registered
				// above, so fields resolve through the getters and setters.
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua the constructor produced one result, the new object.
				return 1;
			}
			else
			{
				// Any non-zero argument count ends here with a Lua error naming the constructor;
				// nothing is allocated.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.RoomUser.New");
			}
		}
		catch(Exception e)
		{
			// An exception thrown while building or pushing the object is converted into a Lua
			// error instead of escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads id, a long, for Lua; the pattern here (fetch index 1, cast, read, push one value) is
	/// shared by every getter in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		// Declared outside the try block so the catch can tell a missing object from other
		// failures.
		object o = null;

		try
		{
			// Index 1 holds the table or userdata being indexed, i.e. the user in user.id.
			o = ToLua.ToObject(L, 1);
			// A null reference casts without error, so a nil receiver fails on the next line with
			// a NullReferenceException; a receiver of another type fails here with an
			// InvalidCastException whose message is passed on.
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.id;
			// A 64-bit value is pushed through tolua's int64 path rather than as a double Lua
			// number, so large ids keep all their digits.
			LuaDLL.tolua_pushint64(L, ret);
			// One value is left on the stack as the result of the field read.
			return 1;
		}
		catch(Exception e)
		{
			// With o null the Lua error reads "attempt to index id on a nil value"; otherwise the
			// exception's own message is used, e.g. the cast failure text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the name string; a nil receiver gives "attempt to index name on a nil value" through
	/// the catch below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.name;
			// The C# string is pushed as a Lua string; no conversion beyond the string push is
			// applied.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reports the nameSpecified flag as a Lua boolean; it is only changed by set_nameSpecified or
	/// by other code that writes the member, never by set_name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_nameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.nameSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads exp, a long, pushed through the int64 path so the full 64-bit value reaches Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_exp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.exp;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index exp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns expSpecified as true or false; a fresh object from New reports false because bool
	/// members default to false.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_expSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.expSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index expSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lv, an int; lua_pushinteger hands it to Lua as a number, so 12 reads back as 12 with
	/// no fractional part.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.lv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns lvSpecified as a Lua boolean, independent of the current value of lv.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_lvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.lvSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the photo string; a receiver of the wrong type reports the cast message rather than
	/// the nil message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_photo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.photo;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photo on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns photoSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_photoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.photoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads teamid, a long, pushed through the int64 path like id and exp.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_teamid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.teamid;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns teamidSpecified; setting teamid from Lua does not flip this flag.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_teamidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.teamidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamidSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kill, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_kill(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.kill;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kill on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns killSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.killSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads killing, an int member distinct from kill and maxkilling, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.killing;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killing on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns killingSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.killingSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads assist, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_assist(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.assist;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index assist on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns assistSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_assistSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.assistSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index assistSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads killed, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.killed;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killed on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns killedSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killedSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.killedSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killedSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads harm, an int, pushed as a Lua integer; negative values pass through unchanged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_harm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.harm;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index harm on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns harmSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_harmSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.harmSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index harmSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads flag, an int, pushed as a Lua integer; it is a plain number here, not a bool, despite
	/// the name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_flag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.flag;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flag on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns flagSpecified, the bool member paired by name with flag.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_flagSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.flagSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flagSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads crystal, a long, pushed through the int64 path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_crystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.crystal;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns crystalSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_crystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.crystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads power, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_power(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.power;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index power on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns powerSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_powerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.powerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dollar, a long, pushed through the int64 path; robdollar below is an int and takes the
	/// integer path instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_dollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.dollar;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns dollarSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_dollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.dollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads score, an int, pushed as a Lua integer; termscore is a separate member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_score(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.score;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index score on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns scoreSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_scoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.scoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the country string and pushes it as a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_country(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.country;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index country on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns countrySpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_countrySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.countrySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index countrySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the platform string and pushes it as a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_platform(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.platform;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index platform on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns platformSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_platformSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.platformSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index platformSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads accountid, which is a string member, unlike the long id, so it is pushed with
	/// lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_accountid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.accountid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index accountid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns accountidSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_accountidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.accountidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index accountidSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads termscore, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.termscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns termscoreSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_termscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.termscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads controlby, a long, pushed through the int64 path like the other 64-bit members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_controlby(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.controlby;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlby on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns controlbySpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_controlbySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.controlbySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlbySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads totaljoin, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_totaljoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.totaljoin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totaljoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns totaljoinSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_totaljoinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.totaljoinSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totaljoinSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads record, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_record(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.record;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index record on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns recordSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_recordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.recordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index recordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads nrecord, an int kept separately from record and lrecord, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_nrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.nrecord;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns nrecordSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_nrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.nrecordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lrecord, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_lrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.lrecord;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns lrecordSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_lrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.lrecordSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads help, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_help(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.help;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index help on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns helpSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_helpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.helpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index helpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads mvp, an int rather than a bool, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_mvp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns mvpSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_mvpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads die, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_die(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.die;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index die on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns dieSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_dieSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.dieSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dieSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads critical, an int, pushed as a Lua integer; criticaling is a separate member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_critical(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns criticalSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_criticalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads reward, a RoomReward object, and pushes it as an object rather than a scalar, so Lua
	/// indexes it through whatever binding RoomReward has registered.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_reward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			com.yd.server.app.crazytank.protocol.RoomReward ret = obj.reward;
			// PushObject is used because RoomReward is a class type with no direct Lua equivalent.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads killblood, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killblood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.killblood;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killblood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns killbloodSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killbloodSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.killbloodSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killbloodSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads criticaling, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_criticaling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.criticaling;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticaling on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns criticalingSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_criticalingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.criticalingSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticalingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hitrate, which is stored as an int, so any rate arrives in Lua as a whole number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_hitrate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.hitrate;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitrate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns hitrateSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_hitrateSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.hitrateSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitrateSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the item list; this getter is the only Lua access to item, since Register passes no
	/// setter for it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_item(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Item> ret = obj.item;
			// The List of Item is pushed as one object; indexing its elements from Lua depends on
			// the binding registered for that list type.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index item on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the equip list of Equip objects; like item it is readable only, since Register passes
	/// no setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_equip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Equip> ret = obj.equip;
			// The list is pushed as one object, not expanded into a Lua table.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads contribute, a float, and pushes it with lua_pushnumber so its fractional part
	/// survives.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_contribute(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			float ret = obj.contribute;
			// The float widens to a Lua double here; a stored 0.5f reads back as exactly 0.5.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index contribute on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns contributeSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_contributeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.contributeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index contributeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vip, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.vip;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns vipSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_vipSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.vipSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads viprelive, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_viprelive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns vipreliveSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_vipreliveSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads weapon, a string member, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_weapon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.weapon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns weaponSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_weaponSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.weaponSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weaponSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads viptime, an int (not a long like killtime), pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_viptime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns viptimeSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_viptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads militaryrank, a long, pushed through the int64 path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_militaryrank(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns militaryrankSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_militaryrankSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads robcrystal, an int, pushed as a Lua integer; crystal itself is a long.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_robcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.robcrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns robcrystalSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_robcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.robcrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads robdollar, an int, pushed as a Lua integer; dollar itself is a long.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_robdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.robdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns robdollarSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_robdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.robdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the legionname string and pushes it as a Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_legionname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.legionname;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionname on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns legionnameSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_legionnameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.legionnameSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionnameSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads termlv, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_termlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns termlvSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_termlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads skin, a string member, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_skin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.skin;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns skinSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_skinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.skinSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skinSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads maxkilling, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_maxkilling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int ret = obj.maxkilling;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxkilling on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns maxkillingSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_maxkillingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.maxkillingSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxkillingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads calllv, an int, pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns calllvSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Reads turretno, which is a string member despite the name, so Lua receives a string, not a
	/// number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_turretno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.turretno;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns turretnoSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_turretnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.turretnoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads chassisno, also a string member, pushed with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_chassisno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string ret = obj.chassisno;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns chassisnoSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_chassisnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.chassisnoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads killtime, a long, pushed through the int64 path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long ret = obj.killtime;
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killtime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns killtimeSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_killtimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool ret = obj.killtimeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killtimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dreward, an int, pushed as a Lua integer; it is unrelated in type to the RoomReward
	/// object in reward.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_dreward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Returns drewardSpecified as a Lua boolean; it is the last getter bound in Register.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_drewardSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Writes id from Lua; the setter pattern here (object at index 1, new value at index 2, no
	/// results) is shared by every setter in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			// In user.id = v, index 1 is user and index 2 is v.
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// The value is read with tolua's int64 check, so a 64-bit id assigned from Lua is not
			// forced through a double.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			// Only id is written; idSpecified does not exist and no other member changes.
			obj.id = arg0;
			// Returning 0 tells Lua the assignment produced no results.
			return 0;
		}
		catch(Exception e)
		{
			// A nil receiver fails on the assignment above and is reported with the nil message; a
			// bad value at index 2 reports the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes name from a Lua string; nameSpecified is left as it was and must be set separately.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// CheckString validates index 2 as a string before the assignment.
			string arg0 = ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets the nameSpecified flag from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_nameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// The value must be a Lua boolean; Lua truthiness is not applied, so numbers such as 0
			// or 1 are not accepted as flags.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.nameSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nameSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes exp from Lua through the int64 check, keeping all 64 bits.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_exp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.exp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index exp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets expSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_expSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.expSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index expSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes lv from a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_lv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// The double from Lua is cast to int, which truncates toward zero: 4.9 becomes 4 and
			// -4.9 becomes -4.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets lvSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_lvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes photo from a Lua string; photoSpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_photo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.photo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photo on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets photoSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_photoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.photoSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index photoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes teamid from Lua through the int64 check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_teamid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.teamid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets teamidSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_teamidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.teamidSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index teamidSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes kill from a Lua number, truncated toward zero by the int cast: 3.7 is stored as 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_kill(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.kill = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kill on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets killSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.killSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes killing from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.killing = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killing on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets killingSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.killingSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes assist from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_assist(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.assist = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index assist on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets assistSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_assistSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.assistSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index assistSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes killed from a Lua number, truncated toward zero: 2.99 is stored as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.killed = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killed on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets killedSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killedSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.killedSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killedSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes harm from a Lua number, truncated toward zero: -10.5 is stored as -10.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_harm(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.harm = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index harm on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets harmSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_harmSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.harmSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index harmSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes flag from a Lua number; a Lua boolean here fails the number check rather than
	/// becoming 0 or 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_flag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.flag = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flag on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets flagSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_flagSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.flagSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index flagSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes crystal from Lua through the int64 check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_crystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Sets crystalSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_crystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.crystalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index crystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes power from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_power(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.power = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index power on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets powerSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_powerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.powerSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index powerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes dollar from Lua through the int64 check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_dollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.dollar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets dollarSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_dollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dollarSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes score from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_score(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.score = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index score on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets scoreSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_scoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.scoreSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes country from a Lua string; countrySpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_country(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Sets countrySpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_countrySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.countrySpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index countrySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes platform from a Lua string; platformSpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_platform(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.platform = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index platform on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets platformSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_platformSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.platformSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index platformSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes accountid from a Lua string; a Lua number is not a valid value for this field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_accountid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.accountid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index accountid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets accountidSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_accountidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.accountidSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index accountidSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes termscore from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_termscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.termscore = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets termscoreSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_termscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.termscoreSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes controlby from Lua through the int64 check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_controlby(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.controlby = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlby on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets controlbySpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_controlbySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.controlbySpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlbySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes totaljoin from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_totaljoin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.totaljoin = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totaljoin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets totaljoinSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_totaljoinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.totaljoinSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totaljoinSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes record from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_record(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.record = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index record on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets recordSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_recordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.recordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index recordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes nrecord from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_nrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.nrecord = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets nrecordSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_nrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.nrecordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes lrecord from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_lrecord(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.lrecord = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecord on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets lrecordSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_lrecordSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lrecordSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lrecordSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes help from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_help(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.help = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index help on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets helpSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_helpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.helpSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index helpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes mvp from a Lua number; true or false from Lua fails the number check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_mvp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.mvp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets mvpSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_mvpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.mvpSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mvpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes die from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_die(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.die = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index die on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets dieSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_dieSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dieSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dieSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes critical from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_critical(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.critical = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index critical on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets criticalSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_criticalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.criticalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Replaces the reward object from Lua; there is no Specified flag to keep in step for this
	/// field.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_reward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// CheckObject verifies that index 2 is a RoomReward before the cast, so passing
			// another wrapped type raises an error instead of storing it.
			com.yd.server.app.crazytank.protocol.RoomReward arg0 = (com.yd.server.app.crazytank.protocol.RoomReward)ToLua.CheckObject(L, 2, typeof(com.yd.server.app.crazytank.protocol.RoomReward));
			obj.reward = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes killblood from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killblood(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.killblood = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killblood on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets killbloodSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killbloodSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.killbloodSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killbloodSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes criticaling from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_criticaling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.criticaling = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticaling on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets criticalingSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_criticalingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.criticalingSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index criticalingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes hitrate from a Lua number; since the member is an int, 0.75 is stored as 0, so
	/// fractional rates do not survive.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_hitrate(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.hitrate = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitrate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets hitrateSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_hitrateSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.hitrateSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitrateSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes contribute from a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_contribute(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			// The Lua double narrows to float, so precision drops to about seven significant
			// digits: 1.23456789 is stored as roughly 1.234568.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.contribute = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index contribute on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets contributeSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_contributeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.contributeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index contributeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes vip from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_vip(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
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
	/// Sets vipSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_vipSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vipSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes viprelive from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_viprelive(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.viprelive = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viprelive on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets vipreliveSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_vipreliveSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vipreliveSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vipreliveSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes weapon from a Lua string; weaponSpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_weapon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.weapon = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets weaponSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_weaponSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.weaponSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index weaponSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes viptime from a Lua number through the int cast, so it carries only the int range,
	/// unlike killtime, which takes the int64 path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_viptime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.viptime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets viptimeSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_viptimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.viptimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes militaryrank from Lua through the int64 check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_militaryrank(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.militaryrank = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrank on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets militaryrankSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_militaryrankSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.militaryrankSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index militaryrankSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes robcrystal from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_robcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.robcrystal = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets robcrystalSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_robcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.robcrystalSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes robdollar from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_robdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.robdollar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets robdollarSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_robdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.robdollarSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index robdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes legionname from a Lua string; legionnameSpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_legionname(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.legionname = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionname on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets legionnameSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_legionnameSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.legionnameSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionnameSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes termlv from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_termlv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.termlv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets termlvSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_termlvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.termlvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index termlvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes skin from a Lua string; skinSpecified is not touched.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_skin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.skin = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skin on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets skinSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_skinSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.skinSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index skinSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes maxkilling from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_maxkilling(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxkilling = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxkilling on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets maxkillingSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_maxkillingSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.maxkillingSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxkillingSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes calllv from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_calllv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.calllv = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets calllvSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_calllvSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.calllvSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index calllvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes turretno from a Lua string; because the member is a string, Lua code should pass "5"
	/// rather than 5 unless the string check accepts numbers.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_turretno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.turretno = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretnoSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_turretnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.turretnoSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes chassisno from a Lua string, in the same way as turretno.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_chassisno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.chassisno = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisnoSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_chassisnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisnoSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes killtime from Lua through the int64 check, keeping the full 64-bit value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killtime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.killtime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killtime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets killtimeSpecified from a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_killtimeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.killtimeSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index killtimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes dreward from a Lua number, truncated toward zero by the int cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_dreward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.dreward = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dreward on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets drewardSpecified from a Lua boolean; like every setter here it returns no values and
	/// touches only the one member named.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_drewardSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomUser obj = (com.yd.server.app.crazytank.protocol.RoomUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.drewardSpecified = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index drewardSpecified on a nil value" : e.Message);
		}
	}
}
