/// <summary>
/// Exposes the RoomTank protocol class to Lua scripts through the ToLua binding layer. Register
/// declares the class to a Lua state, binding a zero-argument constructor, a tostring handler and
/// one Lua property name per RoomTank member. Each property name points at a static getter and, for
/// all but movePoint and buffs, a static setter. Each getter and setter receives only the raw Lua
/// state pointer: the RoomTank instance sits at stack index 1 and, for setters, the new value at
/// index 2. Getters convert the member to a Lua value and report one result, setters convert and
/// assign and report none, and any exception inside a callback becomes a Lua error, with a
/// nil-specific message when the instance itself was missing.
/// </summary>
public class com_yd_server_app_crazytank_protocol_RoomTankWrap
{
	/// <summary>
	/// Has to run against a Lua state before any script uses RoomTank. Each name string passed to
	/// RegVar is exactly the key Lua code indexes, so renaming one here breaks every script that
	/// uses the old key, even though the C# member keeps its name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class entry for RoomTank with object as its base; every RegFunction and RegVar
		// call that follows attaches to this open class until EndClass closes it.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.RoomTank), typeof(object), null);
		// Lua calls this as RoomTank.New(); the constructor callback accepts no arguments, so the
		// colon form RoomTank:New(), which passes the class table as a first argument, is
		// rejected.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_Createcom_yd_server_app_crazytank_protocol_RoomTank));
		// tostring on a RoomTank from Lua goes through ToLua's shared op_ToString handler rather
		// than a function written for RoomTank.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// id is the only 64-bit member, so its getter and setter use ToLua's int64 push and check
		// calls instead of the number calls the int and float members use.
		L.RegVar("id", new LuaInterface.LuaCSFunction(get_id), new LuaInterface.LuaCSFunction(set_id));
		// A null setter leaves movePoint readable but not assignable from Lua; a script can obtain
		// the list object but cannot replace it through this binding.
		L.RegVar("movePoint", new LuaInterface.LuaCSFunction(get_movePoint), null);
		L.RegVar("chassisEquipno", new LuaInterface.LuaCSFunction(get_chassisEquipno), new LuaInterface.LuaCSFunction(set_chassisEquipno));
		// Each value member is paired with a boolean member carrying the Specified suffix. The
		// wrapper's setter for a value never writes its partner flag; each flag has its own getter
		// and setter and is registered as a separate Lua key.
		L.RegVar("chassisEquipnoSpecified", new LuaInterface.LuaCSFunction(get_chassisEquipnoSpecified), new LuaInterface.LuaCSFunction(set_chassisEquipnoSpecified));
		L.RegVar("chassisLv", new LuaInterface.LuaCSFunction(get_chassisLv), new LuaInterface.LuaCSFunction(set_chassisLv));
		L.RegVar("chassisLvSpecified", new LuaInterface.LuaCSFunction(get_chassisLvSpecified), new LuaInterface.LuaCSFunction(set_chassisLvSpecified));
		L.RegVar("turretEquipno", new LuaInterface.LuaCSFunction(get_turretEquipno), new LuaInterface.LuaCSFunction(set_turretEquipno));
		L.RegVar("turretEquipnoSpecified", new LuaInterface.LuaCSFunction(get_turretEquipnoSpecified), new LuaInterface.LuaCSFunction(set_turretEquipnoSpecified));
		L.RegVar("turretLv", new LuaInterface.LuaCSFunction(get_turretLv), new LuaInterface.LuaCSFunction(set_turretLv));
		L.RegVar("turretLvSpecified", new LuaInterface.LuaCSFunction(get_turretLvSpecified), new LuaInterface.LuaCSFunction(set_turretLvSpecified));
		L.RegVar("paintEquipno", new LuaInterface.LuaCSFunction(get_paintEquipno), new LuaInterface.LuaCSFunction(set_paintEquipno));
		L.RegVar("paintEquipnoSpecified", new LuaInterface.LuaCSFunction(get_paintEquipnoSpecified), new LuaInterface.LuaCSFunction(set_paintEquipnoSpecified));
		L.RegVar("paintLv", new LuaInterface.LuaCSFunction(get_paintLv), new LuaInterface.LuaCSFunction(set_paintLv));
		L.RegVar("paintLvSpecified", new LuaInterface.LuaCSFunction(get_paintLvSpecified), new LuaInterface.LuaCSFunction(set_paintLvSpecified));
		// curHealthpoint is an int while healthpoint further down is a float, so the two take
		// different conversions in their getters and setters despite the similar names.
		L.RegVar("curHealthpoint", new LuaInterface.LuaCSFunction(get_curHealthpoint), new LuaInterface.LuaCSFunction(set_curHealthpoint));
		L.RegVar("curHealthpointSpecified", new LuaInterface.LuaCSFunction(get_curHealthpointSpecified), new LuaInterface.LuaCSFunction(set_curHealthpointSpecified));
		L.RegVar("bullet", new LuaInterface.LuaCSFunction(get_bullet), new LuaInterface.LuaCSFunction(set_bullet));
		L.RegVar("bulletSpecified", new LuaInterface.LuaCSFunction(get_bulletSpecified), new LuaInterface.LuaCSFunction(set_bulletSpecified));
		// buffs, like movePoint, is a list registered with a getter only, so assigning rt.buffs
		// from Lua has no setter to land in.
		L.RegVar("buffs", new LuaInterface.LuaCSFunction(get_buffs), null);
		L.RegVar("firerange", new LuaInterface.LuaCSFunction(get_firerange), new LuaInterface.LuaCSFunction(set_firerange));
		L.RegVar("firerangeSpecified", new LuaInterface.LuaCSFunction(get_firerangeSpecified), new LuaInterface.LuaCSFunction(set_firerangeSpecified));
		L.RegVar("fireinterval", new LuaInterface.LuaCSFunction(get_fireinterval), new LuaInterface.LuaCSFunction(set_fireinterval));
		L.RegVar("fireintervalSpecified", new LuaInterface.LuaCSFunction(get_fireintervalSpecified), new LuaInterface.LuaCSFunction(set_fireintervalSpecified));
		L.RegVar("attack", new LuaInterface.LuaCSFunction(get_attack), new LuaInterface.LuaCSFunction(set_attack));
		L.RegVar("attackSpecified", new LuaInterface.LuaCSFunction(get_attackSpecified), new LuaInterface.LuaCSFunction(set_attackSpecified));
		L.RegVar("hit", new LuaInterface.LuaCSFunction(get_hit), new LuaInterface.LuaCSFunction(set_hit));
		L.RegVar("hitSpecified", new LuaInterface.LuaCSFunction(get_hitSpecified), new LuaInterface.LuaCSFunction(set_hitSpecified));
		L.RegVar("turretrotation", new LuaInterface.LuaCSFunction(get_turretrotation), new LuaInterface.LuaCSFunction(set_turretrotation));
		L.RegVar("turretrotationSpecified", new LuaInterface.LuaCSFunction(get_turretrotationSpecified), new LuaInterface.LuaCSFunction(set_turretrotationSpecified));
		L.RegVar("armor", new LuaInterface.LuaCSFunction(get_armor), new LuaInterface.LuaCSFunction(set_armor));
		L.RegVar("armorSpecified", new LuaInterface.LuaCSFunction(get_armorSpecified), new LuaInterface.LuaCSFunction(set_armorSpecified));
		L.RegVar("healthpoint", new LuaInterface.LuaCSFunction(get_healthpoint), new LuaInterface.LuaCSFunction(set_healthpoint));
		L.RegVar("healthpointSpecified", new LuaInterface.LuaCSFunction(get_healthpointSpecified), new LuaInterface.LuaCSFunction(set_healthpointSpecified));
		L.RegVar("speed", new LuaInterface.LuaCSFunction(get_speed), new LuaInterface.LuaCSFunction(set_speed));
		L.RegVar("speedSpecified", new LuaInterface.LuaCSFunction(get_speedSpecified), new LuaInterface.LuaCSFunction(set_speedSpecified));
		L.RegVar("chassisrotation", new LuaInterface.LuaCSFunction(get_chassisrotation), new LuaInterface.LuaCSFunction(set_chassisrotation));
		L.RegVar("chassisrotationSpecified", new LuaInterface.LuaCSFunction(get_chassisrotationSpecified), new LuaInterface.LuaCSFunction(set_chassisrotationSpecified));
		L.RegVar("bulletlife", new LuaInterface.LuaCSFunction(get_bulletlife), new LuaInterface.LuaCSFunction(set_bulletlife));
		L.RegVar("bulletlifeSpecified", new LuaInterface.LuaCSFunction(get_bulletlifeSpecified), new LuaInterface.LuaCSFunction(set_bulletlifeSpecified));
		L.RegVar("lockoptime", new LuaInterface.LuaCSFunction(get_lockoptime), new LuaInterface.LuaCSFunction(set_lockoptime));
		L.RegVar("lockoptimeSpecified", new LuaInterface.LuaCSFunction(get_lockoptimeSpecified), new LuaInterface.LuaCSFunction(set_lockoptimeSpecified));
		L.RegVar("fireprepare", new LuaInterface.LuaCSFunction(get_fireprepare), new LuaInterface.LuaCSFunction(set_fireprepare));
		L.RegVar("fireprepareSpecified", new LuaInterface.LuaCSFunction(get_fireprepareSpecified), new LuaInterface.LuaCSFunction(set_fireprepareSpecified));
		L.RegVar("reloadclip", new LuaInterface.LuaCSFunction(get_reloadclip), new LuaInterface.LuaCSFunction(set_reloadclip));
		L.RegVar("reloadclipSpecified", new LuaInterface.LuaCSFunction(get_reloadclipSpecified), new LuaInterface.LuaCSFunction(set_reloadclipSpecified));
		L.RegVar("turretdrop", new LuaInterface.LuaCSFunction(get_turretdrop), new LuaInterface.LuaCSFunction(set_turretdrop));
		L.RegVar("turretdropSpecified", new LuaInterface.LuaCSFunction(get_turretdropSpecified), new LuaInterface.LuaCSFunction(set_turretdropSpecified));
		L.RegVar("view", new LuaInterface.LuaCSFunction(get_view), new LuaInterface.LuaCSFunction(set_view));
		L.RegVar("viewSpecified", new LuaInterface.LuaCSFunction(get_viewSpecified), new LuaInterface.LuaCSFunction(set_viewSpecified));

