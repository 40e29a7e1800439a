/// <summary>
/// Exposes Avatar to Lua as a subclass of Entity. Register binds twelve Avatar methods plus the
/// equality and tostring metamethods, and no fields. Each callback checks the exact argument count,
/// with the instance in slot 1, and converts the remaining slots to C# types. It then calls the
/// method, pushes at most one result and returns the number pushed. Position and direction are
/// bound as callable functions named set_ and get_, so Lua calls them with colon syntax rather than
/// as properties.
/// </summary>
public class AvatarWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// With Entity as the base type, members not bound here are looked up on Entity's Lua
		// class.
		L.BeginClass(typeof(Avatar), typeof(Entity), null);
		L.RegFunction("onFini", new LuaInterface.LuaCSFunction(onFini));
		L.RegFunction("canLockByPlayer", new LuaInterface.LuaCSFunction(canLockByPlayer));
		L.RegFunction("getLockTransform", new LuaInterface.LuaCSFunction(getLockTransform));
		L.RegFunction("getLockBody", new LuaInterface.LuaCSFunction(getLockBody));
		L.RegFunction("getLockData", new LuaInterface.LuaCSFunction(getLockData));
		L.RegFunction("chrOnBecameVisible", new LuaInterface.LuaCSFunction(chrOnBecameVisible));
		L.RegFunction("chrOnBecameInvisible", new LuaInterface.LuaCSFunction(chrOnBecameInvisible));
		L.RegFunction("hasNameCard", new LuaInterface.LuaCSFunction(hasNameCard));
		// Registered with RegFunction, not RegVar, so Lua writes avatar:set_position(v); assigning
		// avatar.position is not bound by this class.
		L.RegFunction("set_position", new LuaInterface.LuaCSFunction(set_position));
		L.RegFunction("set_direction", new LuaInterface.LuaCSFunction(set_direction));
		L.RegFunction("get_position", new LuaInterface.LuaCSFunction(get_position));
		L.RegFunction("get_direction", new LuaInterface.LuaCSFunction(get_direction));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int onFini(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			obj.onFini();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int canLockByPlayer(System.IntPtr L)
	{
		try
		{
			// Three slots: the instance, the other Avatar and a boolean flag.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			// The second Avatar goes through CheckUnityObject, which rejects values of other types
			// with a Lua error.
			Avatar arg0 = (Avatar)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(Avatar));
			// luaL_checkboolean requires an actual boolean; nil or a number is an error instead of
			// being coerced.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			bool o = obj.canLockByPlayer(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int getLockTransform(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			// The list goes out through PushObject, so Lua gets a reference to the C# List rather
			// than a Lua table copy.
			System.Collections.Generic.List<LockData> o = obj.getLockTransform();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int getLockBody(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			LockData o = obj.getLockBody();
			// LockData goes out through PushValue, tolua's path for value types. Lua receives a
			// copy, and changes to it do not reach the avatar.
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int getLockData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Returns a LockData by value, pushed the same way as getLockBody's result.
			LockData o = obj.getLockData(arg0);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int chrOnBecameVisible(System.IntPtr L)
	{
		try
		{
			// The two visibility hooks take only the instance from Lua and push nothing back.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			obj.chrOnBecameVisible();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int chrOnBecameInvisible(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			obj.chrOnBecameInvisible();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int hasNameCard(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			bool o = obj.hasNameCard();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_position(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			// The Vector3 is passed by value, so later changes to the Lua vector do not reach the
			// avatar.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.set_position(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_direction(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.set_direction(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_position(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			UnityEngine.Vector3 o = obj.get_position();
			// The returned Vector3 is pushed as a new Lua value, so editing it in Lua does not
			// move the avatar.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_direction(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Avatar obj = (Avatar)LuaInterface.ToLua.CheckObject(L, 1, typeof(Avatar));
			UnityEngine.Vector3 o = obj.get_direction();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses the same Unity equality as the other wrapped types: a destroyed Avatar compares
			// equal to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
