/// <summary>
/// Exposes TankPlayer to Lua scripts through the ToLua binding: Register declares the class with
/// TankAvatar as its base, then maps Lua names to the private static callbacks below. Each callback
/// gets the raw Lua state pointer, takes the receiver from stack slot 1 and any arguments from
/// later slots, converts them to C# types, calls a TankPlayer method or touches a public field,
/// pushes any results and returns how many it pushed. Every callback catches exceptions and hands
/// them to toluaL_exception, so a C# failure becomes a Lua error in the calling script rather than
/// propagating into the native Lua caller. No state lives in this class; it only translates between
/// the Lua stack and TankPlayer instances.
/// </summary>
public class TankPlayerWrap {
	/// <summary>
	/// Holds nothing; apart from this constructor, Register is the only public member and
	/// everything else is reached through the Lua names it registers.
	/// </summary>
	public TankPlayerWrap() {
	}
	/// <summary>
	/// Until this runs on a given state, Lua code there cannot call any of the names below on a
	/// TankPlayer. Every RegFunction and RegVar call sits between BeginClass and EndClass, which
	/// open and close the class table they fill.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// Passing typeof(TankAvatar) as the base lets a lookup that misses on TankPlayer continue
		// in the TankAvatar binding, so members inherited from TankAvatar need no entries here.
		L.BeginClass(typeof(TankPlayer), typeof(TankAvatar), null);
		// Lua names match the C# member names, so scripts call tank:move2() with colon syntax,
		// which places the tank itself in stack slot 1 where each callback expects it.
		L.RegFunction("move2", new LuaInterface.LuaCSFunction(move2));
		L.RegFunction("move3", new LuaInterface.LuaCSFunction(move3));
		L.RegFunction("tnkCanMove", new LuaInterface.LuaCSFunction(tnkCanMove));
		L.RegFunction("avtSyncMovement", new LuaInterface.LuaCSFunction(avtSyncMovement));
		L.RegFunction("tnkEquipPaperdollUpdate", new LuaInterface.LuaCSFunction(tnkEquipPaperdollUpdate));
		L.RegFunction("tnkPhysicsState", new LuaInterface.LuaCSFunction(tnkPhysicsState));
		L.RegFunction("setPhysicsState", new LuaInterface.LuaCSFunction(setPhysicsState));
		L.RegFunction("WaitChangeView", new LuaInterface.LuaCSFunction(WaitChangeView));
		L.RegFunction("fsBulletReloadCallback", new LuaInterface.LuaCSFunction(fsBulletReloadCallback));
		L.RegFunction("fsFireFinishedCallback", new LuaInterface.LuaCSFunction(fsFireFinishedCallback));
		L.RegFunction("tnkPlyFireStart", new LuaInterface.LuaCSFunction(tnkPlyFireStart));
		L.RegFunction("chrGetType", new LuaInterface.LuaCSFunction(chrGetType));
		// Routing __eq through op_Equality makes Lua's == compare two wrapped objects as
		// UnityEngine.Object values instead of by userdata identity; __tostring reuses ToLua's
		// shared formatter.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Reading tank.lockHandle in Lua runs the get_ callback and assigning it runs the set_
		// callback; both find the instance in slot 1, and a setter finds the new value in slot 2.
		L.RegVar("lockHandle", new LuaInterface.LuaCSFunction(get_lockHandle), new LuaInterface.LuaCSFunction(set_lockHandle));
		L.RegVar("bulletLoadTime", new LuaInterface.LuaCSFunction(get_bulletLoadTime), new LuaInterface.LuaCSFunction(set_bulletLoadTime));
		L.RegVar("bulletTickId", new LuaInterface.LuaCSFunction(get_bulletTickId), new LuaInterface.LuaCSFunction(set_bulletTickId));
		L.RegVar("testTank", new LuaInterface.LuaCSFunction(get_testTank), new LuaInterface.LuaCSFunction(set_testTank));
		L.RegVar("wayPointSendRate", new LuaInterface.LuaCSFunction(get_wayPointSendRate), new LuaInterface.LuaCSFunction(set_wayPointSendRate));
		L.RegVar("lastSpeed_", new LuaInterface.LuaCSFunction(get_lastSpeed_), new LuaInterface.LuaCSFunction(set_lastSpeed_));
		L.RegVar("rotateOne", new LuaInterface.LuaCSFunction(get_rotateOne), new LuaInterface.LuaCSFunction(set_rotateOne));
		L.RegVar("hAccTime", new LuaInterface.LuaCSFunction(get_hAccTime), new LuaInterface.LuaCSFunction(set_hAccTime));
		L.RegVar("hReachTime", new LuaInterface.LuaCSFunction(get_hReachTime), new LuaInterface.LuaCSFunction(set_hReachTime));
		L.RegVar("lastH", new LuaInterface.LuaCSFunction(get_lastH), new LuaInterface.LuaCSFunction(set_lastH));
		L.RegVar("lastV", new LuaInterface.LuaCSFunction(get_lastV), new LuaInterface.LuaCSFunction(set_lastV));
		L.RegVar("hDir", new LuaInterface.LuaCSFunction(get_hDir), new LuaInterface.LuaCSFunction(set_hDir));
		L.RegVar("chassisDir", new LuaInterface.LuaCSFunction(get_chassisDir), new LuaInterface.LuaCSFunction(set_chassisDir));
		L.RegVar("useBack", new LuaInterface.LuaCSFunction(get_useBack), new LuaInterface.LuaCSFunction(set_useBack));
		L.RegVar("speedTest", new LuaInterface.LuaCSFunction(get_speedTest), new LuaInterface.LuaCSFunction(set_speedTest));
		L.RegVar("cRotateLerpTime", new LuaInterface.LuaCSFunction(get_cRotateLerpTime), new LuaInterface.LuaCSFunction(set_cRotateLerpTime));
		L.RegVar("speedAdapterRotateAngle", new LuaInterface.LuaCSFunction(get_speedAdapterRotateAngle), new LuaInterface.LuaCSFunction(set_speedAdapterRotateAngle));
		L.RegVar("diffFireTime", new LuaInterface.LuaCSFunction(get_diffFireTime), new LuaInterface.LuaCSFunction(set_diffFireTime));
		L.RegVar("lastFireTime", new LuaInterface.LuaCSFunction(get_lastFireTime), new LuaInterface.LuaCSFunction(set_lastFireTime));
		L.EndClass();
	}
	/// <summary>
	/// Lua usage: local ok = tank:move2(). Takes only the receiver and returns TankPlayer.move2's
	/// result as a single Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int move2(System.IntPtr L) {
		try {
			// A call with any other argument count raises an error here, so extra arguments are
			// rejected rather than silently dropped.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject validates that slot 1 holds a TankPlayer, so calling with dot syntax and
			// no receiver fails before any game code runs.
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			System.Boolean o = obj.move2();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// The return value tells Lua how many values on top of the stack are results, one
			// boolean here.
			return 1;
		}
		catch(System.Exception e) {
			// The exception is turned into a Lua error that surfaces in the calling script; the
			// returned int only satisfies the callback signature.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same shape as move2: receiver only, one boolean result from TankPlayer.move3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int move3(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			System.Boolean o = obj.move3();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua usage: local ok, v2 = tank:tnkCanMove(flag, v). Three stack slots are required, and two
	/// values come back because the C# method takes the vector by ref and may change it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int tnkCanMove(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// ToVector3 copies the Lua vector into a local struct, so whatever tnkCanMove writes
			// into it reaches Lua only through the second return value, never through the vector
			// that was passed in.
			UnityEngine.Vector3 arg1 = LuaInterface.ToLua.ToVector3(L, 3);
			System.Boolean o = obj.tnkCanMove(arg0,ref arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// Pushed after the boolean, so in Lua the boolean is the first return value and the
			// possibly modified vector is the second.
			LuaInterface.ToLua.Push(L, arg1);
			return 2;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua usage: tank:avtSyncMovement(data, flag). The second argument may be of any Lua type;
	/// nothing is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int avtSyncMovement(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			// ToVarObject converts whatever value sits in slot 2 to an object without checking its
			// type, so the C# method receives whatever the script passed and must cope with it.
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.avtSyncMovement(arg0,arg1);
			// Zero results, so the Lua call evaluates to nothing.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Receiver only, no results: Lua calls tank:tnkEquipPaperdollUpdate() purely for its effect on
	/// the instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int tnkEquipPaperdollUpdate(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			obj.tnkEquipPaperdollUpdate();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua usage: tank:tnkPhysicsState(flag), with exactly one boolean after the receiver.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int tnkPhysicsState(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			// Only a real boolean passes this check; nil or a number raises a type error rather
			// than being read as false.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.tnkPhysicsState(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Two booleans, taken in stack order: slot 2 becomes the first parameter and slot 3 the
	/// second, so swapping them in Lua swaps their meaning in C#.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int setPhysicsState(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.setPhysicsState(arg0,arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Lua usage: local it = tank:WaitChangeView(transform, flag). The call returns an IEnumerator
	/// object and does not iterate it, so none of the enumerator's steps run until something
	/// advances it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WaitChangeView(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			// CheckUnityObject requires slot 2 to hold a Transform; any other value raises an
			// error before WaitChangeView is called.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			System.Collections.IEnumerator o = obj.WaitChangeView(arg0,arg1);
			// The enumerator goes back to Lua as a wrapped object; calling WaitChangeView itself
			// does not schedule it to run.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Receiver only, no results; it runs TankPlayer.fsBulletReloadCallback directly from Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int fsBulletReloadCallback(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			obj.fsBulletReloadCallback();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Same pattern as fsBulletReloadCallback, forwarding to fsFireFinishedCallback with no
	/// arguments and no results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int fsFireFinishedCallback(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			obj.fsFireFinishedCallback();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Receiver only, no results; Lua triggers tnkPlyFireStart with tank:tnkPlyFireStart().
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int tnkPlyFireStart(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			obj.tnkPlyFireStart();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Returns the string from chrGetType as one Lua string result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int chrGetType(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TankPlayer obj = (TankPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(TankPlayer));
			System.String o = obj.chrGetType();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// Backs the __eq metamethod. Both operands are read without a type check and then cast, so a
	/// non-Unity value raises an InvalidCastException that the catch turns into a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so the result follows Unity's equality, in
			// which a destroyed object compares equal to null, rather than plain reference
			// identity.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	/// <summary>
	/// o is declared outside the try so the catch can tell a nil receiver apart from other
	/// failures: if slot 1 is nil, o stays null, obj.lockHandle throws NullReferenceException, and
	/// the message becomes "attempt to index lockHandle on a nil value"; otherwise the exception's
	/// own message is kept.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lockHandle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			// ToObject does no type check, so a receiver of the wrong type fails at this cast and
			// reports the cast exception's message, not the nil message.
			TankPlayer obj = (TankPlayer)o;
			LockCaster ret = obj.lockHandle;
			// LockCaster is pushed with PushObject, while testTank below uses Push; both hand back
			// the reference stored on the instance.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lockHandle on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// The float is widened to a Lua number, a double, which represents every float exactly, so
	/// reading never rounds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_bulletLoadTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.bulletLoadTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletLoadTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// bulletTickId is a uint pushed as a Lua number; every uint value fits exactly in a double, so
	/// even 4294967295 comes back unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_bulletTickId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.UInt32 ret = obj.bulletTickId;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bulletTickId on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Returns the stored TankAvatar, so Lua sees the TankAvatar binding's members on it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_testTank(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			TankAvatar ret = obj.testTank;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index testTank on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Float field read as a Lua number; same nil-receiver handling as the other getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_wayPointSendRate(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.wayPointSendRate;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wayPointSendRate on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// lastSpeed_ keeps its trailing underscore in Lua, so scripts must write tank.lastSpeed_.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lastSpeed_(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.lastSpeed_;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastSpeed_ on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Boolean field pushed as a Lua boolean, so scripts get true or false rather than 1 or 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_rotateOne(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Boolean ret = obj.rotateOne;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index rotateOne on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// hAccTime is a float read as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hAccTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.hAccTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hAccTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// hReachTime is a float read as a Lua number, with the same nil check as hAccTime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hReachTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.hReachTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hReachTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// lastH is read as a Lua number; a nil receiver reports an index-on-nil message naming lastH.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lastH(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.lastH;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastH on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// lastV is read as a Lua number, following the same pattern as lastH.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lastV(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.lastV;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastV on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// hDir is the only field read with lua_pushinteger, because it is an Int32.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_hDir(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Int32 ret = obj.hDir;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index hDir on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// chassisDir is a float read as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_chassisDir(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.chassisDir;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index chassisDir on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// useBack is read as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_useBack(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Boolean ret = obj.useBack;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index useBack on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// speedTest is a float read as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_speedTest(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.speedTest;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speedTest on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// cRotateLerpTime is a float read as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_cRotateLerpTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.cRotateLerpTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cRotateLerpTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// speedAdapterRotateAngle is a float read as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_speedAdapterRotateAngle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Single ret = obj.speedAdapterRotateAngle;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index speedAdapterRotateAngle on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// diffFireTime is an Int64 and is pushed with tolua's int64 helper instead of lua_pushnumber,
	/// because a double cannot represent every value above 2^53 and would round large values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_diffFireTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Int64 ret = obj.diffFireTime;
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index diffFireTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// lastFireTime is an Int64 read through the same int64 helper as diffFireTime, so large values
	/// survive the trip without rounding.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_lastFireTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			System.Int64 ret = obj.lastFireTime;
			LuaInterface.LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastFireTime on a nil value" : e.Message);
		}
	}
	/// <summary>
	/// Setter pattern: the receiver in slot 1 is read without a type check exactly as in the
	/// getters, and the new value comes from slot 2. Nothing is returned, so assignment in Lua
	/// produces no result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lockHandle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// Unlike the receiver, the incoming value is type-checked, so assigning a
			// non-LockCaster raises an error and leaves the field as it was.
			LockCaster arg0 = (LockCaster)LuaInterface.ToLua.CheckObject(L, 2, typeof(LockCaster));
			obj.lockHandle = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index lockHandle on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_bulletLoadTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// luaL_checknumber returns a double, and the cast rounds it to the nearest float; for
			// example, 0.1 is stored as the float closest to 0.1, not as exactly 0.1.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bulletLoadTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index bulletLoadTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_bulletTickId(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// The cast from double to uint drops the fractional part, so assigning 7.9 stores 7.
			System.UInt32 arg0 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.bulletTickId = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index bulletTickId on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_testTank(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// CheckUnityObject accepts only a TankAvatar in slot 2; anything else raises an error
			// before the field changes.
			TankAvatar arg0 = (TankAvatar)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(TankAvatar));
			obj.testTank = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index testTank on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_wayPointSendRate(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// A non-number in slot 2 raises an error from luaL_checknumber, so wayPointSendRate
			// keeps its previous value.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.wayPointSendRate = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index wayPointSendRate on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lastSpeed_(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// The double from Lua is narrowed to float as it is stored in lastSpeed_.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastSpeed_ = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index lastSpeed_ on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_rotateOne(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// Only a real boolean is accepted; assigning nil to clear rotateOne raises a type
			// error instead of storing false.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.rotateOne = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index rotateOne on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hAccTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// hAccTime takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hAccTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index hAccTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hReachTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// hReachTime takes the double narrowed to float, the same as hAccTime.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hReachTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index hReachTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lastH(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// lastH takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastH = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index lastH on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lastV(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// lastV takes the double narrowed to float, the same as lastH.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastV = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index lastV on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_hDir(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// The cast truncates toward zero, so assigning 2.9 stores 2 and assigning -1.5 stores
			// -1.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.hDir = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index hDir on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_chassisDir(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// chassisDir takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.chassisDir = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index chassisDir on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_useBack(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// useBack accepts only a real boolean, the same as rotateOne.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.useBack = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index useBack on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_speedTest(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// speedTest takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.speedTest = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index speedTest on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_cRotateLerpTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// cRotateLerpTime takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cRotateLerpTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index cRotateLerpTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_speedAdapterRotateAngle(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// speedAdapterRotateAngle takes the double narrowed to float.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.speedAdapterRotateAngle = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index speedAdapterRotateAngle on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_diffFireTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// Read with tolua's int64 check to match the int64 getter, so the full 64-bit range
			// survives a read followed by a write.
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.diffFireTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index diffFireTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_lastFireTime(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			TankPlayer obj = (TankPlayer)o;
			// lastFireTime is written through the same int64 check as diffFireTime, keeping the
			// pair consistent with their getters.
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.lastFireTime = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ?    "attempt to index lastFireTime on a nil value" : e.Message);
		}
	}
}
