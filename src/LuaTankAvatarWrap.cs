/*
 * Exposes LuaTankAvatar to Lua scripts through tolua. Register declares the class with TankAvatar
 * as its base and binds four methods, an equality metamethod, a tostring metamethod and seven
 * get/set field pairs to the static callbacks below. Each callback reads its arguments from the
 * Lua stack, calls or reads the matching member, pushes any result and returns how many values it
 * pushed. Every callback catches its own exceptions and hands them to toluaL_exception, so a C#
 * exception reaches the Lua caller as a Lua error.
 */
using System;
using LuaInterface;

public class LuaTankAvatarWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call between BeginClass and EndClass attaches to
	/// LuaTankAvatar's Lua table, so a new member must be registered inside this bracket.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing TankAvatar as the base type links this binding to the base class's binding.
		L.BeginClass(typeof(LuaTankAvatar), typeof(TankAvatar), null);
		L.RegFunction("activeAI", new LuaCSFunction(LuaTankAvatarWrap.activeAI));
		L.RegFunction("disableAI", new LuaCSFunction(LuaTankAvatarWrap.disableAI));
		L.RegFunction("tnkBasePhysicsState", new LuaCSFunction(LuaTankAvatarWrap.tnkBasePhysicsState));
		L.RegFunction("canSeeTarget", new LuaCSFunction(LuaTankAvatarWrap.canSeeTarget));
		// __eq lets Lua's == compare two wrapped objects with Unity's equality rather than plain
		// userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(LuaTankAvatarWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter under the field name: reading avatar.focusStop
		// in Lua calls get_focusStop, and assigning to it calls set_focusStop.
		L.RegVar("focusStop", new LuaCSFunction(LuaTankAvatarWrap.get_focusStop), new LuaCSFunction(LuaTankAvatarWrap.set_focusStop));
		L.RegVar("mNavAgent", new LuaCSFunction(LuaTankAvatarWrap.get_mNavAgent), new LuaCSFunction(LuaTankAvatarWrap.set_mNavAgent));
		L.RegVar("obstacle", new LuaCSFunction(LuaTankAvatarWrap.get_obstacle), new LuaCSFunction(LuaTankAvatarWrap.set_obstacle));
		L.RegVar("speedAdapterRotateAngle", new LuaCSFunction(LuaTankAvatarWrap.get_speedAdapterRotateAngle), new LuaCSFunction(LuaTankAvatarWrap.set_speedAdapterRotateAngle));
		L.RegVar("speedAdapterScale", new LuaCSFunction(LuaTankAvatarWrap.get_speedAdapterScale), new LuaCSFunction(LuaTankAvatarWrap.set_speedAdapterScale));
		L.RegVar("lastSeeTarget", new LuaCSFunction(LuaTankAvatarWrap.get_lastSeeTarget), new LuaCSFunction(LuaTankAvatarWrap.set_lastSeeTarget));
		L.RegVar("showSeeTrack", new LuaCSFunction(LuaTankAvatarWrap.get_showSeeTrack), new LuaCSFunction(LuaTankAvatarWrap.set_showSeeTrack));
		L.EndClass();
	}

	/// <summary>
	/// The callback attribute marks the static method as callable from native Lua code, which
	/// ahead-of-time compiled builds need; the int returned is the number of values left on the Lua
	/// stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int activeAI(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two stack slots are expected, the avatar at index 1 and the flag at index 2;
			// any other count is rejected before activeAI is called.
			ToLua.CheckArgsCount(L, 2);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)ToLua.CheckObject(L, 1, typeof(LuaTankAvatar));
			bool enabled = LuaDLL.luaL_checkboolean(L, 2);
			luaTankAvatar.activeAI(enabled);
			// Returns 0 because activeAI gives nothing back to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			// Exceptions from the argument checks and from activeAI itself are both turned into a
			// Lua error here.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int disableAI(IntPtr L)
	{
		int result;
		try
		{
			// Only the avatar is expected, so a call with any extra argument is rejected by the
			// count check.
			ToLua.CheckArgsCount(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)ToLua.CheckObject(L, 1, typeof(LuaTankAvatar));
			luaTankAvatar.disableAI();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int tnkBasePhysicsState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)ToLua.CheckObject(L, 1, typeof(LuaTankAvatar));
			bool performed = LuaDLL.luaL_checkboolean(L, 2);
			// The flag is checked as a Lua boolean before the call, so a number or string in slot
			// 2 never reaches tnkBasePhysicsState.
			luaTankAvatar.tnkBasePhysicsState(performed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int canSeeTarget(IntPtr L)
	{
		int result;
		try
		{
			// Three slots are expected, in order: the avatar, the target Avatar and the Transform.
			// Lua's method-call syntax avatar:canSeeTarget(a, t) supplies the first.
			ToLua.CheckArgsCount(L, 3);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)ToLua.CheckObject(L, 1, typeof(LuaTankAvatar));
			Avatar avatar_target = (Avatar)ToLua.CheckUnityObject(L, 2, typeof(Avatar));
			UnityEngine.Transform target_trans = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Transform));
			bool b = luaTankAvatar.canSeeTarget(avatar_target, target_trans);
			// The boolean is pushed and 1 returned, so Lua receives it as the call's single return
			// value.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; the cast throws if either operand is not a
			// UnityEngine.Object, and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to null, and two
			// references to the same object compare equal.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_focusStop(IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil receiver apart from
		// other failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Casting a null obj succeeds, so a nil receiver only fails at the member access
			// below, with a NullReferenceException.
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			bool value = luaTankAvatar.focusStop;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null, as when Lua reads focusStop on a nil value, the Lua-style "attempt
			// to index" text replaces the NullReferenceException message. Otherwise, for example
			// when a wrong-typed receiver fails the cast, the exception's own message is kept.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index focusStop on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_mNavAgent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			UnityEngine.NavMeshAgent value = luaTankAvatar.mNavAgent;
			// The cast selects the UnityEngine.Object overload of Push for the agent.
			ToLua.Push(L, (UnityEngine.Object)value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mNavAgent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_obstacle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			UnityEngine.NavMeshObstacle value = luaTankAvatar.obstacle;
			ToLua.Push(L, (UnityEngine.Object)value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index obstacle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_speedAdapterRotateAngle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			float value = luaTankAvatar.speedAdapterRotateAngle;
			// The float widens to a Lua number, a double, without loss.
			LuaDLL.lua_pushnumber(L, (double)value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index speedAdapterRotateAngle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_speedAdapterScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			float value = luaTankAvatar.speedAdapterScale;
			LuaDLL.lua_pushnumber(L, (double)value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index speedAdapterScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_lastSeeTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			bool value = luaTankAvatar.lastSeeTarget;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index lastSeeTarget on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_showSeeTrack(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			bool value = luaTankAvatar.showSeeTrack;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index showSeeTrack on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_focusStop(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// The value is checked before the assignment, so a second argument that fails
			// luaL_checkboolean leaves the field unchanged.
			bool focusStop = LuaDLL.luaL_checkboolean(L, 2);
			luaTankAvatar.focusStop = focusStop;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index focusStop on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_mNavAgent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Setters take the object at index 1 and the new value at index 2.
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// CheckUnityObject checks the value's type before the field is overwritten.
			UnityEngine.NavMeshAgent mNavAgent = (UnityEngine.NavMeshAgent)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.NavMeshAgent));
			luaTankAvatar.mNavAgent = mNavAgent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mNavAgent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_obstacle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// As with mNavAgent, the value's type is checked before the field is replaced.
			UnityEngine.NavMeshObstacle obstacle = (UnityEngine.NavMeshObstacle)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.NavMeshObstacle));
			luaTankAvatar.obstacle = obstacle;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index obstacle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_speedAdapterRotateAngle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// Narrowing to float rounds the value. A Lua 0.1 is stored as the nearest float, about
			// 0.10000000149, so the getter does not return exactly 0.1.
			float speedAdapterRotateAngle = (float)LuaDLL.luaL_checknumber(L, 2);
			luaTankAvatar.speedAdapterRotateAngle = speedAdapterRotateAngle;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index speedAdapterRotateAngle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_speedAdapterScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// Goes through the same double-to-float narrowing as the rotate-angle setter.
			float speedAdapterScale = (float)LuaDLL.luaL_checknumber(L, 2);
			luaTankAvatar.speedAdapterScale = speedAdapterScale;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index speedAdapterScale on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_lastSeeTarget(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			// As in the other boolean setters, a value that fails the boolean check raises before
			// the field changes.
			bool lastSeeTarget = LuaDLL.luaL_checkboolean(L, 2);
			luaTankAvatar.lastSeeTarget = lastSeeTarget;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index lastSeeTarget on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_showSeeTrack(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaTankAvatar luaTankAvatar = (LuaTankAvatar)obj;
			bool showSeeTrack = LuaDLL.luaL_checkboolean(L, 2);
			luaTankAvatar.showSeeTrack = showSeeTrack;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index showSeeTrack on a nil value");
		}
		return result;
	}
}
