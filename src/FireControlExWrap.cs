/// <summary>
/// Exposes the FireControlEx component to Lua scripts through the ToLua runtime. Register builds
/// one Lua class table that binds each Lua-side name to a static function here. Each bound function
/// reads its arguments from the Lua stack, with the FireControlEx instance at index 1 for colon
/// calls, and checks their types. It then calls the matching instance member or field, pushes any
/// result, and returns how many values it pushed. Any C# exception is turned into a Lua error with
/// toluaL_exception, so a failing call never returns normally to Lua. The only state involved is
/// the instance itself and the static bulletTickId field.
/// </summary>
public class FireControlExWrap {
	/// <summary>
	/// Runs once per LuaState, before any Lua code touches FireControlEx. All RegFunction and
	/// RegVar calls must stay between BeginClass and EndClass, because they fill the class table
	/// that BeginClass opens.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// MonoBehaviour is passed as the base type, so the class is declared as inheriting from it
		// in the Lua class table. The third argument, the Lua-side name, is null.
		L.BeginClass(typeof(FireControlEx), typeof(UnityEngine.MonoBehaviour), null);
		// The first string of each RegFunction is the exact key Lua scripts call. Lua code must
		// use these spellings as they stand, including "getReloeadProgress", or the lookup finds
		// nothing.
		L.RegFunction("getFireMaxDistance", new LuaInterface.LuaCSFunction(getFireMaxDistance));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("onFini", new LuaInterface.LuaCSFunction(onFini));
		L.RegFunction("setFireCallback", new LuaInterface.LuaCSFunction(setFireCallback));
		L.RegFunction("setReloadCallback", new LuaInterface.LuaCSFunction(setReloadCallback));
		L.RegFunction("getLockTransPoint", new LuaInterface.LuaCSFunction(getLockTransPoint));
		L.RegFunction("lockActive", new LuaInterface.LuaCSFunction(lockActive));
		L.RegFunction("lockDisable", new LuaInterface.LuaCSFunction(lockDisable));
		L.RegFunction("fireLockUpdate", new LuaInterface.LuaCSFunction(fireLockUpdate));
		L.RegFunction("getLocks", new LuaInterface.LuaCSFunction(getLocks));
		L.RegFunction("getUILocks", new LuaInterface.LuaCSFunction(getUILocks));
		L.RegFunction("fireRequest", new LuaInterface.LuaCSFunction(fireRequest));
		L.RegFunction("fireStopRequest", new LuaInterface.LuaCSFunction(fireStopRequest));
		L.RegFunction("clientFirePrepare", new LuaInterface.LuaCSFunction(clientFirePrepare));
		L.RegFunction("firePrepareRequire", new LuaInterface.LuaCSFunction(firePrepareRequire));
		L.RegFunction("canReload", new LuaInterface.LuaCSFunction(canReload));
		L.RegFunction("fireReloadRequest", new LuaInterface.LuaCSFunction(fireReloadRequest));
		// One Lua name maps to both C# fire overloads, so the bound function has to pick the
		// overload from the argument count and types at run time.
		L.RegFunction("fire", new LuaInterface.LuaCSFunction(fire));
		L.RegFunction("getLastShootReady", new LuaInterface.LuaCSFunction(getLastShootReady));
		L.RegFunction("fireLockDistance", new LuaInterface.LuaCSFunction(fireLockDistance));
		L.RegFunction("loadBulletNow", new LuaInterface.LuaCSFunction(loadBulletNow));
		L.RegFunction("resetBulletCount", new LuaInterface.LuaCSFunction(resetBulletCount));
		L.RegFunction("getReloeadProgress", new LuaInterface.LuaCSFunction(getReloeadProgress));
		L.RegFunction("getCurLeftBulletPercent", new LuaInterface.LuaCSFunction(getCurLeftBulletPercent));
		L.RegFunction("getCurLeftBullet", new LuaInterface.LuaCSFunction(getCurLeftBullet));
		// __eq and __tostring are Lua metamethods. __eq goes to op_Equality in this class, while
		// __tostring uses ToLua's shared op_ToString instead of a function written here.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter and a setter under one field name, so obj.field reads and
		// obj.field = v writes go through get_/set_ functions. bulletTickId is static, so its
		// accessors ignore the instance.
		L.RegVar("bulletTickId", new LuaInterface.LuaCSFunction(get_bulletTickId), new LuaInterface.LuaCSFunction(set_bulletTickId));
		L.RegVar("fireControlType", new LuaInterface.LuaCSFunction(get_fireControlType), new LuaInterface.LuaCSFunction(set_fireControlType));
		L.RegVar("checkLoadBulletBeforeFire", new LuaInterface.LuaCSFunction(get_checkLoadBulletBeforeFire), new LuaInterface.LuaCSFunction(set_checkLoadBulletBeforeFire));
		L.RegVar("allowAutoFire", new LuaInterface.LuaCSFunction(get_allowAutoFire), new LuaInterface.LuaCSFunction(set_allowAutoFire));
		L.RegVar("bulletPrefab", new LuaInterface.LuaCSFunction(get_bulletPrefab), new LuaInterface.LuaCSFunction(set_bulletPrefab));
		L.RegVar("animator", new LuaInterface.LuaCSFunction(get_animator), new LuaInterface.LuaCSFunction(set_animator));
		L.RegVar("fireParticles", new LuaInterface.LuaCSFunction(get_fireParticles), new LuaInterface.LuaCSFunction(set_fireParticles));
		L.RegVar("prepareParticles", new LuaInterface.LuaCSFunction(get_prepareParticles), new LuaInterface.LuaCSFunction(set_prepareParticles));
		L.RegVar("prt_startIds", new LuaInterface.LuaCSFunction(get_prt_startIds), new LuaInterface.LuaCSFunction(set_prt_startIds));
		L.RegVar("checkLeftBullet", new LuaInterface.LuaCSFunction(get_checkLeftBullet), new LuaInterface.LuaCSFunction(set_checkLeftBullet));
		L.RegVar("isGuidance", new LuaInterface.LuaCSFunction(get_isGuidance), new LuaInterface.LuaCSFunction(set_isGuidance));
		L.RegVar("isTargetPosRange", new LuaInterface.LuaCSFunction(get_isTargetPosRange), new LuaInterface.LuaCSFunction(set_isTargetPosRange));
		L.RegVar("lockAngle", new LuaInterface.LuaCSFunction(get_lockAngle), new LuaInterface.LuaCSFunction(set_lockAngle));
		L.RegVar("lockOffset", new LuaInterface.LuaCSFunction(get_lockOffset), new LuaInterface.LuaCSFunction(set_lockOffset));
		L.RegVar("prepareConfigKey", new LuaInterface.LuaCSFunction(get_prepareConfigKey), new LuaInterface.LuaCSFunction(set_prepareConfigKey));
		L.RegVar("ani_shootReady", new LuaInterface.LuaCSFunction(get_ani_shootReady), new LuaInterface.LuaCSFunction(set_ani_shootReady));
		L.RegVar("ani_shootStart", new LuaInterface.LuaCSFunction(get_ani_shootStart), new LuaInterface.LuaCSFunction(set_ani_shootStart));
		L.RegVar("firePoints", new LuaInterface.LuaCSFunction(get_firePoints), new LuaInterface.LuaCSFunction(set_firePoints));
		L.RegVar("bulletFlyradianY", new LuaInterface.LuaCSFunction(get_bulletFlyradianY), new LuaInterface.LuaCSFunction(set_bulletFlyradianY));
		L.RegVar("m_autoFire", new LuaInterface.LuaCSFunction(get_m_autoFire), new LuaInterface.LuaCSFunction(set_m_autoFire));
		L.RegVar("autoFillBullet", new LuaInterface.LuaCSFunction(get_autoFillBullet), new LuaInterface.LuaCSFunction(set_autoFillBullet));
		L.RegVar("curReadyBulletCount", new LuaInterface.LuaCSFunction(get_curReadyBulletCount), new LuaInterface.LuaCSFunction(set_curReadyBulletCount));
		L.RegVar("curFirePointIdx", new LuaInterface.LuaCSFunction(get_curFirePointIdx), new LuaInterface.LuaCSFunction(set_curFirePointIdx));
		L.RegVar("targetTest", new LuaInterface.LuaCSFunction(get_targetTest), new LuaInterface.LuaCSFunction(set_targetTest));
		L.RegVar("reloadAudioClip", new LuaInterface.LuaCSFunction(get_reloadAudioClip), new LuaInterface.LuaCSFunction(set_reloadAudioClip));
		L.RegVar("m_fireData", new LuaInterface.LuaCSFunction(get_m_fireData), new LuaInterface.LuaCSFunction(set_m_fireData));
		L.RegVar("bulletDelayTime", new LuaInterface.LuaCSFunction(get_bulletDelayTime), new LuaInterface.LuaCSFunction(set_bulletDelayTime));
		L.RegVar("bulletDelayFireCount", new LuaInterface.LuaCSFunction(get_bulletDelayFireCount), new LuaInterface.LuaCSFunction(set_bulletDelayFireCount));
		L.RegVar("hideCallback", new LuaInterface.LuaCSFunction(get_hideCallback), new LuaInterface.LuaCSFunction(set_hideCallback));
		L.RegVar("canFireControl", new LuaInterface.LuaCSFunction(get_canFireControl), new LuaInterface.LuaCSFunction(set_canFireControl));
		L.RegVar("maxLockCount", new LuaInterface.LuaCSFunction(get_maxLockCount), new LuaInterface.LuaCSFunction(set_maxLockCount));
		L.RegVar("waitLoadBulletTime", new LuaInterface.LuaCSFunction(get_waitLoadBulletTime), new LuaInterface.LuaCSFunction(set_waitLoadBulletTime));
		L.RegVar("lockHandle", new LuaInterface.LuaCSFunction(get_lockHandle), new LuaInterface.LuaCSFunction(set_lockHandle));
		L.RegVar("testRay", new LuaInterface.LuaCSFunction(get_testRay), new LuaInterface.LuaCSFunction(set_testRay));
		L.RegVar("hitRadius", new LuaInterface.LuaCSFunction(get_hitRadius), new LuaInterface.LuaCSFunction(set_hitRadius));
		// Closes the class table opened by BeginClass. A registration call placed after this line
		// would not be part of the FireControlEx table.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native-callable LuaCSFunction, which Mono and IL2CPP AOT
	/// builds need for a managed function handed to native Lua. The return value is the number of
	/// results left on the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getFireMaxDistance(System.IntPtr L) {
		try {
			// A Lua colon call such as fc:getFireMaxDistance() passes self as argument 1, so a
			// count of exactly 1 means no extra arguments. Any other count raises before the
			// instance is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when index 1 is not a FireControlEx, so the cast
			// below only runs on a value of the right type.
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Single o = obj.getFireMaxDistance();
			// The float result is pushed as a Lua number. Returning 1 tells Lua that exactly one
			// value is on the stack.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		} catch (System.Exception e) {
			// The null message makes toluaL_exception report the exception's own text as the Lua
			// error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua usage: fc:Init(baseData, flag). The count of 3 includes self, then the FireBaseData
	/// object and a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			FireControlEx.FireBaseData arg0 = (FireControlEx.FireBaseData)LuaInterface.ToLua.CheckObject(L, 2, typeof(FireControlEx.FireBaseData));
			// luaL_checkboolean requires an actual boolean at index 3, so nil or a number there
			// becomes a Lua error, not false.
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.Init(arg0, arg1);
			// Init returns void, so nothing is pushed and the Lua call yields no values.
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Binds fc:onFini(). It takes no arguments beyond self and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int onFini(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.onFini();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// The callback argument may be a plain Lua function or an existing Callback delegate object.
	/// Both forms end up as a C# Callback that is handed to the instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setFireCallback(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			Callback arg0 = null;
			// The branch depends on the raw Lua type at index 2, checked before any conversion is
			// tried.
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			// For anything other than a Lua function, the value must already be a Callback
			// userdata; a value of another type makes CheckObject raise.
			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(Callback));
			}
			else
			{
				// Example: fc:setFireCallback(function() ... end) takes this path. The Lua
				// function is first wrapped as a LuaFunction reference.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a C# Callback that calls the wrapped Lua function. The
				// as-cast gives null when the factory returns some other delegate type, and that
				// null is what would then be stored.
				arg0 = DelegateFactory.CreateDelegate(typeof(Callback), func) as Callback;
			}
			obj.setFireCallback(arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same dispatch as setFireCallback: a Lua function is wrapped into a Callback, and anything
	/// else must already be a Callback object. The result goes to setReloadCallback.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setReloadCallback(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			Callback arg0 = null;
			LuaInterface.LuaTypes funcType1 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType1 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(Callback), func) as Callback;
			}
			obj.setReloadCallback(arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Returns the instance's lock point Transform to Lua; ToLua.Push handles Unity object types.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLockTransPoint(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			UnityEngine.Transform o = obj.getLockTransPoint();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua usage: fc:lockActive(transform). Index 2 must be a Unity Transform.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int lockActive(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			// CheckUnityObject validates index 2 as a Transform and raises a Lua error for any
			// other type.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.lockActive(arg0);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Binds fc:lockDisable(), which takes no arguments and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int lockDisable(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.lockDisable();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Binds fc:fireLockUpdate(). Lua must call it explicitly; nothing here schedules it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fireLockUpdate(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.fireLockUpdate();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Returns the instance's List of LockData to Lua as one object, not a Lua table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLocks(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Collections.Generic.List<LockData> o = obj.getLocks();
			// PushObject pushes the list as a CLR object, so Lua reads it through the List
			// bindings (Count, indexer) rather than with Lua table syntax.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same as getLocks, but returns the list from getUILocks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getUILocks(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Collections.Generic.List<LockData> o = obj.getUILocks();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// The request functions fireRequest, fireStopRequest, clientFirePrepare, firePrepareRequire
	/// and fireReloadRequest all take only self and push nothing. Any result they have shows up
	/// only in instance state or callbacks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fireRequest(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.fireRequest();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fireStopRequest(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.fireStopRequest();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int clientFirePrepare(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.clientFirePrepare();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int firePrepareRequire(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.firePrepareRequire();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes the boolean from canReload. A Lua script can test it before calling
	/// fireReloadRequest.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int canReload(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Boolean o = obj.canReload();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fireReloadRequest(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.fireReloadRequest();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// The overloaded fire binding. It does not use CheckArgsCount; it counts the arguments and
	/// checks their types to choose a C# overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fire(System.IntPtr L) {
		try {
			// lua_gettop gives the number of values on the stack, self included.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// fc:fire() gives count 1 and calls the parameterless overload, which returns a
			// boolean pushed back to Lua (1 result).
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(FireControlEx))) {
				// ToObject is enough here because CheckTypes has already confirmed that index 1 is
				// a FireControlEx.
				FireControlEx obj = (FireControlEx)LuaInterface.ToLua.ToObject(L, 1);
				System.Boolean o = obj.fire();
				LuaInterface.LuaDLL.lua_pushboolean(L, o);
				return 1;
			} else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(FireControlEx), typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomBullet>), typeof(System.Boolean))) {
				FireControlEx obj = (FireControlEx)LuaInterface.ToLua.ToObject(L, 1);
				System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomBullet> arg0 = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.RoomBullet>)LuaInterface.ToLua.ToObject(L, 2);
				// lua_toboolean is used without a check because CheckTypes has already confirmed
				// index 3 is a boolean.
				System.Boolean arg1 = LuaInterface.LuaDLL.lua_toboolean(L, 3);
				obj.fire(arg0, arg1);
				return 0;
			}

			// Reached for any other shape, such as fc:fire(list) with count 2 or a wrong type at
			// index 2. It raises a Lua error naming FireControlEx.fire.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FireControlEx.fire");
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes the float from getLastShootReady as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLastShootReady(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Single o = obj.getLastShootReady();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua usage: fc:fireLockDistance(transform) returns a number. The Transform at index 2 is
	/// checked the same way as in lockActive.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int fireLockDistance(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			System.Single o = obj.fireLockDistance(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Binds fc:loadBulletNow(), with no arguments and no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int loadBulletNow(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			obj.loadBulletNow();
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Lua usage: fc:resetBulletCount(key, count, flag). The count of 4 includes self, then a
	/// string, a number and a boolean, each checked strictly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int resetBulletCount(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			// CheckString converts or validates index 2 as a string before the instance method
			// runs.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// luaL_checknumber returns a double, and the cast to Int32 truncates toward zero: 3.9
			// becomes 3 and -1.5 becomes -1. A double outside the Int32 range gives an unspecified
			// value in C#'s default unchecked context.
			System.Int32 arg1 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			obj.resetBulletCount(arg0, arg1, arg2);
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes the float from getReloeadProgress; the Lua-side name keeps this exact spelling.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getReloeadProgress(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Single o = obj.getReloeadProgress();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes the float from getCurLeftBulletPercent as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getCurLeftBulletPercent(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Single o = obj.getCurLeftBulletPercent();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// getCurLeftBullet returns an Int32, pushed with lua_pushinteger so Lua receives a whole
	/// number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getCurLeftBullet(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FireControlEx obj = (FireControlEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(FireControlEx));
			System.Int32 o = obj.getCurLeftBullet();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Serves as the __eq metamethod. Both operands are cast to UnityEngine.Object and compared
	/// with Unity's overloaded ==, so a destroyed Unity object compares equal to null. A non-null
	/// operand that is not a UnityEngine.Object fails the cast and becomes a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject gives null for a nil stack value, which the Unity == then compares like any
			// other null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// bulletTickId is static, so no instance is read from the stack; the getter pushes the shared
	/// value whatever is at index 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletTickId(System.IntPtr L) {
		try {
			LuaInterface.LuaDLL.lua_pushinteger(L, FireControlEx.bulletTickId);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireControlType(System.IntPtr L) {
		// o is declared outside the try so the catch can tell what failed. If self was nil,
		// (FireControlEx)null succeeds, the field read throws NullReferenceException, and the
		// catch reports "attempt to index fireControlType on a nil value". Every instance getter
		// and setter below uses this same pattern with its own field name.
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.FireControlType ret = obj.fireControlType;
			// The enum value is pushed through ToLua.Push, which chooses the enum conversion from
			// the static type.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			// When self was not nil, the exception's own message is used. A self of the wrong type
			// fails the cast on the line above with an InvalidCastException.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireControlType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_checkLoadBulletBeforeFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.checkLoadBulletBeforeFire;
			// Boolean fields are pushed with lua_pushboolean, so Lua sees true or false, never
			// nil.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index checkLoadBulletBeforeFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_allowAutoFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.allowAutoFire;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allowAutoFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletPrefab(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			UnityEngine.GameObject ret = obj.bulletPrefab;
			// GameObject fields go through ToLua.Push, which handles Unity object types.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletPrefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_animator(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			UnityEngine.Animator ret = obj.animator;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index animator on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fireParticles(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Array fields are pushed as the array object itself, so Lua gets the C# array and not
			// a converted Lua table.
			FireControlEx.LocalFireParticleData[] ret = obj.fireParticles;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireParticles on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_prepareParticles(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.LocalFireParticleData[] ret = obj.prepareParticles;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prepareParticles on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_prt_startIds(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Array of RunTimeParticleData, pushed the same way as fireParticles.
			RunTimeParticleData[] ret = obj.prt_startIds;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prt_startIds on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_checkLeftBullet(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.checkLeftBullet;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index checkLeftBullet on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isGuidance(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.isGuidance;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isGuidance on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isTargetPosRange(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.isTargetPosRange;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isTargetPosRange on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockAngle(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single ret = obj.lockAngle;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockAngle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockOffset(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single ret = obj.lockOffset;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_prepareConfigKey(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.String ret = obj.prepareConfigKey;
			// lua_pushstring receives the string field directly.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prepareConfigKey on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ani_shootReady(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.AnimationData ret = obj.ani_shootReady;
			// AnimationData is pushed with PushValue, while the AnimationData array in
			// get_ani_shootStart uses Push.
			LuaInterface.ToLua.PushValue(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ani_shootReady on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ani_shootStart(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.AnimationData[] ret = obj.ani_shootStart;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ani_shootStart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_firePoints(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			UnityEngine.Transform[] ret = obj.firePoints;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firePoints on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletFlyradianY(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// A float array, pushed as an array object like the other array fields.
			System.Single[] ret = obj.bulletFlyradianY;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletFlyradianY on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_autoFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.m_autoFire;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_autoFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_autoFillBullet(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.autoFillBullet;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoFillBullet on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curReadyBulletCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// curReadyBulletCount is an Int32 and is pushed with lua_pushinteger, like
			// curFirePointIdx and maxLockCount.
			System.Int32 ret = obj.curReadyBulletCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curReadyBulletCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curFirePointIdx(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Int32 ret = obj.curFirePointIdx;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curFirePointIdx on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_targetTest(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// targetTest is a Transform array with the same push path as firePoints.
			UnityEngine.Transform[] ret = obj.targetTest;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetTest on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_reloadAudioClip(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			UnityEngine.AudioClip ret = obj.reloadAudioClip;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadAudioClip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_fireData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.FireBaseData ret = obj.m_fireData;
			// m_fireData, the FireBaseData type that Init receives, is also pushed with PushValue.
			LuaInterface.ToLua.PushValue(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_fireData on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletDelayTime(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single ret = obj.bulletDelayTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletDelayTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_bulletDelayFireCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// bulletDelayFireCount is declared as a float, so Lua may see a fractional value here.
			System.Single ret = obj.bulletDelayFireCount;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletDelayFireCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hideCallback(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The delegate is pushed as an object. Lua code can hold or compare it, and
			// set_hideCallback accepts either that object or a Lua function back.
			Callback<UnityEngine.GameObject> ret = obj.hideCallback;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hideCallback on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_canFireControl(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.canFireControl;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index canFireControl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxLockCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Int32 ret = obj.maxLockCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxLockCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_waitLoadBulletTime(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single ret = obj.waitLoadBulletTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index waitLoadBulletTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockHandle(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// LockCaster is pushed with PushObject, like the LockData lists.
			LockCaster ret = obj.lockHandle;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockHandle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_testRay(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean ret = obj.testRay;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index testRay on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hitRadius(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single ret = obj.hitRadius;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitRadius on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Handles FireControlEx.bulletTickId = v. Only index 2 is read, because the field is static
	/// and no instance is needed. The double is truncated to Int32, so 7.8 stores 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletTickId(System.IntPtr L) {
		try {
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			FireControlEx.bulletTickId = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// In every instance setter, index 1 is the object being assigned and index 2 the new value. A
	/// nil self produces the same "attempt to index ... on a nil value" message as the getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireControlType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The new value at index 2 must be a FireControlType, or CheckObject raises and the
			// field keeps its old value.
			FireControlEx.FireControlType arg0 = (FireControlEx.FireControlType)LuaInterface.ToLua.CheckObject(L, 2, typeof(FireControlEx.FireControlType));
			obj.fireControlType = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireControlType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_checkLoadBulletBeforeFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Boolean setters use luaL_checkboolean, so assigning nil or a number to these fields
			// raises instead of being read as false.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.checkLoadBulletBeforeFire = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index checkLoadBulletBeforeFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_allowAutoFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.allowAutoFire = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allowAutoFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletPrefab(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Index 2 must be a GameObject. CheckUnityObject validates the type before the
			// assignment.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.bulletPrefab = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletPrefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_animator(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Index 2 must be an Animator, validated the same way as bulletPrefab.
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			obj.animator = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index animator on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fireParticles(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// CheckObjectArray reads index 2 as a LocalFireParticleData array, and the assignment
			// replaces the field's whole array reference.
			FireControlEx.LocalFireParticleData[] arg0 = LuaInterface.ToLua.CheckObjectArray<FireControlEx.LocalFireParticleData>(L, 2);
			obj.fireParticles = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fireParticles on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_prepareParticles(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			FireControlEx.LocalFireParticleData[] arg0 = LuaInterface.ToLua.CheckObjectArray<FireControlEx.LocalFireParticleData>(L, 2);
			obj.prepareParticles = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prepareParticles on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_prt_startIds(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Same array read as fireParticles, but typed as RunTimeParticleData.
			RunTimeParticleData[] arg0 = LuaInterface.ToLua.CheckObjectArray<RunTimeParticleData>(L, 2);
			obj.prt_startIds = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prt_startIds on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_checkLeftBullet(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.checkLeftBullet = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index checkLeftBullet on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isGuidance(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isGuidance = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isGuidance on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isTargetPosRange(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isTargetPosRange = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isTargetPosRange on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockAngle(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// luaL_checknumber returns a double, and the cast narrows it to float, so very precise
			// values are rounded. Every float setter below does the same.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lockAngle = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockAngle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockOffset(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lockOffset = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockOffset on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_prepareConfigKey(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// CheckString validates the value at index 2 before it replaces prepareConfigKey.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.prepareConfigKey = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index prepareConfigKey on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ani_shootReady(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Index 2 must be an AnimationData object; a Lua table of fields would not pass
			// CheckObject.
			FireControlEx.AnimationData arg0 = (FireControlEx.AnimationData)LuaInterface.ToLua.CheckObject(L, 2, typeof(FireControlEx.AnimationData));
			obj.ani_shootReady = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ani_shootReady on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ani_shootStart(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Reads index 2 as an array of AnimationData for ani_shootStart.
			FireControlEx.AnimationData[] arg0 = LuaInterface.ToLua.CheckObjectArray<FireControlEx.AnimationData>(L, 2);
			obj.ani_shootStart = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ani_shootStart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_firePoints(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Replaces the whole firePoints array, so an index kept elsewhere, such as
			// curFirePointIdx, is not adjusted by this setter.
			UnityEngine.Transform[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Transform>(L, 2);
			obj.firePoints = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index firePoints on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletFlyradianY(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// CheckNumberArray reads index 2 as an array of floats.
			System.Single[] arg0 = LuaInterface.ToLua.CheckNumberArray<System.Single>(L, 2);
			obj.bulletFlyradianY = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletFlyradianY on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_autoFire(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.m_autoFire = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_autoFire on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_autoFillBullet(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.autoFillBullet = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoFillBullet on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curReadyBulletCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The double is truncated to int (2.7 stores 2) and written straight into the field.
			// No instance method is called, unlike resetBulletCount.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.curReadyBulletCount = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curReadyBulletCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curFirePointIdx(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The value is stored as given after truncation; nothing here compares it with the
			// length of firePoints.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.curFirePointIdx = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curFirePointIdx on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_targetTest(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Replaces the targetTest array with the Transform array read from index 2.
			UnityEngine.Transform[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Transform>(L, 2);
			obj.targetTest = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index targetTest on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_reloadAudioClip(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Index 2 must be an AudioClip, validated by CheckUnityObject.
			UnityEngine.AudioClip arg0 = (UnityEngine.AudioClip)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.AudioClip));
			obj.reloadAudioClip = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index reloadAudioClip on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_fireData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Assigns a FireBaseData directly, without calling Init, which takes the same type
			// along with a boolean.
			FireControlEx.FireBaseData arg0 = (FireControlEx.FireBaseData)LuaInterface.ToLua.CheckObject(L, 2, typeof(FireControlEx.FireBaseData));
			obj.m_fireData = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_fireData on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletDelayTime(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bulletDelayTime = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletDelayTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_bulletDelayFireCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bulletDelayFireCount = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletDelayFireCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hideCallback(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Same dispatch as setFireCallback, but for the generic Callback of GameObject. A Lua
			// function is wrapped by DelegateFactory, and anything else must already be that
			// delegate type.
			Callback<UnityEngine.GameObject> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (Callback<UnityEngine.GameObject>)LuaInterface.ToLua.CheckObject(L, 2, typeof(Callback<UnityEngine.GameObject>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The as-cast gives null if the factory's delegate is not a Callback of
				// GameObject, and hideCallback would then be set to null.
				arg0 = DelegateFactory.CreateDelegate(typeof(Callback<UnityEngine.GameObject>), func) as Callback<UnityEngine.GameObject>;
			}
			obj.hideCallback = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hideCallback on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_canFireControl(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.canFireControl = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index canFireControl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxLockCount(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The double is truncated to int before it is stored as the lock limit, so 3.5 stores
			// 3.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.maxLockCount = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxLockCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_waitLoadBulletTime(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.waitLoadBulletTime = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index waitLoadBulletTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockHandle(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// Index 2 must be a LockCaster object; CheckObject raises for any other type.
			LockCaster arg0 = (LockCaster)LuaInterface.ToLua.CheckObject(L, 2, typeof(LockCaster));
			obj.lockHandle = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockHandle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_testRay(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.testRay = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index testRay on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hitRadius(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			FireControlEx obj = (FireControlEx)o;
			// The double is narrowed to float, as in the other float setters.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hitRadius = arg0;
			return 0;
		} catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hitRadius on a nil value" : e.Message);
		}
	}
}
