/*
 * Exposes EntityManager to Lua through ToLua: Register binds each Lua-visible name to a static
 * callback, and each callback reads its arguments from the Lua stack, calls the matching
 * EntityManager member, pushes any result and returns how many values it pushed. Static members
 * take only their own arguments, while instance members expect the manager at stack index 1, as a
 * Lua colon call supplies it. Every callback catches exceptions and passes them to
 * toluaL_exception, which raises them as Lua errors. Register must run on the LuaState before any
 * script uses these names.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class EntityManagerWrap {

  public static void Register(LuaState L) {
    // MonoBehaviour is named as the base type, so members not registered here are looked up
    // through the base class's bindings; every registration up to EndClass attaches to this class.
    L.BeginClass(typeof(EntityManager), typeof(UnityEngine.MonoBehaviour), null);
    L.RegFunction("PushVisibleEntity", new LuaCSFunction(PushVisibleEntity));
    L.RegFunction("PopVisibleEntity", new LuaCSFunction(PopVisibleEntity));
    L.RegFunction("VisibleEntities", new LuaCSFunction(VisibleEntities));
    L.RegFunction("getAllEntities", new LuaCSFunction(getAllEntities));
    L.RegFunction("isVisible", new LuaCSFunction(isVisible));
    L.RegFunction("createEntity", new LuaCSFunction(createEntity));
    L.RegFunction("createEntitySync", new LuaCSFunction(createEntitySync));
    L.RegFunction("destroyEntity", new LuaCSFunction(destroyEntity));
    L.RegFunction("pushEntity", new LuaCSFunction(pushEntity));
    L.RegFunction("popEntity", new LuaCSFunction(popEntity));
    L.RegFunction("getEntity", new LuaCSFunction(getEntity));
    L.RegFunction("release", new LuaCSFunction(release));
    // __eq and __tostring are Lua metamethods, so == between two wrapped objects and tostring() on
    // one are routed to these functions.
    L.RegFunction("__eq", new LuaCSFunction(op_Equality));
    L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
    // RegVar pairs a getter with a setter for a field-style member; instance below passes null as
    // its setter, so Lua can read it but not assign it.
    L.RegVar("entities", new LuaCSFunction(get_entities), new LuaCSFunction(set_entities));
    L.RegVar("DestroyEntityPosMap", new LuaCSFunction(get_DestroyEntityPosMap), new LuaCSFunction(set_DestroyEntityPosMap));
    L.RegVar("instance", new LuaCSFunction(get_instance), null);
    L.EndClass();
  }

  /// <summary>
  /// Each callback carries this attribute so native Lua code can call it on ahead-of-time compiled
  /// platforms.
  /// </summary>
  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int PushVisibleEntity(IntPtr L) {
    try {
      // Exactly one argument is required; a call with zero or two arguments raises a Lua error
      // before EntityManager is touched.
      ToLua.CheckArgsCount(L, 1);
      // The argument must be convertible to a 64-bit integer, otherwise a Lua error is raised.
      long id = LuaDLL.tolua_checkint64(L, 1);
      EntityManager.PushVisibleEntity(id);
      // Returning 0 tells Lua the call produced no results.
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int PopVisibleEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 1);
      long id = LuaDLL.tolua_checkint64(L, 1);
      EntityManager.PopVisibleEntity(id);
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int VisibleEntities(IntPtr L) {
    try {
      // No self argument: this static member is called as EntityManager.VisibleEntities() with
      // nothing on the stack.
      ToLua.CheckArgsCount(L, 0);
      long[] ids = EntityManager.VisibleEntities();
      // Casting to Array selects the array overload of Push, so Lua receives the long[] as an
      // array object.
      ToLua.Push(L, (Array)ids);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int getAllEntities(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 1);
      // Index 1 holds the manager itself, so Lua calls this as manager:getAllEntities().
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      long[] ids = manager.getAllEntities();
      ToLua.Push(L, (Array)ids);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int isVisible(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 1);
      long id = LuaDLL.tolua_checkint64(L, 1);
      bool visible = EntityManager.isVisible(id);
      LuaDLL.lua_pushboolean(L, visible);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int createEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 2);
      // The prefab may be any UnityEngine.Object, but the parent must be a Transform or the check
      // raises a Lua error.
      UnityEngine.Object prefab = ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
      UnityEngine.Transform parent = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
      UnityEngine.GameObject go = EntityManager.createEntity(prefab, parent);
      // The cast selects the Unity object overload of Push for the created GameObject.
      ToLua.Push(L, (UnityEngine.Object)go);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int createEntitySync(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 4);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      UnityEngine.GameObject prefab = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
      Type entityType = (Type)ToLua.CheckObject(L, 3, typeof(Type));
      Callback<Entity> callback = null;
      // The fourth argument may be either a raw Lua function or an already-built Callback<Entity>
      // delegate; its Lua type decides which path reads it.
      LuaTypes callbackType = LuaDLL.lua_type(L, 4);

      if (callbackType != LuaTypes.LUA_TFUNCTION) {
        callback = (Callback<Entity>)ToLua.CheckObject(L, 4, typeof(Callback<Entity>));
      } else {
        LuaFunction func = ToLua.ToLuaFunction(L, 4);
        // A Lua function is wrapped by DelegateFactory into a Callback<Entity> so C# can invoke
        // the script function later.
        callback = DelegateFactory.CreateDelegate(typeof(Callback<Entity>), func) as Callback<Entity>;
      }

      manager.createEntitySync(prefab, entityType, callback);
      // Nothing is returned to Lua; the created entity reaches the script only through the
      // callback.
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int destroyEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 2);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      long id = LuaDLL.tolua_checkint64(L, 2);
      // Lua receives the boolean result of destroyEntity as its single return value.
      bool destroyed = manager.destroyEntity(id);
      LuaDLL.lua_pushboolean(L, destroyed);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int pushEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 3);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      long entityId;
      Entity entity = (Entity)ToLua.CheckUnityObject(L, 3, typeof(Entity));
      // The id assigned to the entity comes back through the out parameter and is pushed to Lua as
      // a 64-bit integer.
      manager.pushEntity(out entityId, entity);
      LuaDLL.tolua_pushint64(L, entityId);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int popEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 2);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      Entity entity = (Entity)ToLua.CheckUnityObject(L, 2, typeof(Entity));
      manager.popEntity(entity);
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int getEntity(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 2);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      long id = LuaDLL.tolua_checkint64(L, 2);
      Entity entity = manager.getEntity(id);
      ToLua.Push(L, (UnityEngine.Object)entity);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int release(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 1);
      EntityManager manager = (EntityManager)ToLua.CheckObject(L, 1, typeof(EntityManager));
      manager.release();
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int op_Equality(IntPtr L) {
    try {
      ToLua.CheckArgsCount(L, 2);
      // ToObject performs no type check; if either side is not a UnityEngine.Object the cast
      // throws and the catch turns it into a Lua error.
      UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
      UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
      // This uses UnityEngine.Object's overloaded ==, so a destroyed Unity object compares equal
      // to a nil operand.
      bool equal = left == right;
      LuaDLL.lua_pushboolean(L, equal);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int get_entities(IntPtr L) {
    // target is declared outside the try so the catch can tell a nil receiver from other failures.
    object target = null;
    try {
      target = ToLua.ToObject(L, 1);
      EntityManager manager = (EntityManager)target;
      List<Entity> list = manager.entities;
      ToLua.PushObject(L, list);
      return 1;
    } catch (Exception e) {
      // With a nil receiver the cast yields null and reading entities throws; target is then null,
      // so Lua gets "attempt to index entities on a nil value" instead of the raw exception text.
      return LuaDLL.toluaL_exception(L, e, target == null ? "attempt to index entities on a nil value" : e.Message);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int get_DestroyEntityPosMap(IntPtr L) {
    object target = null;
    try {
      target = ToLua.ToObject(L, 1);
      EntityManager manager = (EntityManager)target;
      Dictionary<long, UnityEngine.Vector3> map = manager.DestroyEntityPosMap;
      ToLua.PushObject(L, map);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, target == null ? "attempt to index DestroyEntityPosMap on a nil value" : e.Message);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int get_instance(IntPtr L) {
    try {
      // instance is static, so no receiver is read from the stack; the current value is pushed as
      // a Unity object.
      ToLua.Push(L, (UnityEngine.Object)EntityManager.instance);
      return 1;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, null);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int set_entities(IntPtr L) {
    object target = null;
    try {
      target = ToLua.ToObject(L, 1);
      EntityManager manager = (EntityManager)target;
      // The new value must be a List<Entity> at index 2; the next line replaces the manager's list
      // reference with it.
      List<Entity> list = (List<Entity>)ToLua.CheckObject(L, 2, typeof(List<Entity>));
      manager.entities = list;
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, target == null ? "attempt to index entities on a nil value" : e.Message);
    }
  }

  [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
  static int set_DestroyEntityPosMap(IntPtr L) {
    object target = null;
    try {
      target = ToLua.ToObject(L, 1);
      EntityManager manager = (EntityManager)target;
      // Index 2 must hold a Dictionary<long, Vector3>, which then replaces the manager's map; a
      // nil receiver produces the nil-index message below.
      Dictionary<long, UnityEngine.Vector3> map = (Dictionary<long, UnityEngine.Vector3>)ToLua.CheckObject(L, 2, typeof(Dictionary<long, UnityEngine.Vector3>));
      manager.DestroyEntityPosMap = map;
      return 0;
    } catch (Exception e) {
      return LuaDLL.toluaL_exception(L, e, target == null ? "attempt to index DestroyEntityPosMap on a nil value" : e.Message);
    }
  }
}
