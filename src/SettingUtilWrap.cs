/// <summary>
/// Exposes SettingUtil's static settings API to Lua through ToLua. Register builds a Lua class
/// table that maps each Lua name to a static callback. Each callback reads its arguments from the
/// Lua stack, calls, reads or writes the matching SettingUtil member, and pushes any result back.
/// Method callbacks and the New constructor check the argument count first. Field getters push a
/// value, and field setters take the new value from stack index 2. Every callback catches any C#
/// exception and turns it into a Lua error, and its int return is the number of values it leaves
/// for Lua.
/// </summary>
public class SettingUtilWrap
{
	/// <summary>
	/// Fills the Lua class table for SettingUtil on the given state. Every registration must sit
	/// between BeginClass and EndClass, because EndClass closes the table that the Reg calls write
	/// into. A name left out here is simply absent on the Lua side, even if SettingUtil has the
	/// member in C#.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing System.Object as the base gives the Lua class a parent entry. Lookups that
		// SettingUtil's own table does not answer can then fall through to the base class binding.
		L.BeginClass(typeof(SettingUtil), typeof(System.Object));
		L.RegFunction("Init", Init);
		L.RegFunction("Fini", Fini);
		L.RegFunction("Login", Login);
		L.RegFunction("getLockRectValue", getLockRectValue);
		L.RegFunction("getLockDefaultAngle", getLockDefaultAngle);
		L.RegFunction("getMultiLockRectValue", getMultiLockRectValue);
		L.RegFunction("isControlAutoLock", isControlAutoLock);
		L.RegFunction("ReSetControlAutoLock", ReSetControlAutoLock);
		L.RegFunction("SetQAIncreas", SetQAIncreas);
		L.RegFunction("isQAIncreas", isQAIncreas);
		L.RegFunction("SetQualityLow", SetQualityLow);
		L.RegFunction("GetQualityLow", GetQualityLow);
		L.RegFunction("AgreeChat", AgreeChat);
		L.RegFunction("setDefaultOperate", setDefaultOperate);
		L.RegFunction("isSimpleOperate", isSimpleOperate);
		L.RegFunction("setSimpleOperate", setSimpleOperate);
		L.RegFunction("isSharedFB", isSharedFB);
		L.RegFunction("setShareFBStatus", setShareFBStatus);
		// Lua scripts build instances with SettingUtil.New(), which routes to _CreateSettingUtil.
		// Every other member here is static, so such an instance only matters for identity or
		// tostring.
		L.RegFunction("New", _CreateSettingUtil);
		// Lets Lua's tostring on a SettingUtil userdata use ToLua's shared formatter instead of a
		// raw pointer string.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// The PPF_* constants are registered with a null setter. Lua can read them, but it has no
		// write path through this binding.
		L.RegVar("PPF_KEY_FHT_OPERATE", get_PPF_KEY_FHT_OPERATE, null);
		L.RegVar("PPF_KEY_SHOW_SWEAPON", get_PPF_KEY_SHOW_SWEAPON, null);
		L.RegVar("PPF_KEY_GUEST_ACCID", get_PPF_KEY_GUEST_ACCID, null);
		L.RegVar("PPF_KEY_AUTO_LOGIN", get_PPF_KEY_AUTO_LOGIN, null);
		L.RegVar("PPF_KEY_REVERSE_INVERSION", get_PPF_KEY_REVERSE_INVERSION, null);
		L.RegVar("PPF_SET_QUALITY_INCREAS", get_PPF_SET_QUALITY_INCREAS, null);
		L.RegVar("PPF_SET_SCOPE_LEFT_HAND", get_PPF_SET_SCOPE_LEFT_HAND, null);
		L.RegVar("PPF_SET_LAST_SHARE_USER", get_PPF_SET_LAST_SHARE_USER, null);
		L.RegVar("PPF_SET_LAST_GAME_VERSION", get_PPF_SET_LAST_GAME_VERSION, null);
		L.RegVar("PPF_SET_USE_LOCK_FIGHT", get_PPF_SET_USE_LOCK_FIGHT, null);
		// From here on, every field has both a getter and a setter. A Lua assignment such as
		// SettingUtil.lockRectValue = 2 lands in the matching set_ callback and changes the C#
		// static field directly.
		L.RegVar("IsAgree", get_IsAgree, set_IsAgree);
		L.RegVar("isControl1AutoLock", get_isControl1AutoLock, set_isControl1AutoLock);
		L.RegVar("isControl2AutoLock", get_isControl2AutoLock, set_isControl2AutoLock);
		L.RegVar("isControlAutoLockCs", get_isControlAutoLockCs, set_isControlAutoLockCs);
		L.RegVar("lockRectValue", get_lockRectValue, set_lockRectValue);
		L.RegVar("multiLockRectValue", get_multiLockRectValue, set_multiLockRectValue);
		L.RegVar("lockDefaultAngle", get_lockDefaultAngle, set_lockDefaultAngle);
		L.RegVar("multiLockDefaultAngle", get_multiLockDefaultAngle, set_multiLockDefaultAngle);
		L.RegVar("aiNavAgentRadius", get_aiNavAgentRadius, set_aiNavAgentRadius);
		L.RegVar("isCloseBattleParticle", get_isCloseBattleParticle, set_isCloseBattleParticle);
		L.RegVar("default_simple_operate", get_default_simple_operate, set_default_simple_operate);
		L.RegVar("curShowSWeaponShopno", get_curShowSWeaponShopno, set_curShowSWeaponShopno);
		L.RegVar("guestAccountId", get_guestAccountId, set_guestAccountId);
		L.RegVar("lastShareUserId", get_lastShareUserId, set_lastShareUserId);
		L.RegVar("lastGameVersion", get_lastGameVersion, set_lastGameVersion);
		L.RegVar("isReverseInversion", get_isReverseInversion, set_isReverseInversion);
		L.RegVar("isScopeLeftHand", get_isScopeLeftHand, set_isScopeLeftHand);
		// autoLoginType is the only field whose type is an enum. Its getter and setter go through
		// ToLua's object Push and CheckObject, not through the primitive push and check calls the
		// other fields use.
		L.RegVar("autoLoginType", get_autoLoginType, set_autoLoginType);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the static method so that native Lua can call it as
	/// a LuaCSFunction under ahead-of-time compilation, where a plain managed delegate cannot be
	/// reverse-invoked.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSettingUtil(System.IntPtr L)
	{
		// No C# exception may unwind through the native Lua frames, so every callback wraps its
		// body and converts failures with toluaL_exception.
		try
		{
			// lua_gettop gives the number of arguments Lua passed. Only the empty call New() is
			// accepted, so New(5) sees count 1 and takes the throw branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SettingUtil obj = new SettingUtil();
				// Pushes the new instance as a userdata on the stack. The return value 1 tells Lua
				// that one result is waiting there.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message. Its return is handed back
				// only to satisfy the int signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SettingUtil.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly zero arguments were passed, so
			// Init(x) fails before SettingUtil.Init runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			SettingUtil.Init();
			// Returning 0 means no values are pushed, so a Lua caller receives nothing from Init.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Fini(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Called with no arguments, like Init, and pushes nothing back.
			SettingUtil.Fini();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Login(System.IntPtr L)
	{
		try
		{
			// Requires exactly one argument. A call such as Login() or Login(a, b) fails before
			// CheckString runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString reads the first argument as the string passed to SettingUtil.Login. A
			// value it does not accept raises a Lua error from inside the try.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			SettingUtil.Login(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLockRectValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// This calls the method form of the value. The field lockRectValue is exposed
			// separately by get_lockRectValue, and the two are read through different SettingUtil
			// members.
			System.Single o = SettingUtil.getLockRectValue();
			// The float result is widened to a Lua number (a double) when pushed.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLockDefaultAngle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber returns a double, and the cast truncates it toward zero. An
			// argument of 2.9 reaches getLockDefaultAngle as 2, and -1.5 arrives as -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			System.Single o = SettingUtil.getLockDefaultAngle(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getMultiLockRectValue(System.IntPtr L)
	{
		try
		{
			// Takes no arguments, and like getLockRectValue it pushes one float widened to a Lua
			// number.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = SettingUtil.getMultiLockRectValue();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isControlAutoLock(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// The bool result comes from the method isControlAutoLock. It is not any one of the
			// three auto-lock fields registered as variables.
			System.Boolean o = SettingUtil.isControlAutoLock();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReSetControlAutoLock(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checkboolean requires a real boolean argument. Lua's truthiness is not applied,
			// so passing 1 or nil is rejected rather than read as true or false.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			SettingUtil.ReSetControlAutoLock(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetQAIncreas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same single-boolean contract as ReSetControlAutoLock. The flag is handed straight to
			// SettingUtil.SetQAIncreas.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			SettingUtil.SetQAIncreas(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isQAIncreas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Pushes the current QA flag as a Lua boolean, and returns 1 for that single result.
			System.Boolean o = SettingUtil.isQAIncreas();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetQualityLow(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Takes exactly one boolean, which becomes the argument of SettingUtil.SetQualityLow.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			SettingUtil.SetQualityLow(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetQualityLow(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Reads back the flag through SettingUtil.GetQualityLow and pushes it as one boolean.
			System.Boolean o = SettingUtil.GetQualityLow();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AgreeChat(System.IntPtr L)
	{
		try
		{
			// Takes no arguments, and no result is returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			SettingUtil.AgreeChat();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setDefaultOperate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The numeric argument is truncated to int before the call, so setDefaultOperate(1.7)
			// passes 1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			SettingUtil.setDefaultOperate(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isSimpleOperate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Zero arguments. The one pushed value is the boolean from
			// SettingUtil.isSimpleOperate.
			System.Boolean o = SettingUtil.isSimpleOperate();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setSimpleOperate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The boolean must be a true Lua boolean, for the same reason as the other boolean
			// setters.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			SettingUtil.setSimpleOperate(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int isSharedFB(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The id is read with tolua_checkint64 instead of luaL_checknumber. Going through
			// luaL_checknumber would pass it through a double, which holds integers exactly only
			// up to 2^53.
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 1);
			System.Boolean o = SettingUtil.isSharedFB(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setShareFBStatus(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required. Index 1 is the 64-bit id and index 2 is the
			// boolean status, so reversing them fails both type checks.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Read as Int64 for the same precision reason as in isSharedFB, so the id stored here
			// matches the one later queried.
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 1);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.setShareFBStatus(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_KEY_FHT_OPERATE(System.IntPtr L)
	{
		try
		{
			// Property getters skip CheckArgsCount, because ToLua's field access supplies its own
			// stack contents. Only the one pushed value matters.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_KEY_FHT_OPERATE);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_KEY_SHOW_SWEAPON(System.IntPtr L)
	{
		try
		{
			// Pushes the key string as it is currently held by SettingUtil. These constants follow
			// the same read-only pattern.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_KEY_SHOW_SWEAPON);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_KEY_GUEST_ACCID(System.IntPtr L)
	{
		try
		{
			// Read-only from Lua, because Register passes null for this entry's setter.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_KEY_GUEST_ACCID);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_KEY_AUTO_LOGIN(System.IntPtr L)
	{
		try
		{
			// Same shape as the other key getters: one string is pushed, and 1 is returned.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_KEY_AUTO_LOGIN);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_KEY_REVERSE_INVERSION(System.IntPtr L)
	{
		try
		{
			// Read-only string constant, with no setter registered.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_KEY_REVERSE_INVERSION);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_SET_QUALITY_INCREAS(System.IntPtr L)
	{
		try
		{
			// Read-only string constant, with no setter registered.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_SET_QUALITY_INCREAS);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_SET_SCOPE_LEFT_HAND(System.IntPtr L)
	{
		try
		{
			// Read-only string constant, with no setter registered.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_SET_SCOPE_LEFT_HAND);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_SET_LAST_SHARE_USER(System.IntPtr L)
	{
		try
		{
			// Read-only string constant, with no setter registered.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_SET_LAST_SHARE_USER);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_SET_LAST_GAME_VERSION(System.IntPtr L)
	{
		try
		{
			// Read-only string constant, with no setter registered.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_SET_LAST_GAME_VERSION);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PPF_SET_USE_LOCK_FIGHT(System.IntPtr L)
	{
		try
		{
			// Last of the read-only PPF_* getters. Every field registered after this has a setter.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.PPF_SET_USE_LOCK_FIGHT);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsAgree(System.IntPtr L)
	{
		try
		{
			// Reads the static field IsAgree directly. AgreeChat is the separate method route to
			// change agreement state.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.IsAgree);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isControl1AutoLock(System.IntPtr L)
	{
		try
		{
			// Reads the field isControl1AutoLock as it stands, without calling isControlAutoLock.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isControl1AutoLock);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isControl2AutoLock(System.IntPtr L)
	{
		try
		{
			// Reads the field isControl2AutoLock as it stands, without calling isControlAutoLock.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isControl2AutoLock);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isControlAutoLockCs(System.IntPtr L)
	{
		try
		{
			// Reads the field isControlAutoLockCs as it stands.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isControlAutoLockCs);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockRectValue(System.IntPtr L)
	{
		try
		{
			// Pushes the raw field, which can differ from what getLockRectValue() returns, because
			// that goes through a separate SettingUtil method.
			LuaInterface.LuaDLL.lua_pushnumber(L, SettingUtil.lockRectValue);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_multiLockRectValue(System.IntPtr L)
	{
		try
		{
			// Pushes the raw field, which can differ from getMultiLockRectValue().
			LuaInterface.LuaDLL.lua_pushnumber(L, SettingUtil.multiLockRectValue);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lockDefaultAngle(System.IntPtr L)
	{
		try
		{
			// Pushes the single stored angle field. getLockDefaultAngle instead takes an int
			// argument and asks SettingUtil.
			LuaInterface.LuaDLL.lua_pushnumber(L, SettingUtil.lockDefaultAngle);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_multiLockDefaultAngle(System.IntPtr L)
	{
		try
		{
			// Float field widened to a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, SettingUtil.multiLockDefaultAngle);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_aiNavAgentRadius(System.IntPtr L)
	{
		try
		{
			// Float field widened to a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, SettingUtil.aiNavAgentRadius);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isCloseBattleParticle(System.IntPtr L)
	{
		try
		{
			// Pushes the field as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isCloseBattleParticle);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_default_simple_operate(System.IntPtr L)
	{
		try
		{
			// This getter pushes an integer, unlike the float fields, so Lua 5.3 style code sees 2
			// rather than 2.0.
			LuaInterface.LuaDLL.lua_pushinteger(L, SettingUtil.default_simple_operate);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curShowSWeaponShopno(System.IntPtr L)
	{
		try
		{
			// Pushes the stored string as it is.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.curShowSWeaponShopno);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_guestAccountId(System.IntPtr L)
	{
		try
		{
			// Pushes the stored guest account id string.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.guestAccountId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lastShareUserId(System.IntPtr L)
	{
		try
		{
			// Pushes the stored string field.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.lastShareUserId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_lastGameVersion(System.IntPtr L)
	{
		try
		{
			// Pushes the stored string field.
			LuaInterface.LuaDLL.lua_pushstring(L, SettingUtil.lastGameVersion);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isReverseInversion(System.IntPtr L)
	{
		try
		{
			// Pushes the stored flag as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isReverseInversion);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isScopeLeftHand(System.IntPtr L)
	{
		try
		{
			// Pushes the stored flag as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, SettingUtil.isScopeLeftHand);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_autoLoginType(System.IntPtr L)
	{
		try
		{
			// ToLua.Push is given the enum value, so Lua receives ToLua's enum representation
			// instead of the primitive number the other getters produce.
			LuaInterface.ToLua.Push(L, SettingUtil.autoLoginType);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsAgree(System.IntPtr L)
	{
		try
		{
			// For field setters the assigned value sits at stack index 2. A non-boolean assignment
			// raises a Lua error, and the field keeps its old value.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.IsAgree = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isControl1AutoLock(System.IntPtr L)
	{
		try
		{
			// Same index-2 boolean contract as set_IsAgree.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isControl1AutoLock = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isControl2AutoLock(System.IntPtr L)
	{
		try
		{
			// Same index-2 boolean contract. The value is written straight into the static field.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isControl2AutoLock = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isControlAutoLockCs(System.IntPtr L)
	{
		try
		{
			// Same index-2 boolean contract. The value is written straight into the static field.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isControlAutoLockCs = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockRectValue(System.IntPtr L)
	{
		try
		{
			// The Lua number is a double and is narrowed to float. Values with more precision than
			// a float, such as 0.1, are stored as the nearest float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.lockRectValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_multiLockRectValue(System.IntPtr L)
	{
		try
		{
			// The double is narrowed to float before the store.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.multiLockRectValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lockDefaultAngle(System.IntPtr L)
	{
		try
		{
			// The double is narrowed to float. This writes the field only and does not pass
			// through getLockDefaultAngle.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.lockDefaultAngle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_multiLockDefaultAngle(System.IntPtr L)
	{
		try
		{
			// The double is narrowed to float before the store.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.multiLockDefaultAngle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_aiNavAgentRadius(System.IntPtr L)
	{
		try
		{
			// The double is narrowed to float before the store.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.aiNavAgentRadius = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isCloseBattleParticle(System.IntPtr L)
	{
		try
		{
			// Requires a real boolean at index 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isCloseBattleParticle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_default_simple_operate(System.IntPtr L)
	{
		try
		{
			// The double is truncated toward zero, so assigning 3.9 stores 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			SettingUtil.default_simple_operate = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curShowSWeaponShopno(System.IntPtr L)
	{
		try
		{
			// CheckString validates the value at index 2 before it replaces the field.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			SettingUtil.curShowSWeaponShopno = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_guestAccountId(System.IntPtr L)
	{
		try
		{
			// Same string check at index 2. The field is overwritten with no further check.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			SettingUtil.guestAccountId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lastShareUserId(System.IntPtr L)
	{
		try
		{
			// Same string check at index 2, with a direct overwrite.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			SettingUtil.lastShareUserId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_lastGameVersion(System.IntPtr L)
	{
		try
		{
			// Same string check at index 2, with a direct overwrite.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			SettingUtil.lastGameVersion = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isReverseInversion(System.IntPtr L)
	{
		try
		{
			// Requires a real boolean at index 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isReverseInversion = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isScopeLeftHand(System.IntPtr L)
	{
		try
		{
			// Requires a real boolean at index 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SettingUtil.isScopeLeftHand = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_autoLoginType(System.IntPtr L)
	{
		try
		{
			// CheckObject verifies that the value at index 2 matches the AutoLoginType enum type
			// and raises a Lua error otherwise. The cast then unboxes it into the enum.
			SettingUtil.AutoLoginType arg0 = (SettingUtil.AutoLoginType)LuaInterface.ToLua.CheckObject(L, 2, typeof(SettingUtil.AutoLoginType));
			// Only reached after the type check, so the field never receives a value of another
			// type.
			SettingUtil.autoLoginType = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
