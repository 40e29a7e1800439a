/*
 * Exposes the RoomBuilding type to Lua scripts through the ToLua binding layer, so a script can
 * create instances and read or write their fields as if they were table members. Register runs
 * once per Lua state and maps each Lua-visible name to a static callback in this class. Each
 * callback reads the target object from Lua stack slot 1, reads the new value from slot 2 when
 * setting, converts between Lua and CLR types, and reports how many values it pushed back. Any
 * exception inside a callback is turned into a Lua error rather than escaping into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own: every member is static and works only on the object and values passed
/// on the Lua stack of the call in progress.
/// </summary>
public class com_yd_server_app_crazytank_protocol_RoomBuildingWrap
{
	/// <summary>
	/// Must run while the Lua state is being set up and before any script touches RoomBuilding;
	/// every RegFunction and RegVar call has to sit between BeginClass and EndClass, or it lands in
	/// the wrong metatable.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declares System.Object as the base type, so Lua lookups that miss a name here fall back
		// to members registered for System.Object.
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.RoomBuilding), typeof(System.Object));
		// Scripts build an instance by calling New with no arguments; the callback rejects any
		// other argument count.
		L.RegFunction("New", new LuaCSFunction(_Createcom_yd_server_app_crazytank_protocol_RoomBuilding));
		// Gives Lua tostring() on an instance by delegating to the shared ToLua helper instead of
		// a method in this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so reading obj.id in Lua calls get_id and
		// assigning obj.id calls set_id.
		L.RegVar("id", new LuaCSFunction(get_id), new LuaCSFunction(set_id));
		L.RegVar("buildingno", new LuaCSFunction(get_buildingno), new LuaCSFunction(set_buildingno));
		// Each value field has a matching ...Specified boolean registered as its own variable; in
		// this class the two are read and written independently.
		L.RegVar("buildingnoSpecified", new LuaCSFunction(get_buildingnoSpecified), new LuaCSFunction(set_buildingnoSpecified));
		L.RegVar("x", new LuaCSFunction(get_x), new LuaCSFunction(set_x));
		L.RegVar("xSpecified", new LuaCSFunction(get_xSpecified), new LuaCSFunction(set_xSpecified));
		L.RegVar("y", new LuaCSFunction(get_y), new LuaCSFunction(set_y));
		L.RegVar("ySpecified", new LuaCSFunction(get_ySpecified), new LuaCSFunction(set_ySpecified));
		L.RegVar("z", new LuaCSFunction(get_z), new LuaCSFunction(set_z));
		L.RegVar("zSpecified", new LuaCSFunction(get_zSpecified), new LuaCSFunction(set_zSpecified));
		L.RegVar("curHealthpoint", new LuaCSFunction(get_curHealthpoint), new LuaCSFunction(set_curHealthpoint));
		L.RegVar("curHealthpointSpecified", new LuaCSFunction(get_curHealthpointSpecified), new LuaCSFunction(set_curHealthpointSpecified));
		L.RegVar("healthpoint", new LuaCSFunction(get_healthpoint), new LuaCSFunction(set_healthpoint));
		L.RegVar("healthpointSpecified", new LuaCSFunction(get_healthpointSpecified), new LuaCSFunction(set_healthpointSpecified));
		// Registered with a null setter, so Lua can read the buffs list but cannot assign a
		// different list to the field.
		L.RegVar("buffs", new LuaCSFunction(get_buffs), null);
		L.RegVar("angle", new LuaCSFunction(get_angle), new LuaCSFunction(set_angle));
		L.RegVar("angleSpecified", new LuaCSFunction(get_angleSpecified), new LuaCSFunction(set_angleSpecified));
		L.RegVar("buildingid", new LuaCSFunction(get_buildingid), new LuaCSFunction(set_buildingid));
		L.RegVar("buildingidSpecified", new LuaCSFunction(get_buildingidSpecified), new LuaCSFunction(set_buildingidSpecified));
		L.RegVar("dx", new LuaCSFunction(get_dx), new LuaCSFunction(set_dx));
		L.RegVar("dxSpecified", new LuaCSFunction(get_dxSpecified), new LuaCSFunction(set_dxSpecified));
		L.RegVar("dy", new LuaCSFunction(get_dy), new LuaCSFunction(set_dy));
		L.RegVar("dySpecified", new LuaCSFunction(get_dySpecified), new LuaCSFunction(set_dySpecified));
		L.RegVar("dz", new LuaCSFunction(get_dz), new LuaCSFunction(set_dz));
		L.RegVar("dzSpecified", new LuaCSFunction(get_dzSpecified), new LuaCSFunction(set_dzSpecified));
		L.RegVar("controlby", new LuaCSFunction(get_controlby), new LuaCSFunction(set_controlby));
		L.RegVar("controlbySpecified", new LuaCSFunction(get_controlbySpecified), new LuaCSFunction(set_controlbySpecified));
		// Closes the class table that BeginClass opened; registering further members after this
		// point would not attach them to RoomBuilding.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native-callable callback, so the Lua runtime can invoke it on
	/// platforms compiled ahead of time; every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcom_yd_server_app_crazytank_protocol_RoomBuilding(IntPtr L)
	{
		// Any CLR exception from construction is caught below and turned into a Lua error so it
		// does not unwind through the native Lua frames.
		try
		{
			// The stack top equals the number of arguments passed to New, because nothing else has
			// been pushed yet in this call.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless form is supported: New() with 0 arguments builds an object,
			// while New(5) has a count of 1 and falls to the error branch.
			if (count == 0)
			{
				com.yd.server.app.crazytank.protocol.RoomBuilding obj = new com.yd.server.app.crazytank.protocol.RoomBuilding();
				// Pushes the new object as Lua userdata and returns 1, the number of results left
				// on the stack for the caller.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error naming the constructor, so scripts see which call had bad
				// arguments.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.yd.server.app.crazytank.protocol.RoomBuilding.New");
			}
		}
		catch (Exception e)
		{
			// Converts the caught exception into a Lua error, with the exception's own message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Every getter follows the same pattern: the object at stack slot 1, one field read, one value
	/// pushed, a return of 1 for one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// Declared outside the try so the catch block can tell whether the object was ever
		// retrieved.
		object o = null;

		try
		{
			// Slot 1 holds the object the field is read from, which is what a Lua expression such
			// as b.id supplies.
			o = ToLua.ToObject(L, 1);
			// If slot 1 is nil, o is null and the cast still succeeds; the field access on the
			// next line then throws, and the catch reports a nil index.
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			long ret = obj.id;
			// Pushes the long through the int64 path rather than as a Lua number, so large ids are
			// not passed through a double, which holds integers exactly only up to 2^53.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null object yields the nil-index message naming the field; a wrong object type
			// throws an invalid cast, and its own message is passed on instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buildingno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// A string field, pushed as a Lua string; the read itself does no conversion or
			// trimming.
			string ret = obj.buildingno;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingno on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buildingnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Specified flags are pushed as Lua booleans, so scripts get true or false rather than
			// 1 or 0.
			bool ret = obj.buildingnoSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingnoSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_x(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Coordinates are single-precision floats in the object.
			float ret = obj.x;
			// The float is widened to a Lua number (a double), so 0.1f reads back in Lua as
			// roughly 0.10000000149 rather than exactly 0.1.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index x on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_xSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Returns only the stored flag; whether it agrees with the value read by get_x depends
			// on how the flag was last set.
			bool ret = obj.xSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index xSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_y(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float ret = obj.y;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index y on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.ySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ySpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_z(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float ret = obj.z;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index z on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.zSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index zSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curHealthpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Current health is an int, unlike the float maximum read by get_healthpoint, so the
			// two arrive in Lua with different precision.
			int ret = obj.curHealthpoint;
			// Pushed as a Lua integer value, so no fractional part can appear on the Lua side.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curHealthpointSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.curHealthpointSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpointSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_healthpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Maximum health is stored as a float and pushed as a Lua number, the same path used
			// for the coordinates.
			float ret = obj.healthpoint;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_healthpointSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.healthpointSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpointSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buffs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The field is a generic List of the nested RoomBuff type, not a Lua table.
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomBuilding.RoomBuff> ret = obj.buffs;
			// Pushed as an object, so scripts work with it through whatever List methods are bound
			// for Lua rather than with table indexing.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buffs on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_angle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Read as a float and widened to a Lua number like the coordinates; nothing here
			// limits its range.
			float ret = obj.angle;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index angle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_angleSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.angleSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index angleSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buildingid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// An int field pushed as a Lua integer, separate from the string buildingno.
			int ret = obj.buildingid;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buildingidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.buildingidSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingidSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The dx, dy and dz fields are floats handled exactly like x, y and z, each with its
			// own Specified flag.
			float ret = obj.dx;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dx on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dxSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.dxSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dxSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float ret = obj.dy;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.dySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dySpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dz(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float ret = obj.dz;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dz on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dzSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool ret = obj.dzSpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dzSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlby(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			long ret = obj.controlby;
			// Like id, controlby is a long and goes through the int64 push to keep all 64 bits.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlby on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlbySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Read separately from controlby, so a script can see a stored controlby value while
			// this flag is false.
			bool ret = obj.controlbySpecified;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlbySpecified on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Every setter reads the object from slot 1 and the new value from slot 2, assigns one field
	/// and returns 0 because it pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = null;

		try
		{
			// For an assignment b.id = v, Lua passes b in slot 1 and v in slot 2.
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The int64 check accepts the 64-bit value from slot 2 and raises an error when the
			// value there has a type it cannot convert.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.id = arg0;
			// Returning 0 tells Lua that the assignment produced no results.
			return 0;
		}
		catch (Exception e)
		{
			// Errors are reported just as in the getters, using the same nil-index message when
			// the object is missing.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buildingno(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// CheckString requires slot 2 to hold a value it can read as a string; any other type
			// raises an error before the field is changed.
			string arg0 = ToLua.CheckString(L, 2);
			obj.buildingno = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingno on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buildingnoSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Slot 2 must be a boolean; other values are rejected rather than coerced by
			// truthiness.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.buildingnoSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingnoSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_x(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The Lua number is narrowed from double to float, so 0.1 from Lua is stored as the
			// nearest float and digits beyond single precision are lost.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			// Only x is assigned here; this wrapper does not also set xSpecified, so scripts that
			// need the flag must set it in a separate assignment.
			obj.x = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index x on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_xSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Sets just the flag, leaving the stored x value as it was.
			obj.xSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index xSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_y(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.y = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index y on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ySpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ySpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_z(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.z = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index z on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.zSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index zSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curHealthpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The cast truncates toward zero, so setting 3.9 stores 3 and setting -3.9 stores -3,
			// with no rounding and no error.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.curHealthpoint = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curHealthpointSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.curHealthpointSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curHealthpointSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_healthpoint(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Unlike curHealthpoint, fractional values survive here apart from float narrowing, so
			// 99.5 is stored as 99.5.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.healthpoint = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpoint on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_healthpointSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.healthpointSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index healthpointSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_angle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// The angle goes through the same double-to-float narrowing as the coordinates, and
			// any range of numbers is stored as given.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.angle = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index angle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_angleSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.angleSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index angleSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buildingid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Same truncating cast as curHealthpoint, so 7.8 stores 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.buildingid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingid on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buildingidSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.buildingidSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buildingidSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dx(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Writes dx only; dxSpecified keeps whatever value it had before.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dx = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dx on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dxSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dxSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dxSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dy(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dy = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dySpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dySpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dz(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.dz = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dz on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dzSpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.dzSpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dzSpecified on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlby(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Uses the int64 check to match the getter, so a full 64-bit value written from Lua is
			// not squeezed through a double.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.controlby = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlby on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlbySpecified(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.yd.server.app.crazytank.protocol.RoomBuilding obj = (com.yd.server.app.crazytank.protocol.RoomBuilding)o;
			// Like every Specified setter, this requires a real boolean in slot 2.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.controlbySpecified = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Reports a missing object with the nil-index message naming controlbySpecified, and
			// any other failure with the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index controlbySpecified on a nil value" : e.Message);
		}
	}
}
