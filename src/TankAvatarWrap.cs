/*
 * Exposes TankAvatar to Lua through the ToLua binding layer. Register declares a Lua class for
 * TankAvatar with Avatar as its base, and binds each Lua method name and property name to a static
 * callback in this class. Every callback receives the raw Lua state and reads its arguments by
 * stack position, with index 1 being the TankAvatar receiver. It then forwards the call to that
 * instance or to a static TankAvatar field, pushes any return value, and returns how many values
 * it pushed. Exceptions thrown inside a callback are caught and passed to toluaL_exception, so
 * they come back to Lua as errors instead of unwinding into native code.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Keeps no state of its own. Instance data lives on the TankAvatar taken from the Lua stack. The
/// three attach* values are static on TankAvatar, so they are shared by every tank.
/// </summary>
public class TankAvatarWrap
{
	/// <summary>
	/// The order matters: each RegFunction and RegVar attaches to the class opened by BeginClass,
	/// so they must come after it and before EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Giving typeof(Avatar) as the base ties this class to the Avatar binding, so Lua can also
		// reach members that Avatar registers. The null third argument supplies no explicit class
		// name.
		L.BeginClass(typeof(TankAvatar), typeof(Avatar), null);
		L.RegFunction("getHpPoint", new LuaCSFunction(TankAvatarWrap.getHpPoint));
		L.RegFunction("activeAI", new LuaCSFunction(TankAvatarWrap.activeAI));
		L.RegFunction("disableAI", new LuaCSFunction(TankAvatarWrap.disableAI));
		L.RegFunction("isEquipSuperWeaponManualFire", new LuaCSFunction(TankAvatarWrap.isEquipSuperWeaponManualFire));
		L.RegFunction("tnkPhysicsState", new LuaCSFunction(TankAvatarWrap.tnkPhysicsState));
		L.RegFunction("tnkSetFireControl", new LuaCSFunction(TankAvatarWrap.tnkSetFireControl));
		L.RegFunction("isMoved", new LuaCSFunction(TankAvatarWrap.isMoved));
		L.RegFunction("isAI", new LuaCSFunction(TankAvatarWrap.isAI));
		L.RegFunction("attachModel", new LuaCSFunction(TankAvatarWrap.attachModel));
		L.RegFunction("dettachModel", new LuaCSFunction(TankAvatarWrap.dettachModel));
		L.RegFunction("isEnemy", new LuaCSFunction(TankAvatarWrap.isEnemy));
		L.RegFunction("canLockByPlayer", new LuaCSFunction(TankAvatarWrap.canLockByPlayer));
		L.RegFunction("chrGetType", new LuaCSFunction(TankAvatarWrap.chrGetType));
		L.RegFunction("chrUpdatePaperdoll", new LuaCSFunction(TankAvatarWrap.chrUpdatePaperdoll));
		L.RegFunction("tnkGetPaintTex", new LuaCSFunction(TankAvatarWrap.tnkGetPaintTex));
		L.RegFunction("tnkEquipPaperdollUpdate", new LuaCSFunction(TankAvatarWrap.tnkEquipPaperdollUpdate));
		L.RegFunction("getHarmIndex", new LuaCSFunction(TankAvatarWrap.getHarmIndex));
		L.RegFunction("getTurretTransform", new LuaCSFunction(TankAvatarWrap.getTurretTransform));
		// Although it has a get_ prefix, this is registered as an ordinary function and not as a
		// RegVar, so Lua calls tank:get_direction() and does not read it as a field.
		L.RegFunction("get_direction", new LuaCSFunction(TankAvatarWrap.get_direction));
		L.RegFunction("eqcGetCurTankEquips", new LuaCSFunction(TankAvatarWrap.eqcGetCurTankEquips));
		L.RegFunction("addMovePoints", new LuaCSFunction(TankAvatarWrap.addMovePoints));
		L.RegFunction("tkpResetPosition", new LuaCSFunction(TankAvatarWrap.tkpResetPosition));
		L.RegFunction("onHide", new LuaCSFunction(TankAvatarWrap.onHide));
		L.RegFunction("iFireTarget", new LuaCSFunction(TankAvatarWrap.iFireTarget));
		L.RegFunction("onUpdateTank", new LuaCSFunction(TankAvatarWrap.onUpdateTank));
		L.RegFunction("tnkResetBuffs", new LuaCSFunction(TankAvatarWrap.tnkResetBuffs));
		L.RegFunction("tnkGetBuffDatas", new LuaCSFunction(TankAvatarWrap.tnkGetBuffDatas));
		L.RegFunction("tnkGetBuffs", new LuaCSFunction(TankAvatarWrap.tnkGetBuffs));
		L.RegFunction("resetCachePd", new LuaCSFunction(TankAvatarWrap.resetCachePd));
		L.RegFunction("tnkUpdateTankPD", new LuaCSFunction(TankAvatarWrap.tnkUpdateTankPD));
		L.RegFunction("tankResetBuffParticle", new LuaCSFunction(TankAvatarWrap.tankResetBuffParticle));
		L.RegFunction("tnkBuffClean", new LuaCSFunction(TankAvatarWrap.tnkBuffClean));
		L.RegFunction("tankSetParticleToModel", new LuaCSFunction(TankAvatarWrap.tankSetParticleToModel));
		L.RegFunction("tnkAddBuff", new LuaCSFunction(TankAvatarWrap.tnkAddBuff));
		L.RegFunction("tnkRemoveBuff", new LuaCSFunction(TankAvatarWrap.tnkRemoveBuff));
		L.RegFunction("tnkTriggerBuff", new LuaCSFunction(TankAvatarWrap.tnkTriggerBuff));
		L.RegFunction("tnkGetUserId", new LuaCSFunction(TankAvatarWrap.tnkGetUserId));
		// __eq is the Lua equality metamethod, so comparing two tanks with == in Lua runs
		// op_Equality. __tostring reuses the shared ToLua helper to produce a printable form.
		L.RegFunction("__eq", new LuaCSFunction(TankAvatarWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter under one Lua field name. Reading tank.turretControl
		// runs get_turretControl, and assigning to it runs set_turretControl.
		L.RegVar("turretControl", new LuaCSFunction(TankAvatarWrap.get_turretControl), new LuaCSFunction(TankAvatarWrap.set_turretControl));
		L.RegVar("chassisControl", new LuaCSFunction(TankAvatarWrap.get_chassisControl), new LuaCSFunction(TankAvatarWrap.set_chassisControl));
		L.RegVar("fireHandle", new LuaCSFunction(TankAvatarWrap.get_fireHandle), new LuaCSFunction(TankAvatarWrap.set_fireHandle));
		L.RegVar("movePoints", new LuaCSFunction(TankAvatarWrap.get_movePoints), new LuaCSFunction(TankAvatarWrap.set_movePoints));
		L.RegVar("curTankState", new LuaCSFunction(TankAvatarWrap.get_curTankState), new LuaCSFunction(TankAvatarWrap.set_curTankState));
		L.RegVar("curMovePoint_", new LuaCSFunction(TankAvatarWrap.get_curMovePoint_), new LuaCSFunction(TankAvatarWrap.set_curMovePoint_));
		L.RegVar("attachModelObj", new LuaCSFunction(TankAvatarWrap.get_attachModelObj), new LuaCSFunction(TankAvatarWrap.set_attachModelObj));
		L.RegVar("attachModelOffset", new LuaCSFunction(TankAvatarWrap.get_attachModelOffset), new LuaCSFunction(TankAvatarWrap.set_attachModelOffset));
		L.RegVar("attachScaleSelf", new LuaCSFunction(TankAvatarWrap.get_attachScaleSelf), new LuaCSFunction(TankAvatarWrap.set_attachScaleSelf));
		L.RegVar("attachScaleOther", new LuaCSFunction(TankAvatarWrap.get_attachScaleOther), new LuaCSFunction(TankAvatarWrap.set_attachScaleOther));
		L.RegVar("paintTex_", new LuaCSFunction(TankAvatarWrap.get_paintTex_), new LuaCSFunction(TankAvatarWrap.set_paintTex_));
		L.RegVar("previewPoint", new LuaCSFunction(TankAvatarWrap.get_previewPoint), new LuaCSFunction(TankAvatarWrap.set_previewPoint));
		// teamId and getTransform pass null as the setter, so only a getter callback exists for
		// them and Lua can only read them.
		L.RegVar("teamId", new LuaCSFunction(TankAvatarWrap.get_teamId), null);
		L.RegVar("getTransform", new LuaCSFunction(TankAvatarWrap.get_getTransform), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer on
	/// ahead-of-time compiled platforms. Every callback in this class carries it for the same
	/// reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getHpPoint(IntPtr L)
	{
		// result is the number of values left on the Lua stack for the caller. It is 1 on success
		// for the pushed Vector3, or whatever toluaL_exception returns when an error occurs.
		int result;
		try
		{
			// The count includes the receiver at index 1, so a Lua call written as
			// tank:getHpPoint() passes exactly one argument. Any other count throws and is handled
			// by the catch.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject checks that index 1 holds a TankAvatar before the cast. A wrong type
			// ends up as a Lua error.
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			Vector3 hpPoint = tankAvatar.getHpPoint();
			ToLua.Push(L, hpPoint);
			result = 1;
		}
		catch (Exception e)
		{
			// Passes no custom message here. The property getters further down instead pass a
			// nil-index message when their receiver is missing.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int activeAI(IntPtr L)
	{
		int result;
		try
		{
			// Expects two arguments, the tank and a flag, as in tank:activeAI(true).
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Reads index 2 with luaL_checkboolean, so the argument is checked as a Lua boolean
			// and is not taken as a general truthy value.
			bool enable = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.activeAI(enable);
			// The call returns nothing, so nothing is pushed and the callback reports 0 results.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int disableAI(IntPtr L)
	{
		int result;
		try
		{
			// Only the receiver is expected. Unlike activeAI, this call takes no flag.
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			tankAvatar.disableAI();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isEquipSuperWeaponManualFire(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			bool b = tankAvatar.isEquipSuperWeaponManualFire();
			// The C# bool is pushed as a Lua boolean, giving one result.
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
	private static int tnkPhysicsState(IntPtr L)
	{
		int result;
		try
		{
			// Takes the tank plus one boolean, which is passed on unchanged to tnkPhysicsState.
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			bool enabled = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.tnkPhysicsState(enabled);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkSetFireControl(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as tnkPhysicsState: the receiver and one boolean, with no result pushed
			// back.
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			bool active = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.tnkSetFireControl(active);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isMoved(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The flag is forwarded unchanged, and TankAvatar.isMoved decides what it means. The
			// boolean answer is returned to Lua as one value.
			bool fieldOrAnim = LuaDLL.luaL_checkboolean(L, 2);
			bool b = tankAvatar.isMoved(fieldOrAnim);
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
	private static int isAI(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the receiver and returns one boolean.
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			bool b = tankAvatar.isAI();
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
	private static int attachModel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Index 2 must be something CheckString accepts as a string. The slot name is not
			// validated further here.
			string slot = ToLua.CheckString(L, 2);
			tankAvatar.attachModel(slot);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int dettachModel(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the receiver. Nothing is returned to Lua.
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			tankAvatar.dettachModel();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isEnemy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The other side is read with CheckUnityObject for type Avatar, so index 2 may hold
			// any Avatar, including another TankAvatar.
			Avatar other = (Avatar)ToLua.CheckUnityObject(L, 2, typeof(Avatar));
			bool b = tankAvatar.isEnemy(other);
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
	private static int canLockByPlayer(IntPtr L)
	{
		int result;
		try
		{
			// Takes three arguments counting the receiver, as in tank:canLockByPlayer(other,
			// true): the candidate Avatar followed by the excludeSelf flag.
			ToLua.CheckArgsCount(L, 3);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			Avatar t = (Avatar)ToLua.CheckUnityObject(L, 2, typeof(Avatar));
			bool excludeSelf = LuaDLL.luaL_checkboolean(L, 3);
			bool b = tankAvatar.canLockByPlayer(t, excludeSelf);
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
	private static int chrGetType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The string returned by chrGetType is pushed with lua_pushstring as one result.
			string s = tankAvatar.chrGetType();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int chrUpdatePaperdoll(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Takes only the receiver and pushes nothing.
			tankAvatar.chrUpdatePaperdoll();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkGetPaintTex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The texture is handed to ToLua.Push as a Unity object and returned as one value.
			Texture texture = tankAvatar.tnkGetPaintTex();
			ToLua.Push(L, texture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkEquipPaperdollUpdate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Takes only the receiver and pushes nothing.
			tankAvatar.tnkEquipPaperdollUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getHarmIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Index 2 is read with ToVector3 and not with a Check* reader, so it is converted
			// straight to a Vector3 before being passed to getHarmIndex.
			Vector3 position = ToLua.ToVector3(L, 2);
			int harmIndex = tankAvatar.getHarmIndex(position);
			// The computed index is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, harmIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getTurretTransform(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Returns the turret Transform as one Unity object value.
			Transform turretTransform = tankAvatar.getTurretTransform();
			ToLua.Push(L, turretTransform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_direction(IntPtr L)
	{
		int result;
		try
		{
			// Only the receiver is expected, and the direction is returned as a single Vector3.
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			Vector3 direction = tankAvatar.get_direction();
			ToLua.Push(L, direction);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int eqcGetCurTankEquips(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The Equip array goes back through the array overload of Push as a single result.
			Equip[] array = tankAvatar.eqcGetCurTankEquips();
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addMovePoints(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments counting the receiver: the list of points and the refreshSelf flag.
			ToLua.CheckArgsCount(L, 3);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Index 2 must already be a List<RoomTank.RoomMovePoint> object known to ToLua,
			// because CheckObject checks its type before the cast.
			List<RoomTank.RoomMovePoint> points = (List<RoomTank.RoomMovePoint>)ToLua.CheckObject(L, 2, typeof(List<RoomTank.RoomMovePoint>));
			bool refreshSelf = LuaDLL.luaL_checkboolean(L, 3);
			tankAvatar.addMovePoints(points, refreshSelf);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tkpResetPosition(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the receiver and pushes nothing.
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			tankAvatar.tkpResetPosition();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onHide(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The forceHide flag is passed straight through. What hiding does is decided by
			// TankAvatar.onHide.
			bool forceHide = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.onHide(forceHide);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int iFireTarget(IntPtr L)
	{
		int result;
		try
		{
			// Four arguments counting the receiver: target, targetTag and isStatic, as in
			// tank:iFireTarget(t, tag, false).
			ToLua.CheckArgsCount(L, 4);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// ToVarObject converts whatever Lua value sits at index 2 into a C# object without a
			// type check. Any kind of target gets through here, and its meaning is settled by
			// iFireTarget together with targetTag and isStatic.
			object target = ToLua.ToVarObject(L, 2);
			string targetTag = ToLua.CheckString(L, 3);
			bool isStatic = LuaDLL.luaL_checkboolean(L, 4);
			tankAvatar.iFireTarget(target, targetTag, isStatic);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onUpdateTank(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The RoomTank at index 2 is checked with CheckObject, not CheckUnityObject, because
			// it is passed as a plain ToLua object.
			RoomTank roomTank = (RoomTank)ToLua.CheckObject(L, 2, typeof(RoomTank));
			tankAvatar.onUpdateTank(roomTank);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkResetBuffs(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// checkVisible is forwarded as given, and the same flag appears again on tnkAddBuff.
			bool checkVisible = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.tnkResetBuffs(checkVisible);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkGetBuffDatas(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Returns the tank's BuffData objects as one array value. tnkGetBuffs below returns
			// strings instead.
			BuffData[] array = tankAvatar.tnkGetBuffDatas();
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkGetBuffs(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Pushed through the string-array overload of Push as one result.
			string[] array = tankAvatar.tnkGetBuffs();
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int resetCachePd(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The name is forwarded as given to resetCachePd, and nothing is returned.
			string name = ToLua.CheckString(L, 2);
			tankAvatar.resetCachePd(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkUpdateTankPD(IntPtr L)
	{
		int result;
		try
		{
			// Eight arguments counting the receiver. The Lua side must pass them in this order:
			// tankId, chassisId, turretId, isEquipDecTurret, anim, renew, enableCache, as in
			// tank:tnkUpdateTankPD(t, c, u, false, true, false, true). Swapping two strings or two
			// booleans is not detected, because each position only checks its type.
			ToLua.CheckArgsCount(L, 8);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			string tankId = ToLua.CheckString(L, 2);
			string chassisId = ToLua.CheckString(L, 3);
			string turretId = ToLua.CheckString(L, 4);
			bool isEquipDecTurret = LuaDLL.luaL_checkboolean(L, 5);
			bool anim = LuaDLL.luaL_checkboolean(L, 6);
			bool renew = LuaDLL.luaL_checkboolean(L, 7);
			bool enableCache = LuaDLL.luaL_checkboolean(L, 8);
			// The boolean result of the update is pushed back as the single return value.
			bool b = tankAvatar.tnkUpdateTankPD(tankId, chassisId, turretId, isEquipDecTurret, anim, renew, enableCache);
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
	private static int tankResetBuffParticle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Takes only the receiver and pushes nothing.
			tankAvatar.tankResetBuffParticle();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkBuffClean(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The add flag is forwarded as given, and nothing is returned.
			bool add = LuaDLL.luaL_checkboolean(L, 2);
			tankAvatar.tnkBuffClean(add);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tankSetParticleToModel(IntPtr L)
	{
		int result;
		try
		{
			// pName and mName are both strings, so only their position tells them apart on the Lua
			// side.
			ToLua.CheckArgsCount(L, 4);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			string pName = ToLua.CheckString(L, 2);
			string mName = ToLua.CheckString(L, 3);
			bool add = LuaDLL.luaL_checkboolean(L, 4);
			tankAvatar.tankSetParticleToModel(pName, mName, add);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkAddBuff(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The buff must already be a BuffData object known to ToLua. The checkVisible flag at
			// index 3 follows it.
			BuffData bData = (BuffData)ToLua.CheckObject(L, 2, typeof(BuffData));
			bool checkVisible = LuaDLL.luaL_checkboolean(L, 3);
			tankAvatar.tnkAddBuff(bData, checkVisible);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkRemoveBuff(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The id is read as a 64-bit integer. This matches the long values that tnkGetUserId
			// and teamId push back with tolua_pushint64, so an id taken from Lua can be passed
			// back in.
			long id = (long)LuaDLL.tolua_checkint64(L, 2);
			string tag = ToLua.CheckString(L, 3);
			tankAvatar.tnkRemoveBuff(id, tag);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkTriggerBuff(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// Same argument shape as tnkRemoveBuff: a 64-bit id followed by a string tag.
			long id = (long)LuaDLL.tolua_checkint64(L, 2);
			string tag = ToLua.CheckString(L, 3);
			tankAvatar.tnkTriggerBuff(id, tag);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int tnkGetUserId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TankAvatar tankAvatar = (TankAvatar)ToLua.CheckObject(L, 1, typeof(TankAvatar));
			// The user id is a long, so it goes back to Lua with tolua_pushint64 and not as an
			// ordinary number.
			long o = tankAvatar.tnkGetUserId();
			LuaDLL.tolua_pushint64(L, o);
			result = 1;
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
			// ToObject does no type check. A value that is not a Unity object makes the cast
			// throw, and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's == operator, so the comparison is by Unity object
			// identity, and a destroyed object compares equal to null.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_turretControl(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a missing receiver from other
		// failures. If index 1 is nil, obj stays null, the field read throws, and Lua gets
		// "attempt to index turretControl on a nil value" instead of the exception text.
		object obj = null;
		int result;
		try
		{
			// ToObject does not check the receiver's type. A non-TankAvatar at index 1 fails at
			// the cast, and that exception's message is reported.
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			TurretController o = tankAvatar.turretControl;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index turretControl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chassisControl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same pattern as get_turretControl: the receiver is fetched without a type check, and
			// a nil receiver gets its own message.
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			ChassisController o = tankAvatar.chassisControl;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index chassisControl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fireHandle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Returns the fire handle as one value, using the same nil-receiver handling as the
			// other instance getters.
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			FireControlEx o = tankAvatar.fireHandle;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fireHandle on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_movePoints(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			List<MovePointData> movePoints = tankAvatar.movePoints;
			// PushObject is used for this list and for curMovePoint_, where the Unity-typed fields
			// use the typed Push overloads.
			ToLua.PushObject(L, movePoints);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index movePoints on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curTankState(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			TankAvatar.TankState curTankState = tankAvatar.curTankState;
			// The enum goes out through Push as a TankState value, which is the form
			// set_curTankState reads back at index 2.
			ToLua.Push(L, curTankState);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curTankState on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curMovePoint_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			MovePointData curMovePoint_ = tankAvatar.curMovePoint_;
			// Pushed with PushObject like movePoints, as a single value.
			ToLua.PushObject(L, curMovePoint_);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curMovePoint_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attachModelObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Returns the attached ObjectCache as one value. It is set by set_attachModelObj.
			ObjectCache o = tankAvatar.attachModelObj;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index attachModelObj on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attachModelOffset(IntPtr L)
	{
		int result;
		try
		{
			// attachModelOffset is a static field, so index 1 is never read. Every tank reports
			// the same offset.
			ToLua.Push(L, TankAvatar.attachModelOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attachScaleSelf(IntPtr L)
	{
		int result;
		try
		{
			// Static like attachModelOffset: no receiver is read, and one shared Vector3 is
			// returned.
			ToLua.Push(L, TankAvatar.attachScaleSelf);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_attachScaleOther(IntPtr L)
	{
		int result;
		try
		{
			// Static and shared by all tanks. It is changed only through set_attachScaleOther, or
			// by C# code that writes the field directly.
			ToLua.Push(L, TankAvatar.attachScaleOther);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_paintTex_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Reads the instance field directly, unlike tnkGetPaintTex, which calls a method on
			// the tank.
			Texture paintTex_ = tankAvatar.paintTex_;
			ToLua.Push(L, paintTex_);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index paintTex_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_previewPoint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Returns the preview Transform as one value, using the same nil-receiver handling as
			// the other instance getters.
			Transform previewPoint = tankAvatar.previewPoint;
			ToLua.Push(L, previewPoint);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index previewPoint on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_teamId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// teamId is a long, so it is pushed as a 64-bit integer. Because it is registered
			// read-only, this getter is its only callback.
			long o = tankAvatar.teamId;
			LuaDLL.tolua_pushint64(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index teamId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_getTransform(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// getTransform is also read-only: Lua reads it as a field, and no setter callback
			// exists.
			Transform getTransform = tankAvatar.getTransform;
			ToLua.Push(L, getTransform);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index getTransform on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_turretControl(IntPtr L)
	{
		// Setters follow the getter pattern. Index 1 is the tank, and the new value is read from
		// index 2, as when Lua runs tank.turretControl = ctrl.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// CheckUnityObject checks that index 2 is a TurretController before the cast, so a
			// value of the wrong type ends in the catch.
			TurretController turretControl = (TurretController)ToLua.CheckUnityObject(L, 2, typeof(TurretController));
			tankAvatar.turretControl = turretControl;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index turretControl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chassisControl(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Same shape as set_turretControl, for the chassis controller.
			ChassisController chassisControl = (ChassisController)ToLua.CheckUnityObject(L, 2, typeof(ChassisController));
			tankAvatar.chassisControl = chassisControl;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index chassisControl on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fireHandle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// The value must be a FireControlEx Unity object. It replaces the field outright.
			FireControlEx fireHandle = (FireControlEx)ToLua.CheckUnityObject(L, 2, typeof(FireControlEx));
			tankAvatar.fireHandle = fireHandle;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fireHandle on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_movePoints(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// The whole list field is replaced by the object at index 2. Points in the previous
			// list are not merged in.
			List<MovePointData> movePoints = (List<MovePointData>)ToLua.CheckObject(L, 2, typeof(List<MovePointData>));
			tankAvatar.movePoints = movePoints;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index movePoints on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curTankState(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// CheckObject returns the enum boxed. It is unboxed as int and cast back to TankState,
			// an unboxing the runtime allows only when TankState's underlying type is int.
			TankAvatar.TankState curTankState = (TankAvatar.TankState)((int)ToLua.CheckObject(L, 2, typeof(TankAvatar.TankState)));
			tankAvatar.curTankState = curTankState;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curTankState on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curMovePoint_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Replaces the current move point with a MovePointData object from index 2.
			MovePointData curMovePoint_ = (MovePointData)ToLua.CheckObject(L, 2, typeof(MovePointData));
			tankAvatar.curMovePoint_ = curMovePoint_;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curMovePoint_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attachModelObj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Replaces the attached model cache. ObjectCache is checked as a Unity object.
			ObjectCache attachModelObj = (ObjectCache)ToLua.CheckUnityObject(L, 2, typeof(ObjectCache));
			tankAvatar.attachModelObj = attachModelObj;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index attachModelObj on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attachModelOffset(IntPtr L)
	{
		int result;
		try
		{
			// Writes a static field, so the new offset applies to every TankAvatar at once. Index
			// 1 is ignored, and index 2 holds the Vector3.
			Vector3 attachModelOffset = ToLua.ToVector3(L, 2);
			TankAvatar.attachModelOffset = attachModelOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attachScaleSelf(IntPtr L)
	{
		int result;
		try
		{
			// Static setter: changing the scale here affects all tanks, whichever one Lua assigned
			// it through.
			Vector3 attachScaleSelf = ToLua.ToVector3(L, 2);
			TankAvatar.attachScaleSelf = attachScaleSelf;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_attachScaleOther(IntPtr L)
	{
		int result;
		try
		{
			// Same static, shared behaviour as set_attachScaleSelf, for the other scale value.
			Vector3 attachScaleOther = ToLua.ToVector3(L, 2);
			TankAvatar.attachScaleOther = attachScaleOther;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_paintTex_(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Index 2 must be a Texture Unity object. It is stored directly in the field that
			// get_paintTex_ reads back.
			Texture paintTex_ = (Texture)ToLua.CheckUnityObject(L, 2, typeof(Texture));
			tankAvatar.paintTex_ = paintTex_;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index paintTex_ on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_previewPoint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TankAvatar tankAvatar = (TankAvatar)obj;
			// Replaces the preview point Transform with the Unity object at index 2, checked as a
			// Transform.
			Transform previewPoint = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			tankAvatar.previewPoint = previewPoint;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index previewPoint on a nil value" : e.Message);
		}
		return result;
	}
}
