/*
 * Binds FunctionTriggerHelper, a MonoBehaviour subclass, to Lua. It exposes an attemptTrigger
 * method, Unity equality, __tostring, and a read/write events array. attemptTrigger checks its
 * argument count and types up front, while the events accessors report a nil target with a
 * field-specific message.
 */
using LuaInterface;

public class FunctionTriggerHelperWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(FunctionTriggerHelper), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("attemptTrigger", new LuaInterface.LuaCSFunction(attemptTrigger));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("events", new LuaInterface.LuaCSFunction(get_events), new LuaInterface.LuaCSFunction(set_events));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int attemptTrigger(System.IntPtr L) {
		try {
			// The call must pass exactly two values, because obj:attemptTrigger(name) in Lua
			// places obj in slot 1 and name in slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			FunctionTriggerHelper obj = (FunctionTriggerHelper)LuaInterface.ToLua.CheckObject(L, 1, typeof(FunctionTriggerHelper));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.attemptTrigger(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, not plain reference equality, so
			// Unity's own equality rules apply when Lua compares two components.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_events(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			FunctionTriggerHelper obj = (FunctionTriggerHelper)o;
			FunctionTriggerHelper.EventInfos[] ret = obj.events;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index events on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_events(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			FunctionTriggerHelper obj = (FunctionTriggerHelper)o;
			FunctionTriggerHelper.EventInfos[] arg0 = ToLua.CheckObjectArray<FunctionTriggerHelper.EventInfos>(L, 2);
			obj.events = arg0;
			// There is no SetBack here: MonoBehaviour is a reference type, so the assignment
			// already reaches the object that Lua holds.
			return 0;
		}
		catch(System.Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index events on a nil value" : e.Message);
		}
	}
}