		// Pairs with BeginClass above; all member registration for RoomTank has to happen before
		// this call.
		L.EndClass();
	}

	/// <summary>
	/// Constructor callback behind RoomTank.New. It builds an instance only when Lua passed no
	/// arguments, pushes it and reports one return value; any other argument count raises a Lua
	/// error naming the constructor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_RoomTank(System.IntPtr L)
	{
		try
		{
			// At entry the callback's stack holds only the arguments Lua passed, so lua_gettop
			// gives their count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound, so zero is the single accepted count:
			// RoomTank.New() gives 0 here, while RoomTank.New(5) or RoomTank:New() gives 1 and
			// falls to the error branch.
			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.RoomTank obj = new com.yd.server.app.crazytank.protocol.RoomTank();
				// PushObject wraps the new instance for Lua so that later property reads and
				// writes on it reach the getters and setters registered in Register.
				LuaInterface.ToLua.PushObject(L, obj);
				// One value, the new instance, is on the stack for Lua to take as the call's
				// result.
				return 1;
			}
			else
			{
				// Raises a Lua error with this text, so the script sees which constructor rejected
				// its arguments instead of receiving nil.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.RoomTank.New");
			}
		}
		catch (System.Exception e)
		{
			// Any managed exception during construction is handed to toluaL_exception, which
			// reports it to the calling script as a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads id from the RoomTank at stack index 1 and pushes it, returning 1 for the single
	/// result. The getters that follow share this shape: fetch index 1, cast it to RoomTank, read
	/// one member, push it with a call matched to the member's type, return 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_id(System.IntPtr L)
	{
		// Declared outside the try so the catch can inspect it; it stays null when index 1 holds
		// nil, which selects the nil-specific error message.
		object o = null;
		try
		{
			// Index 1 holds the object being indexed, because the binding passes the receiver
			// first when Lua reads rt.id.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o casts without error, so a nil receiver fails only at the member read on the
			// next line with a NullReferenceException; an object of another type fails here with
			// an InvalidCastException instead.
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			long ret = obj.id;
			// The long goes through the int64 push instead of lua_pushnumber, so large ids are not
			// rounded to a double; as a double, 9007199254740993 would become 9007199254740992.
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			// Tells Lua exactly one value was pushed; a return of 0 would leave the script reading
			// nil from rt.id.
			return 1;
		}
		catch (System.Exception e)
		{
			// When o is null the script gets a Lua-style message naming the member, such as
			// attempt to index id on a nil value; otherwise the exception's own message, for
			// example from an invalid cast, is passed through unchanged.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the movePoint list and pushes it with PushObject, the general path for managed
	/// objects, because a List of RoomMovePoint has no primitive Lua form. No empty list is
	/// substituted here if the member is null.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_movePoint(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomTank.RoomMovePoint> ret = obj.movePoint;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index movePoint on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// chassisEquipno is a string pushed with lua_pushstring; this getter adds no default of its
	/// own, so whatever the member holds goes straight to that call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			string ret = obj.chassisEquipno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes chassisEquipnoSpecified as a Lua boolean, read without consulting chassisEquipno
	/// itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.chassisEquipnoSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// chassisLv is an int pushed through lua_pushinteger, so a stored level of 12 reads in Lua as
	/// 12 with no fractional part.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.chassisLv;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the chassisLvSpecified flag and pushes it with lua_pushboolean; the flag and chassisLv
	/// are separate members with separate keys.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.chassisLvSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// turretEquipno is a string and takes the same lua_pushstring path as chassisEquipno, with the
	/// same lack of any substituted default.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			string ret = obj.turretEquipno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the turretEquipnoSpecified boolean; a script reading it learns nothing from
	/// turretEquipno itself, since the getter touches only the flag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.turretEquipnoSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// turretLv is an int and is pushed as a Lua number through lua_pushinteger, like chassisLv.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.turretLv;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of turretLv, read and pushed on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.turretLvSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// paintEquipno is the third string member and follows the same lua_pushstring path as the
	/// chassis and turret ones.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_paintEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			string ret = obj.paintEquipno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes paintEquipnoSpecified as a Lua boolean, independent of the string it is paired with.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_paintEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.paintEquipnoSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// paintLv is an int read and pushed with lua_pushinteger; a value of 3 reads in Lua as 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_paintLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.paintLv;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of paintLv, returned as a single Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_paintLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.paintLvSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// curHealthpoint is an int, unlike the float healthpoint; a stored 250 reads in Lua as 250
	/// with no fraction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curHealthpoint(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.curHealthpoint;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpoint on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes curHealthpointSpecified, checked as its own member rather than derived from
	/// curHealthpoint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curHealthpointSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.curHealthpointSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpointSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// bullet is an int pushed through lua_pushinteger, so a count of 30 reads in Lua as 30.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bullet(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.bullet;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bullet on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of bullet, read and pushed on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.bulletSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the buffs list of RoomBuff through PushObject, the same object path movePoint uses;
	/// the getter returns the member as it is, with no copy or default made in this method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_buffs(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomTank.RoomBuff> ret = obj.buffs;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffs on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// firerange is a float and lua_pushnumber takes a double, so the value widens on the way out:
	/// a stored 0.1f reads in Lua as 0.100000001490116, not 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_firerange(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.firerange;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firerange on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes firerangeSpecified as a Lua boolean, independent of the float it pairs with.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_firerangeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.firerangeSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firerangeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// fireinterval is a float widened to double by lua_pushnumber; values such as 0.5 or 2.0 that
	/// float holds exactly read back unchanged, while 0.3f reads as 0.300000011920929.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireinterval(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.fireinterval;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireinterval on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of fireinterval, read and pushed on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireintervalSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.fireintervalSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireintervalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// attack is a float pushed through lua_pushnumber, so it carries float precision into Lua's
	/// double: about seven significant digits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_attack(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.attack;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attack on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes attackSpecified as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_attackSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.attackSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// hit is a float widened to double on push, the same conversion firerange gets.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hit(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.hit;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of hit, read without regard to hit's value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hitSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.hitSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// turretrotation is a float pushed with lua_pushnumber; whatever unit it is stored in reaches
	/// Lua unchanged apart from the float-to-double widening.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretrotation(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.turretrotation;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretrotation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes turretrotationSpecified as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretrotationSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.turretrotationSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretrotationSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// armor is a float widened to double on its way to Lua through lua_pushnumber.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_armor(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.armor;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index armor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of armor, read and pushed as its own member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_armorSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.armorSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index armorSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// healthpoint is a float here while curHealthpoint is an int, so a script comparing the two
	/// compares a widened float with a whole number: 100.5f against 100 gives not equal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_healthpoint(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.healthpoint;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpoint on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes healthpointSpecified as a Lua boolean, read separately from healthpoint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_healthpointSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.healthpointSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpointSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// speed is a float pushed through lua_pushnumber, with the usual float-to-double widening.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_speed(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.speed;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speed on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of speed, read and pushed on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_speedSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.speedSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speedSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// chassisrotation is a float and, like turretrotation, goes out through lua_pushnumber without
	/// any unit conversion in this getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisrotation(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.chassisrotation;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisrotation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes chassisrotationSpecified as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chassisrotationSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.chassisrotationSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisrotationSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// bulletlife is an int, not a float, so it is pushed through lua_pushinteger and never carries
	/// a fraction.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletlife(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.bulletlife;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletlife on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of bulletlife, returned as one Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletlifeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.bulletlifeSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletlifeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// lockoptime is an int pushed through lua_pushinteger; a stored 1500 reads in Lua as 1500.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockoptime(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.lockoptime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockoptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes lockoptimeSpecified, read independently of lockoptime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockoptimeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.lockoptimeSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockoptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// fireprepare is an int, so it goes through lua_pushinteger like lockoptime rather than the
	/// float path used for fireinterval.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireprepare(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.fireprepare;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireprepare on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of fireprepare, read and pushed on its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireprepareSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.fireprepareSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireprepareSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// reloadclip is a float pushed with lua_pushnumber, unlike the int fireprepare and lockoptime
	/// around it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reloadclip(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.reloadclip;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadclip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes reloadclipSpecified as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reloadclipSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.reloadclipSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadclipSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// turretdrop is an int pushed through lua_pushinteger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretdrop(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int ret = obj.turretdrop;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdrop on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean partner of turretdrop, returned as one Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretdropSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.turretdropSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdropSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// view is a float widened to double by lua_pushnumber, the same conversion as the other float
	/// members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_view(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float ret = obj.view;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index view on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Last getter; it pushes viewSpecified as a Lua boolean and, like every getter above, returns
	/// 1 for its single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_viewSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool ret = obj.viewSpecified;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viewSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes id on the RoomTank at index 1 from the value at index 2 and returns 0, since an
	/// assignment gives Lua nothing back. The setters that follow keep this order: resolve the
	/// target, read and check the argument, then assign, so a failed check leaves the member
	/// untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_id(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			// tolua_checkint64 reads index 2 as a 64-bit integer, so an id above 2^53, such as
			// 9007199254740993, is stored exactly instead of rounded as a double read would be.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			// Reached only after both the cast and the argument check succeed, so the RoomTank is
			// never left with a partly applied write.
			obj.id=arg0;
			// Zero results, because a Lua assignment statement receives no value.
			return 0;
		}
		catch (System.Exception e)
		{
			// Same message choice as the getters: a nil target yields attempt to index id on a nil
			// value, any other exception passes its own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisEquipno from the string at index 2; the paired chassisEquipnoSpecified flag is
	/// not touched by this setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			// CheckString reads index 2 as a string for the assignment on the next line; the value
			// is taken as is, without trimming or length checks.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.chassisEquipno=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisEquipnoSpecified from a boolean at index 2; luaL_checkboolean reads that
	/// argument as a Lua boolean before the assignment.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisEquipnoSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisLv; Lua supplies a double, which this setter narrows to int before storing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			// The (int) cast truncates toward zero rather than rounding: 7.9 stores 7, -1.5 stores
			// -1, and 0.99 stores 0, all without any error.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.chassisLv=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisLvSpecified from the boolean at index 2, separately from chassisLv itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisLvSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretEquipno from the string at index 2 via CheckString, the same path as
	/// chassisEquipno.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.turretEquipno=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretEquipnoSpecified from a boolean at index 2; turretEquipno is left as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.turretEquipnoSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretLv from a Lua number truncated to int, so 4.6 stores 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.turretLv=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretLvSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.turretLvSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets paintEquipno from the string at index 2; the paired flag keeps whatever value it had.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_paintEquipno(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.paintEquipno=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintEquipno on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets paintEquipnoSpecified from a boolean at index 2, read by luaL_checkboolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_paintEquipnoSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.paintEquipnoSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintEquipnoSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets paintLv from a Lua number cast to int; fractions are dropped toward zero, so 2.999
	/// stores 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_paintLv(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.paintLv=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets paintLvSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_paintLvSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.paintLvSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index paintLvSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets curHealthpoint as an int, so a script writing 99.9 stores 99, whereas the float
	/// healthpoint would keep 99.9.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curHealthpoint(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.curHealthpoint=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpoint on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets curHealthpointSpecified from the boolean at index 2, without changing curHealthpoint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curHealthpointSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.curHealthpointSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpointSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets bullet from a Lua number truncated to int; writing 10.5 stores 10.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bullet(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bullet=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bullet on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets bulletSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.bulletSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets firerange; the double Lua passes is narrowed to float before storing, which can change
	/// the stored value slightly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_firerange(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			// Narrowing loses precision: writing 0.1 stores 0.1f, and get_firerange then returns
			// 0.100000001490116, so a Lua equality test against 0.1 after this round trip is
			// false.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.firerange=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firerange on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets firerangeSpecified from the boolean at index 2; firerange is untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_firerangeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.firerangeSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firerangeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets fireinterval through the same double-to-float narrowing as firerange; 0.25 survives
	/// exactly, 0.3 comes back as 0.300000011920929.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireinterval(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.fireinterval=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireinterval on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets fireintervalSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireintervalSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.fireintervalSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireintervalSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets attack from a Lua number narrowed to float, keeping about seven significant digits:
	/// 123456.789 is stored as 123456.7890625.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_attack(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.attack=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attack on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets attackSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_attackSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.attackSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets hit from a Lua number narrowed to float, the same conversion attack uses.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hit(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hit=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets hitSpecified from a boolean at index 2, leaving hit as it was.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hitSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.hitSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretrotation from a double narrowed to float; the setter stores the number as given,
	/// with no wrapping into any range.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretrotation(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.turretrotation=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretrotation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretrotationSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretrotationSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.turretrotationSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretrotationSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets armor from a Lua number narrowed to float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_armor(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.armor=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index armor on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets armorSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_armorSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.armorSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index armorSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets healthpoint as a float, so fractional values survive here, unlike curHealthpoint's int
	/// setter: 99.5 stays 99.5.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_healthpoint(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.healthpoint=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpoint on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets healthpointSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_healthpointSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.healthpointSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpointSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets speed from a Lua number narrowed to float, with no range check in this setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_speed(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.speed=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speed on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets speedSpecified from a boolean at index 2; speed keeps its value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_speedSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.speedSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speedSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisrotation from a double narrowed to float, stored as given like turretrotation.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisrotation(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.chassisrotation=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisrotation on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets chassisrotationSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_chassisrotationSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.chassisrotationSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisrotationSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets bulletlife as an int, truncating toward zero: 2.7 stores 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletlife(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bulletlife=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletlife on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets bulletlifeSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletlifeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.bulletlifeSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletlifeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets lockoptime from a Lua number truncated to int, so 1500.9 stores 1500.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockoptime(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lockoptime=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockoptime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets lockoptimeSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockoptimeSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.lockoptimeSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockoptimeSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets fireprepare as an int via the truncating cast, the same path lockoptime uses.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireprepare(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.fireprepare=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireprepare on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets fireprepareSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireprepareSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.fireprepareSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireprepareSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets reloadclip from a Lua number narrowed to float; fractions are kept, unlike in the int
	/// setters nearby.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reloadclip(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.reloadclip=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadclip on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets reloadclipSpecified from the boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reloadclipSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.reloadclipSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadclipSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretdrop from a Lua number truncated to int: -0.5 stores 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretdrop(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.turretdrop=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdrop on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets turretdropSpecified from a boolean at index 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretdropSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.turretdropSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdropSpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sets view from a double narrowed to float, the same conversion as the other float setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_view(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.view=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index view on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Last setter; it writes viewSpecified from the boolean at index 2 and, like every setter
	/// here, returns 0 results to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_viewSpecified(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomTank obj = (com.yd.server.app.crazytank.protocol.RoomTank)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.viewSpecified=arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index viewSpecified on a nil value" : e.Message);
		}
	}
}
