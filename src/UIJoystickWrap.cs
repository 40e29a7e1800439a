/*
 * Exposes a UIJoystick component to Lua scripts through the ToLua binding layer. Register builds a
 * Lua class table: function entries route to static callbacks, and each variable entry pairs a
 * getter callback with a setter callback for one public member. Every callback follows the same
 * pattern. It reads the instance and its arguments from the Lua stack, calls or accesses the C#
 * member, pushes any result, and returns how many values it pushed. Exceptions do not propagate
 * out of a callback; each catch passes the error to LuaDLL.toluaL_exception and returns whatever
 * that call returns.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The class holds no state of its own; all state lives on the UIJoystick instance that Lua passes
/// as the first stack argument.
/// </summary>
public class UIJoystickWrap
{
	/// <summary>
	/// The string keys registered here are the names Lua code sees, so renaming one changes the
	/// script-facing API even if the C# member keeps its old name.
	/// </summary>
	public static void Register(LuaState L)
	{
		// MonoBehaviour is given as the base type, and every RegFunction and RegVar between this
		// call and EndClass attaches to the UIJoystick table.
		L.BeginClass(typeof(UIJoystick), typeof(MonoBehaviour), null);
		L.RegFunction("GetPosition", new LuaCSFunction(UIJoystickWrap.GetPosition));
		L.RegFunction("OnPointerDown", new LuaCSFunction(UIJoystickWrap.OnPointerDown));
		// There are two pointer-up entries. _OnPointerUp forwards to a method taking
		// PointerEventData, while OnPointerUp forwards to one taking BaseEventData, so a script
		// must pick the entry whose argument type matches what it holds.
		L.RegFunction("_OnPointerUp", new LuaCSFunction(UIJoystickWrap._OnPointerUp));
		L.RegFunction("ignoreZ", new LuaCSFunction(UIJoystickWrap.ignoreZ));
		L.RegFunction("OnDrag", new LuaCSFunction(UIJoystickWrap.OnDrag));
		L.RegFunction("OnPointerUp", new LuaCSFunction(UIJoystickWrap.OnPointerUp));
		L.RegFunction("OnDisable", new LuaCSFunction(UIJoystickWrap.OnDisable));
		// __eq is the Lua metamethod behind ==, so comparing two joysticks in script goes through
		// op_Equality instead of raw userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(UIJoystickWrap.op_Equality));
		// __tostring uses the shared ToLua helper, not a callback written for this class.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so every member listed is both readable and
		// writable from Lua. A script assignment calls the set_ callback with the instance at
		// index 1 and the new value at index 2.
		L.RegVar("radius", new LuaCSFunction(UIJoystickWrap.get_radius), new LuaCSFunction(UIJoystickWrap.set_radius));
		L.RegVar("thumb", new LuaCSFunction(UIJoystickWrap.get_thumb), new LuaCSFunction(UIJoystickWrap.set_thumb));
		// updateInterval is the only 64-bit integer member here; its callbacks use the int64 push
		// and check calls instead of the number ones.
		L.RegVar("updateInterval", new LuaCSFunction(UIJoystickWrap.get_updateInterval), new LuaCSFunction(UIJoystickWrap.set_updateInterval));
		L.RegVar("position_", new LuaCSFunction(UIJoystickWrap.get_position_), new LuaCSFunction(UIJoystickWrap.set_position_));
		L.RegVar("thumbStartPosition", new LuaCSFunction(UIJoystickWrap.get_thumbStartPosition), new LuaCSFunction(UIJoystickWrap.set_thumbStartPosition));
		L.RegVar("touchPosition", new LuaCSFunction(UIJoystickWrap.get_touchPosition), new LuaCSFunction(UIJoystickWrap.set_touchPosition));
		L.RegVar("touchStartPosition", new LuaCSFunction(UIJoystickWrap.get_touchStartPosition), new LuaCSFunction(UIJoystickWrap.set_touchStartPosition));
		L.RegVar("lastPosition_", new LuaCSFunction(UIJoystickWrap.get_lastPosition_), new LuaCSFunction(UIJoystickWrap.set_lastPosition_));
		// bp and thumb are Unity object references; their setters type-check the incoming value,
		// unlike the Vector2 setters.
		L.RegVar("bp", new LuaCSFunction(UIJoystickWrap.get_bp), new LuaCSFunction(UIJoystickWrap.set_bp));
		L.RegVar("isTutorial", new LuaCSFunction(UIJoystickWrap.get_isTutorial), new LuaCSFunction(UIJoystickWrap.set_isTutorial));
		// curOpType holds a nested enum of UIJoystick, so its setter must unbox the value, as
		// shown in set_curOpType.
		L.RegVar("curOpType", new LuaCSFunction(UIJoystickWrap.get_curOpType), new LuaCSFunction(UIJoystickWrap.set_curOpType));
		L.RegVar("nextUpdateTime_", new LuaCSFunction(UIJoystickWrap.get_nextUpdateTime_), new LuaCSFunction(UIJoystickWrap.set_nextUpdateTime_));
		L.RegVar("curTime", new LuaCSFunction(UIJoystickWrap.get_curTime), new LuaCSFunction(UIJoystickWrap.set_curTime));
		L.RegVar("diffTime", new LuaCSFunction(UIJoystickWrap.get_diffTime), new LuaCSFunction(UIJoystickWrap.set_diffTime));
		// EndClass closes the table opened by BeginClass; any registration made after this call
		// does not attach to UIJoystick.
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as one invoked from native Lua code, which
	/// ahead-of-time compiled builds need for static methods passed as delegates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPosition(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is expected: the instance itself. Lua's colon call syntax
			// supplies it, so a dot call with no self fails this count check.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies the type and raises an error if index 1 holds something other
			// than a UIJoystick.
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			Vector2 position = uIJoystick.GetPosition();
			ToLua.Push(L, position);
			// The returned count tells Lua how many stack values are results; here there is one
			// Vector2.
			result = 1;
		}
		catch (Exception e)
		{
			// The null third argument means no custom message replaces the exception's own text.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are expected: the joystick and the event data. Index 2 is checked
			// against BaseEventData, so a derived type such as PointerEventData also passes.
			ToLua.CheckArgsCount(L, 2);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			UnityEngine.EventSystems.BaseEventData baseEventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			uIJoystick.OnPointerDown(baseEventData);
			// The result is zero because the wrapped method returns nothing.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			// Unlike the BaseEventData entries, this one requires a PointerEventData at index 2,
			// so a plain BaseEventData fails the check.
			UnityEngine.EventSystems.PointerEventData pointerEventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			uIJoystick._OnPointerUp(pointerEventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ignoreZ(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			// The second argument is read as a Vector3, and the call returns a Vector2, so three
			// components go in and a two-component value comes back to Lua.
			Vector3 vector = ToLua.ToVector3(L, 2);
			Vector2 v = uIJoystick.ignoreZ(vector);
			ToLua.Push(L, v);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			// Same argument shape as OnPointerDown: the joystick, then any BaseEventData.
			UnityEngine.EventSystems.BaseEventData baseEventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			uIJoystick.OnDrag(baseEventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			// This is the BaseEventData variant of pointer-up; see _OnPointerUp for the
			// PointerEventData one.
			UnityEngine.EventSystems.BaseEventData baseEventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			uIJoystick.OnPointerUp(baseEventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDisable(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected, with no further arguments.
			ToLua.CheckArgsCount(L, 1);
			UIJoystick uIJoystick = (UIJoystick)ToLua.CheckObject(L, 1, typeof(UIJoystick));
			uIJoystick.OnDisable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so any two values reach this point. If either value is
			// not a UnityEngine.Object, the cast throws and the catch reports the error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, under which a destroyed component
			// compares equal to null even while a C# reference to it still exists.
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_radius(IntPtr L)
	{
		// obj starts as null so the catch block can tell whether the stack held an instance. If it
		// did not, the catch reports a nil-index message; otherwise it reports the exception's own
		// text.
		object obj = null;
		int result;
		try
		{
			// Accessors read index 1 with ToObject and an unchecked cast. A nil self leaves obj
			// null, and the field access then throws; a value of another type throws an invalid
			// cast, whose message is reported instead.
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			float radius = uIJoystick.radius;
			// The float is widened to double for Lua's number type, so reading the value loses no
			// precision.
			LuaDLL.lua_pushnumber(L, (double)radius);
			result = 1;
		}
		catch (Exception e)
		{
			// For example, reading radius from a nil value in script reports "attempt to index
			// radius on a nil value".
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index radius on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_thumb(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Transform thumb = uIJoystick.thumb;
			ToLua.Push(L, thumb);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index thumb on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_updateInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// The long is pushed through tolua's 64-bit integer call instead of lua_pushnumber,
			// which would round values beyond 2^53 through a double.
			long num = uIJoystick.updateInterval;
			LuaDLL.tolua_pushint64(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index updateInterval on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 position_ = uIJoystick.position_;
			// Vector2 is a struct read into a local, so Lua receives a snapshot. Changing it in
			// script has no effect on the joystick until it is written back through set_position_.
			ToLua.Push(L, position_);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index position_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_thumbStartPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 thumbStartPosition = uIJoystick.thumbStartPosition;
			ToLua.Push(L, thumbStartPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index thumbStartPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_touchPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 touchPosition = uIJoystick.touchPosition;
			// Also a snapshot, like position_; the same holds for every Vector2 getter in this
			// class.
			ToLua.Push(L, touchPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index touchPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_touchStartPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 touchStartPosition = uIJoystick.touchStartPosition;
			ToLua.Push(L, touchStartPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index touchStartPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lastPosition_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 lastPosition_ = uIJoystick.lastPosition_;
			ToLua.Push(L, lastPosition_);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lastPosition_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			BattlePVPPanel bp = uIJoystick.bp;
			ToLua.Push(L, bp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isTutorial(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			bool isTutorial = uIJoystick.isTutorial;
			// The bool maps directly to a Lua boolean.
			LuaDLL.lua_pushboolean(L, isTutorial);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isTutorial on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curOpType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			UIJoystick.OPType curOpType = uIJoystick.curOpType;
			// Push receives the enum value, and the matching setter expects a value it can check
			// against OPType.
			ToLua.Push(L, curOpType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curOpType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nextUpdateTime_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			float nextUpdateTime_ = uIJoystick.nextUpdateTime_;
			// Read as a float and widened to double, the same as radius.
			LuaDLL.lua_pushnumber(L, (double)nextUpdateTime_);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index nextUpdateTime_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			float curTime = uIJoystick.curTime;
			LuaDLL.lua_pushnumber(L, (double)curTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_diffTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			float diffTime = uIJoystick.diffTime;
			LuaDLL.lua_pushnumber(L, (double)diffTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index diffTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_radius(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// luaL_checknumber rejects a non-number at index 2. The double is then narrowed to
			// float, so 0.1 from Lua is stored as about 0.100000001.
			float radius = (float)LuaDLL.luaL_checknumber(L, 2);
			uIJoystick.radius = radius;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index radius on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_thumb(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// CheckUnityObject checks index 2 against Transform, so a value of another type is
			// rejected here instead of being cast.
			Transform thumb = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			uIJoystick.thumb = thumb;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index thumb on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_updateInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// Reads the value as a 64-bit integer, matching the getter, so large intervals set
			// from script are not rounded through a double.
			long updateInterval = LuaDLL.tolua_checkint64(L, 2);
			uIJoystick.updateInterval = updateInterval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index updateInterval on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_position_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// ToVector2 reads index 2 without the explicit type check the object setters use, and
			// the new vector replaces the stored field whole.
			Vector2 position_ = ToLua.ToVector2(L, 2);
			uIJoystick.position_ = position_;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index position_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_thumbStartPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 thumbStartPosition = ToLua.ToVector2(L, 2);
			uIJoystick.thumbStartPosition = thumbStartPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index thumbStartPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_touchPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 touchPosition = ToLua.ToVector2(L, 2);
			uIJoystick.touchPosition = touchPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index touchPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_touchStartPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 touchStartPosition = ToLua.ToVector2(L, 2);
			// Same conversion as the other Vector2 setters; only the target field differs.
			uIJoystick.touchStartPosition = touchStartPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index touchStartPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lastPosition_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			Vector2 lastPosition_ = ToLua.ToVector2(L, 2);
			uIJoystick.lastPosition_ = lastPosition_;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lastPosition_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// As with thumb, index 2 must be a BattlePVPPanel to pass the check.
			BattlePVPPanel bp = (BattlePVPPanel)ToLua.CheckUnityObject(L, 2, typeof(BattlePVPPanel));
			uIJoystick.bp = bp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isTutorial(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// Index 2 is read through a checking call, like the numeric setters, rather than
			// through ToObject.
			bool isTutorial = LuaDLL.luaL_checkboolean(L, 2);
			uIJoystick.isTutorial = isTutorial;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isTutorial on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curOpType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// CheckObject returns the enum boxed. It is unboxed through int and cast back to
			// OPType, which works only while OPType's underlying type is int; otherwise the unbox
			// throws and the catch reports the error.
			UIJoystick.OPType curOpType = (UIJoystick.OPType)((int)ToLua.CheckObject(L, 2, typeof(UIJoystick.OPType)));
			uIJoystick.curOpType = curOpType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curOpType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nextUpdateTime_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// This is the same narrowing as radius: Lua numbers are doubles, and this field stores
			// a float.
			float nextUpdateTime_ = (float)LuaDLL.luaL_checknumber(L, 2);
			uIJoystick.nextUpdateTime_ = nextUpdateTime_;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index nextUpdateTime_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// Narrowed from double to float, like the other float setters.
			float curTime = (float)LuaDLL.luaL_checknumber(L, 2);
			uIJoystick.curTime = curTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_diffTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIJoystick uIJoystick = (UIJoystick)obj;
			// This is the last float setter and follows the same pattern; each set_ callback
			// returns zero because an assignment yields no results.
			float diffTime = (float)LuaDLL.luaL_checknumber(L, 2);
			uIJoystick.diffTime = diffTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index diffTime on a nil value" : e.Message);
		}
		return result;
	}
}
