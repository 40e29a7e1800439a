/// <summary>
/// Exposes CDComponent's methods and its disableKeep property to Lua scripts through ToLua, so Lua
/// code can drive the component. Register binds each Lua name to a static callback. Each callback
/// reads self and the arguments off the Lua stack and checks their types. It then calls the
/// matching CDComponent member and pushes any result back. Any .NET exception is turned into a Lua
/// error rather than escaping across the native boundary.
/// </summary>
public class CDComponentWrap
{
	/// <summary>
	/// Must run while the Lua state is open. Every callback named here must keep the stack layout
	/// its check calls expect.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing Image as the base type lets Lua code call members inherited from
		// UnityEngine.UI.Image on a CDComponent.
		L.BeginClass(typeof(CDComponent), typeof(UnityEngine.UI.Image), null);
		L.RegFunction("cdPlay", cdPlay);
		L.RegFunction("cdPlayLua", cdPlayLua);
		L.RegFunction("ResetSprite", ResetSprite);
		L.RegFunction("cdStop", cdStop);
		L.RegFunction("cdEnterWait", cdEnterWait);
		L.RegFunction("cdLeaveWait", cdLeaveWait);
		L.RegFunction("cdIsRunning", cdIsRunning);
		L.RegFunction("cdLeftTime", cdLeftTime);
		// Lua's == on two component values is routed to op_Equality below, so it uses Unity's
		// object comparison.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Reads and writes of the Lua field disableKeep go through the getter and setter pair
		// below.
		L.RegVar("disableKeep", get_disableKeep, set_disableKeep);
		L.EndClass();
	}

	/// <summary>
	/// Each callback returns how many values it pushed onto the Lua stack. Zero means the Lua call
	/// yields nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdPlay(System.IntPtr L)
	{
		try
		{
			// The count includes self, so 7 means the receiver plus six arguments. A method-style
			// call obj:cdPlay(...) supplies self automatically.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			Callback arg3 = null;
			// Argument 5 may be a plain Lua function, which is wrapped into a Callback delegate.
			// Any other value must already be a Callback object, or CheckObject raises a Lua
			// error.
			LuaInterface.LuaTypes funcType5 = LuaInterface.LuaDLL.lua_type(L, 5);

			if (funcType5 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg3 = (Callback)LuaInterface.ToLua.CheckObject(L, 5, typeof(Callback));
			}
			else
			{
				LuaInterface.LuaFunction func6 = LuaInterface.ToLua.ToLuaFunction(L, 5);
				arg3 = DelegateFactory.CreateDelegate(typeof(Callback), func6) as Callback;
			}

			// The Lua number is cast to int, which truncates toward zero. For example, 2.9 becomes
			// 2 and -1.5 becomes -1.
			System.Int32 arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			System.Boolean arg5 = LuaInterface.LuaDLL.luaL_checkboolean(L, 7);
			obj.cdPlay(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the same argument layout as cdPlay, except argument 5 is kept as a LuaFunction instead
	/// of being turned into a delegate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdPlayLua(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			System.Boolean arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			// Only a Lua function is accepted here, and a Callback object is rejected.
			LuaInterface.LuaFunction arg3 = LuaInterface.ToLua.CheckLuaFunction(L, 5);
			System.Int32 arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			System.Boolean arg5 = LuaInterface.LuaDLL.luaL_checkboolean(L, 7);
			obj.cdPlayLua(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResetSprite(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			// CheckUnityObject requires argument 2 to be a Sprite.
			UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			obj.ResetSprite(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects self, a boolean and a number, in that order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdStop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			System.Single arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.cdStop(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only self and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdEnterWait(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			obj.cdEnterWait();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdLeaveWait(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			obj.cdLeaveWait();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes a single boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdIsRunning(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			System.Boolean o = obj.cdIsRunning();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes self, a number and a boolean, and pushes the float result back as a Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int cdLeftTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			CDComponent obj = (CDComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(CDComponent));
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			System.Single o = obj.cdLeftTime(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A value that is not a UnityEngine.Object makes the cast
			// throw, which surfaces as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed object as equal to null, so a destroyed
			// component compares equal to nil.
			bool o = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// No argument count check is done. Only index 1 is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_disableKeep(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether self was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CDComponent obj = (CDComponent)o;
			System.Boolean ret = obj.disableKeep;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil self yields an indexing message in Lua style. Other failures, such as a wrong
			// object type, keep the exception's own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index disableKeep on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_disableKeep(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			CDComponent obj = (CDComponent)o;
			// luaL_checkboolean rejects a non-boolean value, and the error is reported through the
			// catch below.
			obj.disableKeep = (bool)LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index disableKeep on a nil value" : e.Message);
		}
	}
}
