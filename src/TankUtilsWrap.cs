/*
 * Binds TankUtils' static helpers into a ToLua-managed Lua state so Lua scripts can call them by
 * name. Register opens a class table for TankUtils, attaches one native entry per helper plus New
 * and __tostring, then closes it. Each entry checks the argument count and reads typed arguments
 * from the Lua stack, whose positions start at 1. It then calls the matching TankUtils method,
 * pushes any result and returns how many values it pushed. Any C# exception is turned into a Lua
 * error through toluaL_exception instead of escaping the native callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using com.yd.server.app.crazytank.protocol;

public class TankUtilsWrap {

    public TankUtilsWrap() {
    }

    /// <summary>
    /// Lua names match the C# method names exactly, so renaming one side breaks Lua callers. Every
    /// RegFunction must sit between BeginClass and EndClass to land in the TankUtils table.
    /// </summary>
    public static void Register(LuaState L){
        L.BeginClass(typeof(TankUtils), typeof(object), null);
        L.RegFunction("tkuLoadBullet", tkuLoadBullet);
        L.RegFunction("tkuLoadFlag", tkuLoadFlag);
        L.RegFunction("tkuSetPaintTexture", tkuSetPaintTexture);
        L.RegFunction("tkuSetPaintColor", tkuSetPaintColor);
        L.RegFunction("tkuGetfirerange", tkuGetfirerange);
        L.RegFunction("tkuGetfireinterval", tkuGetfireinterval);
        L.RegFunction("tkuGetattack", tkuGetattack);
        L.RegFunction("tkuGethit", tkuGethit);
        L.RegFunction("tkuGetturretrotation", tkuGetturretrotation);
        L.RegFunction("tkuGetarmor", tkuGetarmor);
        L.RegFunction("tkuGethealthpoint", tkuGethealthpoint);
        L.RegFunction("tkuGetspeed", tkuGetspeed);
        L.RegFunction("tkuGetchassisrotation", tkuGetchassisrotation);
        L.RegFunction("tkuDestroy", tkuDestroy);
        L.RegFunction("tkuSetLayer", tkuSetLayer);
        L.RegFunction("tkuSetCanvasRenderCull", tkuSetCanvasRenderCull);
        L.RegFunction("tkuGetCurrentGroupPoint", tkuGetCurrentGroupPoint);
        L.RegFunction("tkuPreloadObjects", tkuPreloadObjects);
        L.RegFunction("tkuPreloadGarageObjects", tkuPreloadGarageObjects);
        L.RegFunction("tkuGoBattleLimitByUseEquip", tkuGoBattleLimitByUseEquip);
        L.RegFunction("tkuCanShowShopEquip", tkuCanShowShopEquip);
        L.RegFunction("tkuCanShowShopSkin", tkuCanShowShopSkin);
        L.RegFunction("tkuGetTmpFolder", tkuGetTmpFolder);
        L.RegFunction("tkuResetUIFont", tkuResetUIFont);
        L.RegFunction("New", _CreateTankUtils);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    //读取Lua传入的回调, 可为Lua函数或C#委托
    private static T ReadCallback<T>(IntPtr L, int pos) where T : class {
        // Anything other than a Lua function is treated as a C# object and checked against T. A
        // Lua function is wrapped by DelegateFactory into a delegate of type T that calls back
        // into Lua.
        if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION) {
            return (T)ToLua.CheckObject(L, pos, typeof(T));
        }
        LuaFunction func = ToLua.ToLuaFunction(L, pos);
        return DelegateFactory.CreateDelegate(typeof(T), func) as T;
    }

    /// <summary>
    /// The argument is checked as a List&lt;EquipPart&gt; object and then cast.
    /// </summary>
    private static List<EquipPart> ReadPartList(IntPtr L, int pos) {
        return (List<EquipPart>)ToLua.CheckObject(L, pos, typeof(List<EquipPart>));
    }

    /// <summary>
    /// MonoPInvokeCallback marks each entry as callable from native Lua code, which ahead-of-time
    /// platforms such as IL2CPP need for these static callbacks.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int _CreateTankUtils(IntPtr L){
        try {
            int count = LuaDLL.lua_gettop(L);
            // Only the zero-argument form is accepted; any argument makes it raise a Lua error
            // with the ctor message.
            if (count == 0) {
                TankUtils obj = new TankUtils();
                ToLua.PushObject(L, obj);
                // The return value tells Lua how many results were pushed: one, the new object.
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TankUtils.New");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuLoadBullet(IntPtr L){
        try {
            // Requires exactly three arguments: tank transform, status string and placeholder
            // GameObject.
            ToLua.CheckArgsCount(L, 3);
            Transform tankTransform = (Transform)ToLua.CheckUnityObject(L, 1, typeof(Transform));
            string status = ToLua.CheckString(L, 2);
            GameObject defaultGo = (GameObject)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
            // The result is either argument 3 itself, when no prefab matched, or a new object,
            // with argument 3 destroyed. Lua code should keep the returned value.
            GameObject bullet = TankUtils.tkuLoadBullet(tankTransform, status, defaultGo);
            // The cast selects the UnityEngine.Object overload of Push.
            ToLua.Push(L, (UnityEngine.Object)bullet);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuLoadFlag(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 2);
            string logoUrl = ToLua.CheckString(L, 1);
            // Argument 2 may be a Lua function or a C# Callback<Sprite>; ReadCallback handles
            // both.
            Callback<Sprite> callback = ReadCallback<Callback<Sprite>>(L, 2);
            TankUtils.tkuLoadFlag(logoUrl, callback);
            // Nothing is pushed; the sprite reaches Lua only through the callback.
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuSetPaintTexture(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            Material martialPaint = (Material)ToLua.CheckUnityObject(L, 1, typeof(Material));
            Material martialTank = (Material)ToLua.CheckUnityObject(L, 2, typeof(Material));
            Texture tex = (Texture)ToLua.CheckUnityObject(L, 3, typeof(Texture));
            TankUtils.tkuSetPaintTexture(martialPaint, martialTank, tex);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuSetPaintColor(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            Material martialPaint = (Material)ToLua.CheckUnityObject(L, 1, typeof(Material));
            Material martialTank = (Material)ToLua.CheckUnityObject(L, 2, typeof(Material));
            // The colour is read from argument 3 with ToLua.ToColor.
            Color col = ToLua.ToColor(L, 3);
            TankUtils.tkuSetPaintColor(martialPaint, martialTank, col);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetfirerange(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            // luaL_checknumber yields a double, and the cast truncates toward zero, so 3.7 becomes
            // 3 and -1.5 becomes -1. Every stat entry below converts the suit tank id the same
            // way.
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetfirerange(status, suitTankId, list);
            // The stat goes back to Lua as one integer, hence return 1.
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetfireinterval(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            // Same layout as tkuGetfirerange: status string, suit tank id, part list.
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetfireinterval(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetattack(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            // Same id truncation as above; a Lua value of 12.9 reaches EquipWrapper.getPart as 12.
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetattack(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGethit(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGethit(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetturretrotation(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetturretrotation(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetarmor(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetarmor(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGethealthpoint(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            // The HP field read by tkuGethealthpoint is pushed unchanged as an integer.
            int value = TankUtils.tkuGethealthpoint(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetspeed(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetspeed(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetchassisrotation(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            string status = ToLua.CheckString(L, 1);
            int suitTankId = (int)LuaDLL.luaL_checknumber(L, 2);
            List<EquipPart> list = ReadPartList(L, 3);
            int value = TankUtils.tkuGetchassisrotation(status, suitTankId, list);
            LuaDLL.lua_pushinteger(L, value);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuDestroy(IntPtr L){
        try {
            // Exactly two arguments are required, so the C# default of false for checkIsSaveDraw
            // never applies from Lua; callers must pass the boolean.
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object obj = ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
            bool checkIsSaveDraw = LuaDLL.luaL_checkboolean(L, 2);
            TankUtils.tkuDestroy(obj, checkIsSaveDraw);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuSetLayer(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 3);
            GameObject gameobject = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
            bool bNGUI = LuaDLL.luaL_checkboolean(L, 2);
            // The layer number is truncated to int the same way as the stat ids.
            int layer = (int)LuaDLL.luaL_checknumber(L, 3);
            TankUtils.tkuSetLayer(gameobject, bNGUI, layer);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuSetCanvasRenderCull(IntPtr L){
        try {
            int count = LuaDLL.lua_gettop(L);
            // Overloads are chosen by count and type: the CanvasRenderer[] form is tried first,
            // then the GameObject form, and anything else raises the invalid-arguments error.
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(CanvasRenderer[]), typeof(bool))) {
                CanvasRenderer[] holders = ToLua.CheckObjectArray<CanvasRenderer>(L, 1);
                // CheckTypes has already confirmed both argument types, so the unchecked To*
                // readers are used.
                bool cull = LuaDLL.lua_toboolean(L, 2);
                TankUtils.tkuSetCanvasRenderCull(holders, cull);
                return 0;
            }
            if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(GameObject), typeof(bool))) {
                // ToObject is cast to GameObject only after CheckTypes has matched that type.
                GameObject go = (GameObject)ToLua.ToObject(L, 1);
                bool cull = LuaDLL.lua_toboolean(L, 2);
                TankUtils.tkuSetCanvasRenderCull(go, cull);
                return 0;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to method: TankUtils.tkuSetCanvasRenderCull");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetCurrentGroupPoint(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            // The fallback vector from argument 1 is forwarded unchanged to
            // tkuGetCurrentGroupPoint.
            Vector3 def = ToLua.ToVector3(L, 1);
            Vector3 point = TankUtils.tkuGetCurrentGroupPoint(def);
            // The resulting Vector3 is pushed back as a single value.
            ToLua.Push(L, point);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuPreloadObjects(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            // A Lua function here is wrapped into a Callback<float> delegate before the call.
            Callback<float> callback = ReadCallback<Callback<float>>(L, 1);
            TankUtils.tkuPreloadObjects(callback);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuPreloadGarageObjects(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            Callback<float> callback = ReadCallback<Callback<float>>(L, 1);
            TankUtils.tkuPreloadGarageObjects(callback);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGoBattleLimitByUseEquip(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            // The callback runs inside tkuGoBattleLimitByUseEquip only when the current tank's
            // UseEquip is non-zero; with 0 the notice panel opens instead.
            Callback callback = ReadCallback<Callback>(L, 1);
            TankUtils.tkuGoBattleLimitByUseEquip(callback);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuCanShowShopEquip(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            string status = ToLua.CheckString(L, 1);
            bool canShow = TankUtils.tkuCanShowShopEquip(status);
            // The answer is pushed as one Lua boolean.
            LuaDLL.lua_pushboolean(L, canShow);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuCanShowShopSkin(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 1);
            string status = ToLua.CheckString(L, 1);
            bool canShow = TankUtils.tkuCanShowShopSkin(status);
            LuaDLL.lua_pushboolean(L, canShow);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuGetTmpFolder(IntPtr L){
        try {
            // No arguments are allowed; the temp folder path goes back as one string.
            ToLua.CheckArgsCount(L, 0);
            string folder = TankUtils.tkuGetTmpFolder();
            LuaDLL.lua_pushstring(L, folder);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int tkuResetUIFont(IntPtr L){
        try {
            ToLua.CheckArgsCount(L, 0);
            // The font change happens in the preload callback, not necessarily before this entry
            // returns.
            TankUtils.tkuResetUIFont();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
