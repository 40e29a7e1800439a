/*
 * Exposes the Entity component to Lua scripts through ToLua-style bindings. Register builds a Lua
 * class table, binds each static callback under a Lua-side name, and pairs property getters with
 * setters, or with null to make a property read-only. Every callback reads its arguments from the
 * Lua stack, with the Entity itself at index 1. It then calls the matching Entity member, pushes
 * any result and returns how many values it pushed. Exceptions are caught in each callback and
 * turned into Lua errors, so none escapes into native code.
 */
using System;
using LuaInterface;
using PaperdollSpace;

public class EntityWrap
{
	/// <summary>
	/// BeginClass must come before every RegFunction and RegVar call, and EndClass closes the
	/// class. The string names are what Lua code sees, so renaming a C# method here does not change
	/// the Lua API, but renaming a string does.
	/// </summary>
	public static void Register(LuaState L)
	{
		// The second argument gives UnityEngine.MonoBehaviour as the base type of the Lua class
		// for Entity.
		L.BeginClass(typeof(Entity), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("getHpPoint", new LuaCSFunction(getHpPoint));
		L.RegFunction("chmOnAwake", new LuaCSFunction(chmOnAwake));
		L.RegFunction("chmOnStart", new LuaCSFunction(chmOnStart));
		L.RegFunction("chmOnDestroy", new LuaCSFunction(chmOnDestroy));
		L.RegFunction("chmOnUpdate", new LuaCSFunction(chmOnUpdate));
		L.RegFunction("chmGetPaperdollActiveObj", new LuaCSFunction(chmGetPaperdollActiveObj));
		L.RegFunction("chmGetPaperdollHandle", new LuaCSFunction(chmGetPaperdollHandle));
		L.RegFunction("chrGetType", new LuaCSFunction(chrGetType));
		L.RegFunction("chrOnEnterWorld", new LuaCSFunction(chrOnEnterWorld));
		L.RegFunction("chrOnLeaveWorld", new LuaCSFunction(chrOnLeaveWorld));
		L.RegFunction("avtActionHandleSet", new LuaCSFunction(avtActionHandleSet));
		L.RegFunction("chrGetModelPaths", new LuaCSFunction(chrGetModelPaths));
		L.RegFunction("chrUpdatePaperdoll", new LuaCSFunction(chrUpdatePaperdoll));
		L.RegFunction("chrOnBecameVisible", new LuaCSFunction(chrOnBecameVisible));
		L.RegFunction("chrOnBecameInvisible", new LuaCSFunction(chrOnBecameInvisible));
		L.RegFunction("avtSyncMovement", new LuaCSFunction(avtSyncMovement));
		L.RegFunction("chrGetModelPath", new LuaCSFunction(chrGetModelPath));
		L.RegFunction("isHideModel", new LuaCSFunction(isHideModel));
		L.RegFunction("chrCleanModel", new LuaCSFunction(chrCleanModel));
		L.RegFunction("chrSetModel", new LuaCSFunction(chrSetModel));
		L.RegFunction("chrGetModel", new LuaCSFunction(chrGetModel));
		L.RegFunction("chrGetModels", new LuaCSFunction(chrGetModels));
		// Lua's __eq metamethod is routed to op_Equality, which compares both operands as
		// UnityEngine.Object.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// A property registered with a getter and a setter can be read and assigned from Lua.
		// Those passing null as the setter, such as isEnterWorld, are read-only.
		L.RegVar("defaultAnimState", new LuaCSFunction(get_defaultAnimState), new LuaCSFunction(set_defaultAnimState));
		L.RegVar("isDead", new LuaCSFunction(get_isDead), new LuaCSFunction(set_isDead));
		L.RegVar("isEnterWorld", new LuaCSFunction(get_isEnterWorld), null);
		L.RegVar("getTransform", new LuaCSFunction(get_getTransform), null);
		L.RegVar("lastPosition", new LuaCSFunction(get_lastPosition), new LuaCSFunction(set_lastPosition));
		L.RegVar("entityId", new LuaCSFunction(get_entityId), null);
		L.RegVar("id", new LuaCSFunction(get_id), new LuaCSFunction(set_id));
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code invokes through a function
	/// pointer. Every binding below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getHpPoint(IntPtr L)
	{
		try
		{
			// The Entity counts as argument 1, so a call written entity:getHpPoint() passes
			// exactly one argument. Any other count raises a Lua error here.
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			UnityEngine.Vector3 o = entity.getHpPoint();
			// The return value is the number of results left on the Lua stack for the caller. Here
			// it is one Vector3.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error with no extra message. Its return value is
			// passed back as the function's result.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmOnAwake(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chmOnAwake();
			// Returning 0 tells Lua that this call yields no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmOnStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chmOnStart();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmOnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chmOnDestroy();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmOnUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chmOnUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmGetPaperdollActiveObj(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			UnityEngine.GameObject o = entity.chmGetPaperdollActiveObj();
			// The cast to UnityEngine.Object picks the Push overload for Unity objects rather than
			// the one for plain objects.
			ToLua.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chmGetPaperdollHandle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			PaperdollCaster o = entity.chmGetPaperdollHandle();
			// PaperdollCaster is pushed with PushObject, the path for ordinary objects, not the
			// Unity-object overload.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrGetType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			string result = entity.chrGetType();
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrOnEnterWorld(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrOnEnterWorld();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrOnLeaveWorld(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrOnLeaveWorld();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int avtActionHandleSet(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			// Argument 2 must be an Animator, validated by CheckUnityObject; a wrong type raises a
			// Lua error before the Entity is touched.
			UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			entity.avtActionHandleSet(animator);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrGetModelPaths(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			string[] o = entity.chrGetModelPaths();
			// The cast to Array selects the array Push overload, so Lua receives the string[] as a
			// single array value.
			ToLua.Push(L, (Array)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrUpdatePaperdoll(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrUpdatePaperdoll();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrOnBecameVisible(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrOnBecameVisible();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrOnBecameInvisible(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrOnBecameInvisible();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int avtSyncMovement(IntPtr L)
	{
		try
		{
			// Three arguments are expected: the Entity, a position payload and a flag.
			ToLua.CheckArgsCount(L, 3);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			// ToVarObject accepts any Lua value, so posData is not type-checked here and
			// Entity.avtSyncMovement receives it as a plain object.
			object posData = ToLua.ToVarObject(L, 2);
			// luaL_checkboolean raises a Lua error if argument 3 is not a boolean.
			bool flag = LuaDLL.luaL_checkboolean(L, 3);
			entity.avtSyncMovement(posData, flag);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrGetModelPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			// luaL_checknumber returns a double, and the int cast truncates toward zero, so 2.7
			// becomes 2 and -1.5 becomes -1. No range check is done here.
			int idx = (int)LuaDLL.luaL_checknumber(L, 2);
			string result = entity.chrGetModelPath(idx);
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isHideModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			bool flag = entity.isHideModel();
			LuaDLL.lua_pushboolean(L, flag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrCleanModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			entity.chrCleanModel();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrSetModel(IntPtr L)
	{
		try
		{
			// Overloads are resolved by hand. lua_gettop gives the argument count, and both
			// overloads need exactly 4 values: the Entity, an index, a model and a flag.
			int num = LuaDLL.lua_gettop(L);
			bool flag;
			// The ModelInfo form is tried before the string form. Because CheckTypes has already
			// checked all four types, the plain To* readers below are used instead of the Check*
			// ones.
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(Entity), typeof(int), typeof(ModelInfo), typeof(bool)))
			{
				Entity entity = (Entity)ToLua.ToObject(L, 1);
				// The Lua number is truncated to int, for example 3.9 becomes 3.
				int idx = (int)LuaDLL.lua_tonumber(L, 2);
				ModelInfo fullPath = (ModelInfo)ToLua.ToObject(L, 3);
				bool autoRefreshAvatar = LuaDLL.lua_toboolean(L, 4);
				flag = entity.chrSetModel(idx, fullPath, autoRefreshAvatar);
				LuaDLL.lua_pushboolean(L, flag);
				return 1;
			}
			// This branch is reached only when argument 3 did not pass the ModelInfo check. It
			// passes the value as a string path instead.
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(Entity), typeof(int), typeof(string), typeof(bool)))
			{
				Entity entity2 = (Entity)ToLua.ToObject(L, 1);
				int idx2 = (int)LuaDLL.lua_tonumber(L, 2);
				string fullPath2 = ToLua.ToString(L, 3);
				bool autoRefreshAvatar2 = LuaDLL.lua_toboolean(L, 4);
				flag = entity2.chrSetModel(idx2, fullPath2, autoRefreshAvatar2);
				LuaDLL.lua_pushboolean(L, flag);
				return 1;
			}
			// A count other than 4, or a third argument that matches neither type, ends in this
			// Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: Entity.chrSetModel");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrGetModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			// The index is truncated from a Lua number in the same way as in chrGetModelPath.
			int idx = (int)LuaDLL.luaL_checknumber(L, 2);
			ModelInfo o = entity.chrGetModel(idx);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrGetModels(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Entity entity = (Entity)ToLua.CheckObject(L, 1, typeof(Entity));
			ModelInfo[] o = entity.chrGetModels();
			// As with chrGetModelPaths, the Array cast selects the array Push overload for the
			// ModelInfo[] result.
			ToLua.Push(L, (Array)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does not check types. A value that is not a UnityEngine.Object makes the
			// cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object @object = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// The comparison uses UnityEngine.Object's overloaded == operator, not reference
			// equality. A destroyed Unity object therefore compares equal to null.
			bool flag = @object == object2;
			LuaDLL.lua_pushboolean(L, flag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_defaultAnimState(IntPtr L)
	{
		// obj is declared outside the try block so the catch can tell why a failure happened. If
		// the Entity could not be read, obj stays null and the error says "attempt to index ... on
		// a nil value". Otherwise the real exception message is used. For example, calling this on
		// a nil Lua value casts null to Entity without error. The property read then throws
		// NullReferenceException, and because obj is null the nil-value message is reported.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			AnimState o = entity.defaultAnimState;
			// The cast to Enum selects the enum Push overload for AnimState.
			ToLua.Push(L, (Enum)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index defaultAnimState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isDead(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			bool isDead = entity.isDead;
			LuaDLL.lua_pushboolean(L, isDead);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isDead on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isEnterWorld(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			bool isEnterWorld = entity.isEnterWorld;
			LuaDLL.lua_pushboolean(L, isEnterWorld);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isEnterWorld on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_getTransform(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			UnityEngine.Transform o = entity.getTransform;
			ToLua.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index getTransform on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lastPosition(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			UnityEngine.Vector3 o = entity.lastPosition;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index lastPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_entityId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			long entityId = entity.entityId;
			// The entity id is pushed with tolua_pushint64, a dedicated 64-bit integer push,
			// rather than as an ordinary Lua number.
			LuaDLL.tolua_pushint64(L, entityId);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index entityId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_id(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			string id = entity.id;
			// A null id string is handed straight to lua_pushstring without any check here.
			LuaDLL.lua_pushstring(L, id);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index id on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_defaultAnimState(IntPtr L)
	{
		object obj = null;
		try
		{
			// Setters get the Entity at index 1 and the new value at index 2. They return 0
			// because an assignment yields nothing to Lua.
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			// CheckObject returns the enum boxed as object. It is unboxed through int and then
			// converted to AnimState, and a value of the wrong type raises a Lua error in
			// CheckObject.
			AnimState defaultAnimState = (AnimState)(int)ToLua.CheckObject(L, 2, typeof(AnimState));
			entity.defaultAnimState = defaultAnimState;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index defaultAnimState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isDead(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			// A non-boolean value, including nil, raises a Lua error instead of being coerced.
			bool isDead = LuaDLL.luaL_checkboolean(L, 2);
			entity.isDead = isDead;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isDead on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lastPosition(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			// ToVector3 reads argument 2 without a separate type check call before it.
			UnityEngine.Vector3 lastPosition = ToLua.ToVector3(L, 2);
			entity.lastPosition = lastPosition;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index lastPosition on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_id(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Entity entity = (Entity)obj;
			// CheckString raises a Lua error if argument 2 cannot be read as a string.
			string id = ToLua.CheckString(L, 2);
			entity.id = id;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index id on a nil value");
		}
	}
}
