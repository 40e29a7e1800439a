/*
 * Exposes FireControlEx.FireBaseData to Lua scripts through the tolua binding. Register builds a
 * Lua class with a New constructor, a __tostring hook and one property per field, and each
 * property is backed by a getter and a setter callback below. Every callback reads the target
 * object from Lua stack slot 1. Getters push the field value and return 1; setters read the new
 * value from slot 2, store it, write the object back into slot 1 and return 0. C# exceptions
 * raised inside a callback are turned into Lua errors through toluaL_exception.
 */
using LuaInterface;

public class FireControlEx_FireBaseDataWrap {
	/// <summary>
	/// The name strings passed to RegFunction and RegVar are the exact keys Lua code uses, so
	/// renaming one here changes the script-facing API even though the C# field keeps its name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// A null base type means this Lua class chains to no other wrapped class, unlike
		// FunctionTriggerHelper, which names MonoBehaviour as its base; every registration until
		// EndClass is attached to this class.
		L.BeginClass(typeof(FireControlEx.FireBaseData), null, null);
		// Lua calls FireBaseData.New() to build a default instance; any arguments are ignored
		// because _CreateFireControlEx_FireBaseData never reads the stack.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateFireControlEx_FireBaseData));
		// tostring(x) in Lua is routed to the shared ToLua.op_ToString helper rather than to a
		// FireBaseData-specific function.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter, so reading x.speed in Lua calls get_speed and
		// assigning x.speed = v calls set_speed.
		L.RegVar("speed", new LuaInterface.LuaCSFunction(get_speed), new LuaInterface.LuaCSFunction(set_speed));
		L.RegVar("onceBullet", new LuaInterface.LuaCSFunction(get_onceBullet), new LuaInterface.LuaCSFunction(set_onceBullet));
		L.RegVar("leftBulletCount", new LuaInterface.LuaCSFunction(get_leftBulletCount), new LuaInterface.LuaCSFunction(set_leftBulletCount));
		L.RegVar("clipCount", new LuaInterface.LuaCSFunction(get_clipCount), new LuaInterface.LuaCSFunction(set_clipCount));
		L.RegVar("hit", new LuaInterface.LuaCSFunction(get_hit), new LuaInterface.LuaCSFunction(set_hit));
		L.RegVar("maxBulletCount", new LuaInterface.LuaCSFunction(get_maxBulletCount), new LuaInterface.LuaCSFunction(set_maxBulletCount));
		L.RegVar("reloadTime", new LuaInterface.LuaCSFunction(get_reloadTime), new LuaInterface.LuaCSFunction(set_reloadTime));
		L.RegVar("fillTime", new LuaInterface.LuaCSFunction(get_fillTime), new LuaInterface.LuaCSFunction(set_fillTime));
		L.RegVar("bulletIntervalTime", new LuaInterface.LuaCSFunction(get_bulletIntervalTime), new LuaInterface.LuaCSFunction(set_bulletIntervalTime));
		L.RegVar("bulletMaxDistance", new LuaInterface.LuaCSFunction(get_bulletMaxDistance), new LuaInterface.LuaCSFunction(set_bulletMaxDistance));
		L.RegVar("attackradius", new LuaInterface.LuaCSFunction(get_attackradius), new LuaInterface.LuaCSFunction(set_attackradius));
		L.RegVar("attackangle", new LuaInterface.LuaCSFunction(get_attackangle), new LuaInterface.LuaCSFunction(set_attackangle));
		L.RegVar("bulletAutoDestroyTime", new LuaInterface.LuaCSFunction(get_bulletAutoDestroyTime), new LuaInterface.LuaCSFunction(set_bulletAutoDestroyTime));
		// ownerEntityId is the only 64-bit field, and its accessors use the tolua int64 helpers
		// instead of the number path that every other numeric field uses.
		L.RegVar("ownerEntityId", new LuaInterface.LuaCSFunction(get_ownerEntityId), new LuaInterface.LuaCSFunction(set_ownerEntityId));
		L.RegVar("equipno", new LuaInterface.LuaCSFunction(get_equipno), new LuaInterface.LuaCSFunction(set_equipno));
		L.RegVar("equiplv", new LuaInterface.LuaCSFunction(get_equiplv), new LuaInterface.LuaCSFunction(set_equiplv));
		L.RegVar("turretdrop", new LuaInterface.LuaCSFunction(get_turretdrop), new LuaInterface.LuaCSFunction(set_turretdrop));
		// EndClass closes the scope opened by BeginClass, so a new field or function has to be
		// registered before this call.
		L.EndClass();
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks each static method as a native-callable callback, which
	/// ahead-of-time compiled Mono and IL2CPP builds need before such a method can be handed to the
	/// Lua runtime as a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFireControlEx_FireBaseData(System.IntPtr L) {
		// PushValue leaves the new object on the stack, and returning 1 tells Lua that exactly one
		// result is there.
		LuaInterface.ToLua.PushValue(L, new FireControlEx.FireBaseData());
		return 1;
	}
	
	/// <summary>
	/// Every get_ method follows this pattern: slot 1 holds the Lua value to read from, the field
	/// value is pushed, and 1 result is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_speed(System.IntPtr L) {
		// o is declared outside the try so that the catch can tell a nil target (o still null)
		// from other failures, such as slot 1 holding the wrong type.
		object o = null;
		try {
			// ToObject fetches slot 1 without a type argument, so a wrong type is caught by the
			// cast on the next line, and a nil slot leaves o null.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds some other type, this cast throws InvalidCastException; o is then
			// non-null, so the catch reports e.Message rather than the nil-value text.
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.speed;
			// lua_pushnumber takes a double, so the float widens to its exact binary value; 0.1f
			// therefore reads back in Lua as about 0.10000000149 rather than 0.1.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			// toluaL_exception raises the C# failure as a Lua error; for a nil target the message
			// names the field, so reading speed from nil reports "attempt to index speed on a nil
			// value".
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speed on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_onceBullet(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int ret = obj.onceBullet;
			// Integer fields go through lua_pushinteger instead of lua_pushnumber; every 32-bit
			// int value is representable exactly as a Lua number.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onceBullet on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_leftBulletCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int ret = obj.leftBulletCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index leftBulletCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_clipCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int ret = obj.clipCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index clipCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hit(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.hit;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hit on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxBulletCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int ret = obj.maxBulletCount;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxBulletCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reloadTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.reloadTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fillTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.fillTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fillTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletIntervalTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.bulletIntervalTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletIntervalTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletMaxDistance(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.bulletMaxDistance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletMaxDistance on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_attackradius(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.attackradius;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackradius on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_attackangle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.attackangle;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackangle on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletAutoDestroyTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.bulletAutoDestroyTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletAutoDestroyTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ownerEntityId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			long ret = obj.ownerEntityId;
			// tolua_pushint64 keeps the full long; pushing it as a double would round ids above
			// 2^53, so 9007199254740993 would read back as 9007199254740992.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ownerEntityId on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_equipno(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			string ret = obj.equipno;
			// The string is pushed as it is, with no conversion, and the getter adds no check of
			// its own for a null equipno.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equipno on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_equiplv(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int ret = obj.equiplv;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equiplv on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_turretdrop(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float ret = obj.turretdrop;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdrop on a nil value" : e.Message);
		}
	}
	
	/// <summary>
	/// Every set_ method follows this pattern: slot 1 is the target and slot 2 is the new value,
	/// and the method returns 0 because an assignment leaves no results for Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_speed(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// luaL_checknumber validates slot 2 before the double is narrowed to float; a value
			// beyond float range, such as 1e39, becomes infinity.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.speed = arg0;
			// SetBack writes obj back into slot 1 after the field has been assigned. If
			// FireBaseData is a value type, the cast above produced a copy, and without this step
			// the new value would never reach the Lua-side object.
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speed on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_onceBullet(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// The double from Lua is truncated toward zero, so assigning 2.9 stores 2 and
			// assigning -2.9 stores -2; no rounding or range check is applied.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.onceBullet = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onceBullet on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_leftBulletCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// The same truncation applies here, so setting leftBulletCount = 7.5 stores 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.leftBulletCount = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index leftBulletCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_clipCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.clipCount = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index clipCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hit(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// NaN and negative values pass straight through; none of the float setters checks the
			// range of the value it stores.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.hit = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hit on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxBulletCount(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// The setter does not compare the new value with leftBulletCount or clipCount, so a
			// maximum below the current leftBulletCount is stored as given.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.maxBulletCount = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxBulletCount on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reloadTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.reloadTime = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fillTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.fillTime = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fillTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletIntervalTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bulletIntervalTime = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletIntervalTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletMaxDistance(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bulletMaxDistance = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletMaxDistance on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_attackradius(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.attackradius = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackradius on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_attackangle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.attackangle = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index attackangle on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletAutoDestroyTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bulletAutoDestroyTime = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletAutoDestroyTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ownerEntityId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// tolua_checkint64 reads slot 2 as a 64-bit integer, matching tolua_pushint64 in
			// get_ownerEntityId, so an id that is read and then written back arrives unchanged.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.ownerEntityId = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ownerEntityId on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipno(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// If CheckString rejects slot 2, o has already been set, so the catch reports
			// e.Message and not the nil-value text.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.equipno = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equipno on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_equiplv(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// equiplv is truncated like the other int fields, so 3.0 from Lua stores 3 and 3.7
			// also stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.equiplv = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equiplv on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_turretdrop(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx.FireBaseData obj = (FireControlEx.FireBaseData)o;
			// turretdrop follows the same float pattern as the other setters: the double is
			// narrowed to float and the object is then written back through SetBack.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.turretdrop = arg0;
			LuaInterface.ToLua.SetBack(L, 1, obj);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index turretdrop on a nil value" : e.Message);
		}
	}
}
