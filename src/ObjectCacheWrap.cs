/*
 * Exposes the Unity component ObjectCache to Lua through the ToLua binding layer. Register builds
 * one Lua class table and fills it with the static callbacks below, so it must run on a LuaState
 * before Lua scripts touch ObjectCache. Each callback reads its arguments from the Lua stack, with
 * the target object at index 1. It calls the matching C# member and returns how many values it
 * pushed back. Any exception is turned into a Lua error by toluaL_exception rather than escaping
 * into native code.
 */
using System;
using LuaInterface;

public class ObjectCacheWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered before EndClass goes into this class table, and naming
		// MonoBehaviour as base lets Lua reach inherited members through that parent's table.
		L.BeginClass(typeof(ObjectCache), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("objInit", new LuaCSFunction(objInit));
		L.RegFunction("objReset", new LuaCSFunction(objReset));
		L.RegFunction("objEnable", new LuaCSFunction(objEnable));
		L.RegFunction("objDisable", new LuaCSFunction(objDisable));
		// Lua uses this for == between two wrapped objects, so comparison follows the C# operator
		// on UnityEngine.Object instead of Lua's identity test.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("objKey", new LuaCSFunction(get_objKey), new LuaCSFunction(set_objKey));
		L.RegVar("isUsing", new LuaCSFunction(get_isUsing), new LuaCSFunction(set_isUsing));
		L.RegVar("mTrans", new LuaCSFunction(get_mTrans), new LuaCSFunction(set_mTrans));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int objInit(IntPtr L)
	{
		try
		{
			// The count of 2 includes the self object, so Lua must call this with method syntax
			// plus one string.
			ToLua.CheckArgsCount(L, 2);
			ObjectCache obj = (ObjectCache)ToLua.CheckObject(L, 1, typeof(ObjectCache));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.objInit(arg0);
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int objReset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ObjectCache obj = (ObjectCache)ToLua.CheckObject(L, 1, typeof(ObjectCache));
			obj.objReset();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int objEnable(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ObjectCache obj = (ObjectCache)ToLua.CheckObject(L, 1, typeof(ObjectCache));
			obj.objEnable();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int objDisable(IntPtr L)
	{
		try
		{
			// The second argument must be a Transform; CheckUnityObject raises a Lua error for any
			// other type.
			ToLua.CheckArgsCount(L, 2);
			ObjectCache obj = (ObjectCache)ToLua.CheckObject(L, 1, typeof(ObjectCache));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.objDisable(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here, so a non-UnityEngine.Object argument fails the
			// cast and reaches the catch block.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded operator is
			// used rather than plain reference equality.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_objKey(IntPtr L)
	{
		// The value is declared outside the try so the catch can tell a nil receiver from other
		// failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			string ret = obj.objKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver makes the field access throw, and that case gets the Lua-style "index
			// on a nil value" message instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isUsing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			bool ret = obj.isUsing;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isUsing on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mTrans(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			UnityEngine.Transform ret = obj.mTrans;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mTrans on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_objKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			// Setters get the object at index 1 and the new value at index 2, and push nothing
			// back.
			string arg0 = ToLua.CheckString(L, 2);
			obj.objKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index objKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isUsing(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			// A non-boolean value raises a Lua argument error before the field is changed.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.isUsing = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isUsing on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mTrans(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ObjectCache obj = (ObjectCache)o;
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.mTrans = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mTrans on a nil value" : e.Message);
		}
	}
}
