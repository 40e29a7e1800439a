/*
 * Exposes the RoomReward type to Lua through the tolua runtime. Register builds a Lua class table
 * in which New and each named variable are routed to the static callbacks below. Every variable is
 * a getter and setter pair: a getter reads its member from the object in stack slot 1 and pushes
 * one value, and a setter reads the new value from slot 2, writes it and returns no results. Most
 * members are Int32 with a Boolean companion ending in Specified, guid is Int64, and item and
 * chest are strings. Each callback turns C# exceptions into Lua errors, and Register must run on a
 * LuaState before Lua code can call New or touch any member.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own; all data lives in the RoomReward instances that the callbacks receive
/// from Lua.
/// </summary>
public class com_yd_server_app_crazytank_protocol_RoomRewardWrap
{
	/// <summary>
	/// Order matters here. BeginClass opens the class table for RoomReward with System.Object as
	/// its base, every RegFunction and RegVar before EndClass attaches to that table, and EndClass
	/// closes it. Adding a member to the Lua view means adding its RegVar here plus a matching get_
	/// and set_ callback.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.RoomReward), typeof(System.Object), null);
		// New is the only constructor exposed to Lua, and it accepts no arguments; the argument
		// count check is in the callback.
		L.RegFunction("New", _Createcom_yd_server_app_crazytank_protocol_RoomReward);
		// Routes tostring() on an instance to tolua's shared op_ToString helper, so Lua code does
		// not see a raw userdata description.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// guid is the only 64-bit member; its getter and setter use tolua's int64 calls instead of
		// the integer and number calls used for the Int32 members.
		L.RegVar("guid", get_guid, set_guid);
		// From here on each value is registered next to its Specified flag. The two are separate
		// Lua variables: set_tdollar writes only tdollar, so Lua code that also needs the flag
		// changed must assign tdollarSpecified itself.
		L.RegVar("tdollar", get_tdollar, set_tdollar);
		L.RegVar("tdollarSpecified", get_tdollarSpecified, set_tdollarSpecified);
		L.RegVar("texp", get_texp, set_texp);
		L.RegVar("texpSpecified", get_texpSpecified, set_texpSpecified);
		L.RegVar("tcrystal", get_tcrystal, set_tcrystal);
		L.RegVar("tcrystalSpecified", get_tcrystalSpecified, set_tcrystalSpecified);
		L.RegVar("tscore", get_tscore, set_tscore);
		L.RegVar("tscoreSpecified", get_tscoreSpecified, set_tscoreSpecified);
		// item is string-typed, so its getter pushes with lua_pushstring and its setter reads
		// through ToLua.CheckString rather than a number check.
		L.RegVar("item", get_item, set_item);
		L.RegVar("itemSpecified", get_itemSpecified, set_itemSpecified);
		L.RegVar("kdollar", get_kdollar, set_kdollar);
		L.RegVar("kdollarSpecified", get_kdollarSpecified, set_kdollarSpecified);
		L.RegVar("ddollar", get_ddollar, set_ddollar);
		L.RegVar("ddollarSpecified", get_ddollarSpecified, set_ddollarSpecified);
		L.RegVar("sdollar", get_sdollar, set_sdollar);
		L.RegVar("sdollarSpecified", get_sdollarSpecified, set_sdollarSpecified);
		L.RegVar("idollar", get_idollar, set_idollar);
		L.RegVar("idollarSpecified", get_idollarSpecified, set_idollarSpecified);
		L.RegVar("hdollar", get_hdollar, set_hdollar);
		L.RegVar("hdollarSpecified", get_hdollarSpecified, set_hdollarSpecified);
		L.RegVar("kexp", get_kexp, set_kexp);
		L.RegVar("kexpSpecified", get_kexpSpecified, set_kexpSpecified);
		L.RegVar("dexp", get_dexp, set_dexp);
		L.RegVar("dexpSpecified", get_dexpSpecified, set_dexpSpecified);
		L.RegVar("hexp", get_hexp, set_hexp);
		L.RegVar("hexpSpecified", get_hexpSpecified, set_hexpSpecified);
		L.RegVar("mcrystal", get_mcrystal, set_mcrystal);
		L.RegVar("mcrystalSpecified", get_mcrystalSpecified, set_mcrystalSpecified);
		L.RegVar("kcrystal", get_kcrystal, set_kcrystal);
		L.RegVar("kcrystalSpecified", get_kcrystalSpecified, set_kcrystalSpecified);
		L.RegVar("kscore", get_kscore, set_kscore);
		L.RegVar("kscoreSpecified", get_kscoreSpecified, set_kscoreSpecified);
		L.RegVar("iscore", get_iscore, set_iscore);
		L.RegVar("iscoreSpecified", get_iscoreSpecified, set_iscoreSpecified);
		L.RegVar("dscore", get_dscore, set_dscore);
		L.RegVar("dscoreSpecified", get_dscoreSpecified, set_dscoreSpecified);
		L.RegVar("hscore", get_hscore, set_hscore);
		L.RegVar("hscoreSpecified", get_hscoreSpecified, set_hscoreSpecified);
		L.RegVar("tpower", get_tpower, set_tpower);
		L.RegVar("tpowerSpecified", get_tpowerSpecified, set_tpowerSpecified);
		L.RegVar("ipower", get_ipower, set_ipower);
		L.RegVar("ipowerSpecified", get_ipowerSpecified, set_ipowerSpecified);
		L.RegVar("sexp", get_sexp, set_sexp);
		L.RegVar("sexpSpecified", get_sexpSpecified, set_sexpSpecified);
		L.RegVar("vexp", get_vexp, set_vexp);
		L.RegVar("vexpSpecified", get_vexpSpecified, set_vexpSpecified);
		L.RegVar("vdollar", get_vdollar, set_vdollar);
		L.RegVar("vdollarSpecified", get_vdollarSpecified, set_vdollarSpecified);
		L.RegVar("vscore", get_vscore, set_vscore);
		L.RegVar("vscoreSpecified", get_vscoreSpecified, set_vscoreSpecified);
		L.RegVar("pscore", get_pscore, set_pscore);
		L.RegVar("pscoreSpecified", get_pscoreSpecified, set_pscoreSpecified);
		L.RegVar("mscore", get_mscore, set_mscore);
		L.RegVar("mscoreSpecified", get_mscoreSpecified, set_mscoreSpecified);
		L.RegVar("rcrystal", get_rcrystal, set_rcrystal);
		L.RegVar("rcrystalSpecified", get_rcrystalSpecified, set_rcrystalSpecified);
		L.RegVar("icrystal", get_icrystal, set_icrystal);
		L.RegVar("icrystalSpecified", get_icrystalSpecified, set_icrystalSpecified);
		L.RegVar("ldollar", get_ldollar, set_ldollar);
		L.RegVar("ldollarSpecified", get_ldollarSpecified, set_ldollarSpecified);
		L.RegVar("lexp", get_lexp, set_lexp);
		L.RegVar("lexpSpecified", get_lexpSpecified, set_lexpSpecified);
		L.RegVar("lscore", get_lscore, set_lscore);
		L.RegVar("lscoreSpecified", get_lscoreSpecified, set_lscoreSpecified);
		L.RegVar("rdollar", get_rdollar, set_rdollar);
		L.RegVar("rdollarSpecified", get_rdollarSpecified, set_rdollarSpecified);
		L.RegVar("aexp", get_aexp, set_aexp);
		L.RegVar("aexpSpecified", get_aexpSpecified, set_aexpSpecified);
		L.RegVar("active", get_active, set_active);
		L.RegVar("activeSpecified", get_activeSpecified, set_activeSpecified);
		L.RegVar("cdollar", get_cdollar, set_cdollar);
		L.RegVar("cdollarSpecified", get_cdollarSpecified, set_cdollarSpecified);
		L.RegVar("legionscore", get_legionscore, set_legionscore);
		L.RegVar("legionscoreSpecified", get_legionscoreSpecified, set_legionscoreSpecified);
		L.RegVar("totalmedal", get_totalmedal, set_totalmedal);
		L.RegVar("totalmedalSpecified", get_totalmedalSpecified, set_totalmedalSpecified);
		// chest is the other string member and is handled the same way as item.
		L.RegVar("chest", get_chest, set_chest);
		L.RegVar("chestSpecified", get_chestSpecified, set_chestSpecified);
		// Closes the class table opened by BeginClass; anything meant to belong to RoomReward in
		// Lua has to be registered before this call.
		L.EndClass();
	}

	/// <summary>
	/// Backs RoomReward.New. The MonoPInvokeCallback attribute marks the static method as callable
	/// from native Lua code, which ahead-of-time Unity builds need. The int result is the number of
	/// values the callback leaves on the Lua stack for its caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_RoomReward(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. RoomReward.New() gives 0 and
			// builds an object. RoomReward:New() passes the class table as an implicit first
			// argument, so count is 1 and the call falls through to the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.RoomReward obj = new com.yd.server.app.crazytank.protocol.RoomReward();
				// Pushes the new instance to Lua as an object of the registered type, so the
				// member names set up in Register resolve on it; returning 1 reports that one
				// result is on the stack.
				ToLua.PushObject(L, obj);
				return 1;
			}

			// Any nonzero argument count ends here: luaL_throw raises a Lua error carrying this
			// message, and its return value becomes the callback's result.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.RoomReward.New");
		}
		catch (Exception e)
		{
			// A C# exception from the constructor or the push is converted into a Lua error here,
			// so it does not propagate across the native call frame.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles a Lua read of r.guid. Stack slot 1 holds the object being indexed; ToObject returns
	/// it as a plain object, and the cast narrows it to RoomReward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guid(IntPtr L)
	{
		object o = null;

		try
		{
			// o is assigned before the cast so the catch block can tell the failures apart. A nil
			// receiver leaves o null and gets the nil-index message; a receiver of the wrong type
			// sets o, the cast throws InvalidCastException, and that exception's message is
			// reported.
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int64 ret = obj.guid;
			// The Int64 value goes through tolua's int64 push, unlike the Int32 getters below,
			// which use lua_pushinteger.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 was nil, o is null, reading obj.guid throws, and the error becomes a
			// Lua-style nil-index message naming guid. Any other exception keeps its own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles a Lua read of r.tdollar: the Int32 member is pushed as a Lua integer and 1 is
	/// returned. It reports the member as stored, whatever tdollarSpecified says, so Lua code that
	/// needs that distinction must read the flag as well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.tdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes tdollarSpecified as a real Lua boolean, so a Lua test such as if r.tdollarSpecified
	/// then sees true or false, not 1 or 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.tdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads texp. The receiver is taken from stack slot 1, the object being indexed, and the Int32
	/// value is pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_texp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.texp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index texp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean flag paired with texp, pushed with lua_pushboolean; a nil receiver produces the
	/// nil-index message that names texpSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_texpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.texpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index texpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads tcrystal as an Int32. If slot 1 holds some other tolua object, o is non-null, so the
	/// InvalidCastException message from the cast reaches Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.tcrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the tcrystalSpecified flag directly; this wrapper derives nothing from tcrystal when
	/// producing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.tcrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads tscore. Nothing is cached between calls: each Lua access converts slot 1 again and
	/// reads the member afresh, so a change made from C# shows on the next read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.tscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads tscoreSpecified and returns it to Lua as a boolean, with a result count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.tscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads item, one of the two string members, and pushes it with lua_pushstring, so Lua
	/// receives a Lua string rather than a wrapped System.String object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_item(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.String ret = obj.item;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index item on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads itemSpecified, the Boolean companion of the string member item, and pushes it with
	/// lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itemSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.itemSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kdollar; the Int32 goes through lua_pushinteger, so a stored value of 250 arrives in
	/// Lua as the number 250.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.kdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kdollarSpecified as a boolean. The error text names kdollarSpecified, so a failed
	/// access can be traced to this member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.kdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ddollar. The error message is built separately for each member, so a nil receiver
	/// reports attempt to index ddollar on a nil value rather than a generic null-reference text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ddollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.ddollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ddollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ddollarSpecified and pushes it with lua_pushboolean, returning 1 for that single
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ddollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.ddollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ddollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads sdollar into a local Int32 before pushing it. The read happens inside the try block,
	/// so a failed read is caught in the same way as a failed cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.sdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads sdollarSpecified; the single boolean pushed gives the result count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.sdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads idollar. Negative values pass through unchanged: -40 in the member is -40 in Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_idollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.idollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index idollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads idollarSpecified; the Lua value is the C# Boolean as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_idollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.idollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index idollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hdollar with the shared pattern: convert slot 1, cast, read the member, push one
	/// integer, return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.hdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hdollarSpecified. A wrong-typed receiver reports the cast exception's message, and a
	/// nil one reports the hdollarSpecified nil-index text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.hdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kexp and pushes it as a Lua integer; zero is pushed as 0, not nil, since the value is
	/// an Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.kexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kexpSpecified, the flag that Register pairs with kexp, and pushes it as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.kexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dexp. Only slot 1 is used, so any extra values on the stack do not affect the result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.dexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dexpSpecified and returns one Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.dexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hexp as an Int32; the largest value it can deliver is Int32.MaxValue, 2147483647.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.hexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hexpSpecified; its nil-receiver message names hexpSpecified rather than hexp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.hexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads mcrystal and pushes it with lua_pushinteger, returning 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.mcrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads mcrystalSpecified. The getter only reads, so calling it never changes the flag or
	/// mcrystal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.mcrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kcrystal. For a receiver of another registered type the cast fails, and Lua sees the
	/// InvalidCastException text rather than a nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.kcrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kcrystalSpecified and pushes it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.kcrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kscore, an Int32; for example a stored 1200 comes back to Lua as 1200.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.kscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads kscoreSpecified; the value pushed is exactly the member's current Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.kscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads iscore through the same receiver conversion and cast as the other getters, then pushes
	/// it with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.iscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads iscoreSpecified and returns it as one boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.iscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dscore. On any exception the catch block converts it to a Lua error, so the C#
	/// exception never reaches the native caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.dscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads dscoreSpecified; its error text names dscoreSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.dscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hscore as an Int32 and pushes it as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.hscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads hscoreSpecified, the companion flag of hscore, as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.hscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads tpower. The member is read once into ret, so the value pushed is the one present at
	/// the moment of the read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tpower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.tpower;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tpower on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads tpowerSpecified and pushes it with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tpowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.tpowerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tpowerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ipower as an Int32 and returns one integer to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ipower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.ipower;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipower on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ipowerSpecified; a nil receiver yields the ipowerSpecified nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ipowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.ipowerSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipowerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads sexp and pushes it with lua_pushinteger; no conversion beyond Int32 to Lua integer
	/// takes place.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.sexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads sexpSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.sexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vexp. As with each Int32 getter, the Lua value carries no fractional part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.vexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vexpSpecified and returns it as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.vexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vdollar from the receiver in slot 1 and pushes it as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.vdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vdollarSpecified; the flag is independent of vdollar in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.vdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vscore; a stored -1 reaches Lua as -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.vscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads vscoreSpecified and pushes it with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.vscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads pscore. A wrong receiver type is reported with the cast's own message, because o was
	/// already set before the cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.pscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads pscoreSpecified as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.pscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads mscore as an Int32 and returns it to Lua as one integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.mscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads mscoreSpecified; its nil-receiver message names mscoreSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.mscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads rcrystal and pushes it with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.rcrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads rcrystalSpecified, the Boolean paired with rcrystal in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.rcrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads icrystal. The catch block picks its message from o alone: null gives the nil-index
	/// text, anything else gives e.Message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.icrystal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index icrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads icrystalSpecified and pushes it as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.icrystalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index icrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ldollar as an Int32 and returns 1 for the value pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ldollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.ldollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ldollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads ldollarSpecified; the getter neither reads nor writes ldollar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ldollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.ldollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ldollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lexp and pushes it as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.lexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lexpSpecified and returns it as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.lexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lscore. Each access goes through ToObject again, so holding a stale Lua reference
	/// still reads the current member value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.lscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads lscoreSpecified; its error text names lscoreSpecified.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.lscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads rdollar as an Int32, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.rdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads rdollarSpecified and pushes it with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.rdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads aexp and returns it to Lua as one integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.aexp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads aexpSpecified, the Boolean companion of aexp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.aexpSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads active. Despite the name, the member is an Int32 and is pushed as an integer, so Lua
	/// sees a number such as 0 or 1, not a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_active(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.active;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads activeSpecified, which is the Boolean here; active itself is numeric.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.activeSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads cdollar as an Int32 and pushes it with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.cdollar;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads cdollarSpecified and returns it as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.cdollarSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads legionscore, an Int32 pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_legionscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.legionscore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads legionscoreSpecified; a nil receiver reports the legionscoreSpecified nil-index
	/// message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_legionscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.legionscoreSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads totalmedal and pushes it as a Lua integer; a stored 3 comes back as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_totalmedal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 ret = obj.totalmedal;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalmedal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads totalmedalSpecified and pushes it with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_totalmedalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.totalmedalSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalmedalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads chest, the second string member, and pushes it with lua_pushstring just as get_item
	/// does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chest(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.String ret = obj.chest;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chest on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads chestSpecified, the Boolean companion of chest, and returns it as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chestSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean ret = obj.chestSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles a Lua assignment r.guid = v. tolua passes the receiver in slot 1 and the new value
	/// in slot 2; the method returns 0 because an assignment yields no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			// The value is read through tolua's checked int64 accessor, matching the Int64 member;
			// the other setters read plain Lua numbers instead.
			System.Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.guid = arg0;
			// The write happens only after both the receiver and the argument have converted, so a
			// bad argument leaves guid unchanged.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index guid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tdollar = v. The receiver handling and the error messages match the getters, so a
	/// nil receiver reports the same nil-index text naming tdollar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			// luaL_checknumber raises a Lua error when argument 2 is not a number. Lua's standard
			// conversion lets a numeric string such as "7" through as 7. The double is then cast
			// to Int32, dropping any fraction toward zero: 12.9 stores 12, and -3.5 stores -3.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			// The cast has no range check; a number outside the Int32 range, such as 3e9, has no
			// defined Int32 result in an unchecked conversion.
			obj.tdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tdollarSpecified = v. The flag is written on its own; tdollar is not touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			// Argument 2 is read through tolua's boolean check instead of Lua truthiness, so the
			// value is expected to be a Lua boolean rather than a number or a string.
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.tdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.texp = v: argument 2 is read as a number, truncated to Int32 and stored; 0 results
	/// are returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_texp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.texp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index texp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.texpSpecified = v through the boolean check, then stores the flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_texpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.texpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index texpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tcrystal = v. A value of 40.0 from Lua stores 40; a value of 40.6 also stores 40
	/// because of the truncating cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.tcrystal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tcrystalSpecified = v; setting it does not alter tcrystal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.tcrystalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tscore = v. A non-numeric argument raises its Lua error before the write, leaving
	/// tscore as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.tscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tscoreSpecified = v and returns 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.tscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.item = v for the string member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_item(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			// Argument 2 is read through tolua's string check, which raises a Lua error for values
			// it does not accept as a string, instead of the number check used by the Int32
			// setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.item = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index item on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.itemSpecified = v; the flag and the string are separate members, and only the flag
	/// is written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itemSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.itemSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kdollar = v. For example, r.kdollar = 99.99 stores 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.kdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kdollarSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.kdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ddollar = v: read as a Lua number, cast to Int32 and stored; no results are
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ddollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.ddollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ddollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ddollarSpecified = v; kdollar, ddollar and every other member are unaffected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ddollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ddollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ddollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.sdollar = v. Negative input keeps its sign after truncation, so -0.9 stores 0 and
	/// -7.2 stores -7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.sdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.sdollarSpecified = v and stores the checked Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.sdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.idollar = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_idollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.idollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index idollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.idollarSpecified = v; a nil receiver produces the idollarSpecified nil-index
	/// message rather than a setter-specific one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_idollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.idollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index idollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hdollar = v. The receiver is converted before the argument, so a nil receiver
	/// reports the nil-index message rather than an argument error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.hdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hdollarSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.hdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kexp = v, truncating a fractional Lua number to Int32 before storing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.kexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kexpSpecified = v; only the flag is assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.kexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.dexp = v. The setter returns 0, so the assignment leaves no values on the Lua
	/// stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.dexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.dexpSpecified = v and stores the checked Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hexp = v; r.hexp = "15" is accepted as 15 because luaL_checknumber converts
	/// numeric strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.hexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hexpSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.hexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.mcrystal = v: number check, Int32 cast, store.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.mcrystal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.mcrystalSpecified = v without touching mcrystal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.mcrystalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kcrystal = v. A receiver of the wrong type fails at the cast, and its exception
	/// message is what Lua reports.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.kcrystal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kcrystalSpecified = v and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.kcrystalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kscore = v. 1e3 from Lua is the number 1000 and stores 1000.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.kscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.kscoreSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.kscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.iscore = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.iscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.iscoreSpecified = v; the flag is written on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.iscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.dscore = v. Any exception, including one from the member write, is turned into a
	/// Lua error by the catch block.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.dscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.dscoreSpecified = v and stores the Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hscore = v; a fractional value such as 8.5 stores 8.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.hscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.hscoreSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.hscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tpower = v: read as a number, cast to Int32 and stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tpower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.tpower = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tpower on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.tpowerSpecified = v without changing tpower.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tpowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.tpowerSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index tpowerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ipower = v. Argument 2 must be present; a missing value fails the number check and
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ipower(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.ipower = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipower on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ipowerSpecified = v and returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ipowerSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ipowerSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ipowerSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.sexp = v through the number check and truncating cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.sexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.sexpSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.sexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index sexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vexp = v; for example 64.2 stores 64.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.vexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vexpSpecified = v; only the flag member is written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vdollar = v: number check, Int32 cast, store, return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.vdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vdollarSpecified = v and stores the checked Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vscore = v. Because the cast truncates, reading the member back after r.vscore =
	/// 2.5 gives 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.vscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.vscoreSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.vscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.pscore = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.pscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.pscoreSpecified = v; a nil receiver reports the pscoreSpecified nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.pscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.mscore = v; the stored value is the truncated Int32 of the Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.mscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.mscoreSpecified = v and stores the Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.mscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.rcrystal = v. A non-number such as a table fails luaL_checknumber, and rcrystal
	/// keeps its old value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rcrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.rcrystal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rcrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.rcrystalSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rcrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.rcrystalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rcrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.icrystal = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icrystal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.icrystal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index icrystal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.icrystalSpecified = v without touching icrystal.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icrystalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.icrystalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index icrystalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ldollar = v; 0.99 stores 0, because truncation goes toward zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ldollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.ldollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ldollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.ldollarSpecified = v and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ldollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ldollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ldollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.lexp = v: read as a number, truncated, stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.lexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.lexpSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.lscore = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.lscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.lscoreSpecified = v; only the flag is assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.lscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.rdollar = v; for example 300 stores 300 unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.rdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.rdollarSpecified = v and stores the checked Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.rdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.aexp = v through the number check and truncating cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aexp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.aexp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aexp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.aexpSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aexpSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.aexpSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aexpSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.active = v. active is an Int32, so it takes a number through luaL_checknumber; a
	/// Lua boolean such as true fails that check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_active(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.active = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index active on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.activeSpecified = v; this member, not active, takes a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activeSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.activeSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.cdollar = v: number check, Int32 cast, store.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cdollar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.cdollar = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdollar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.cdollarSpecified = v without touching cdollar.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cdollarSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.cdollarSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdollarSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.legionscore = v; 17.8 from Lua stores 17.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_legionscore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.legionscore = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionscore on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.legionscoreSpecified = v via the boolean check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_legionscoreSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.legionscoreSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index legionscoreSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.totalmedal = v through the number check and Int32 cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_totalmedal(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.totalmedal = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalmedal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.totalmedalSpecified = v and stores the Boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_totalmedalSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.totalmedalSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalmedalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.chest = v for the second string member, read through tolua's string check as in
	/// set_item.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chest(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.chest = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chest on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles r.chestSpecified = v via the boolean check. Like every setter here, it writes
	/// exactly one member and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chestSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomReward obj = (com.yd.server.app.crazytank.protocol.RoomReward)o;
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.chestSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chestSpecified on a nil value" : e.Message);
		}
	}
}
