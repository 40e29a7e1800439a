/// <summary>
/// Exposes the PVPPanelItem component to Lua through the tolua runtime. Register opens a Lua class
/// for the type, binds two instance methods, an equality metamethod, a string metamethod and a
/// getter/setter pair for each of sixteen fields, then closes the class. Every bound function is a
/// static callback that receives only the Lua state pointer and reads its arguments from stack
/// slots: slot 1 is the PVPPanelItem and slot 2 is the argument or new value. Each callback returns
/// how many results it pushed; getters push one, while setters and the two methods push none. Every
/// callback catches its own exceptions and hands them to toluaL_exception.
/// </summary>
public class PVPPanelItemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming MonoBehaviour as the base type makes the Lua class inherit from the MonoBehaviour
		// binding. Every Reg call below attaches to this open class, so they must come between
		// BeginClass and EndClass.
		L.BeginClass(typeof(PVPPanelItem), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnClick", new LuaInterface.LuaCSFunction(OnClick));
		L.RegFunction("SuperWeaponNotice", new LuaInterface.LuaCSFunction(SuperWeaponNotice));
		// __eq is the Lua equality metamethod, so comparing two wrapped objects with == in Lua
		// runs op_Equality instead of comparing the userdata themselves.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		// __tostring reuses tolua's shared formatter instead of a callback of its own.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter under the member's exact C# name. Lua reads
		// item.BuffTime and assigns item.BuffTime = 2 through the callbacks below, and names such
		// as dd, isTur and isCD_ are exposed exactly as written.
		L.RegVar("BuffCountText", new LuaInterface.LuaCSFunction(get_BuffCountText), new LuaInterface.LuaCSFunction(set_BuffCountText));
		L.RegVar("BuffIcon", new LuaInterface.LuaCSFunction(get_BuffIcon), new LuaInterface.LuaCSFunction(set_BuffIcon));
		L.RegVar("BuffBtn", new LuaInterface.LuaCSFunction(get_BuffBtn), new LuaInterface.LuaCSFunction(set_BuffBtn));
		L.RegVar("cdComponent", new LuaInterface.LuaCSFunction(get_cdComponent), new LuaInterface.LuaCSFunction(set_cdComponent));
		L.RegVar("itemIdx", new LuaInterface.LuaCSFunction(get_itemIdx), new LuaInterface.LuaCSFunction(set_itemIdx));
		L.RegVar("dd", new LuaInterface.LuaCSFunction(get_dd), new LuaInterface.LuaCSFunction(set_dd));
		L.RegVar("numbg", new LuaInterface.LuaCSFunction(get_numbg), new LuaInterface.LuaCSFunction(set_numbg));
		L.RegVar("inputBindKey", new LuaInterface.LuaCSFunction(get_inputBindKey), new LuaInterface.LuaCSFunction(set_inputBindKey));
		L.RegVar("isTur", new LuaInterface.LuaCSFunction(get_isTur), new LuaInterface.LuaCSFunction(set_isTur));
		L.RegVar("uieffectObj", new LuaInterface.LuaCSFunction(get_uieffectObj), new LuaInterface.LuaCSFunction(set_uieffectObj));
		L.RegVar("cdTx", new LuaInterface.LuaCSFunction(get_cdTx), new LuaInterface.LuaCSFunction(set_cdTx));
		L.RegVar("uiPosition", new LuaInterface.LuaCSFunction(get_uiPosition), new LuaInterface.LuaCSFunction(set_uiPosition));
		L.RegVar("isCD_", new LuaInterface.LuaCSFunction(get_isCD_), new LuaInterface.LuaCSFunction(set_isCD_));
		L.RegVar("shopno", new LuaInterface.LuaCSFunction(get_shopno), new LuaInterface.LuaCSFunction(set_shopno));
		L.RegVar("itemNo", new LuaInterface.LuaCSFunction(get_itemNo), new LuaInterface.LuaCSFunction(set_itemNo));
		L.RegVar("BuffTime", new LuaInterface.LuaCSFunction(get_BuffTime), new LuaInterface.LuaCSFunction(set_BuffTime));
		// EndClass closes the class opened by BeginClass and has to follow the last registration.
		L.EndClass();
	}

	/// <summary>
	/// This attribute marks the method as a native-callable callback, which ahead-of-time compiled
	/// platforms need before a static method can be handed to the Lua runtime as a function
	/// pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OnClick(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted: the instance, as passed by a call like
			// item:OnClick(). Any other count fails before the instance is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 holds a PVPPanelItem. The property callbacks below
			// differ: they take slot 1 with ToObject and rely on the cast to reject wrong types.
			PVPPanelItem obj = (PVPPanelItem)LuaInterface.ToLua.CheckObject(L, 1, typeof(PVPPanelItem));
			obj.OnClick();
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			// The exception is converted into a Lua error here instead of propagating out of the
			// callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SuperWeaponNotice(System.IntPtr L)
	{
		try
		{
			// Two arguments are required, the instance and the flag, as in
			// item:SuperWeaponNotice(true).
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PVPPanelItem obj = (PVPPanelItem)LuaInterface.ToLua.CheckObject(L, 1, typeof(PVPPanelItem));
			// The flag is read from slot 2 with luaL_checkboolean, the same reader that set_isTur
			// and set_isCD_ use.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SuperWeaponNotice(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands come from ToObject and are cast to UnityEngine.Object. A value that is
			// not a UnityEngine.Object makes the cast throw and ends in the catch, while a Lua nil
			// becomes null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This is Unity's overloaded == operator, under which a destroyed object compares
			// equal to null. A wrapped component that has been destroyed therefore equals nil from
			// Lua's side.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean result is left on the stack.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffCountText(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can tell a nil receiver apart from other
		// failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 was nil, o is null and the cast still succeeds, so the failure comes on
			// the next line as a NullReferenceException on the field read. A value of another type
			// fails here with an InvalidCastException instead.
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Text ret = obj.BuffCountText;
			// Push hands the Text component to Lua, and the return value of 1 reports that single
			// result.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// For example, reading BuffCountText on a nil item reports "attempt to index
			// BuffCountText on a nil value". A receiver of the wrong type reports the cast
			// exception's own message. Every getter and setter below uses this same message
			// pattern with its own field name.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffCountText on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffIcon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Image ret = obj.BuffIcon;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffIcon on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Button ret = obj.BuffBtn;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffBtn on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_cdComponent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// CDComponent goes through the same Push path as the UI components above.
			CDComponent ret = obj.cdComponent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdComponent on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_itemIdx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			int ret = obj.itemIdx;
			// itemIdx goes out as a Lua integer, but set_itemIdx reads it back as a general number
			// and truncates it.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemIdx on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_dd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.GameObject ret = obj.dd;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dd on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_numbg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Image ret = obj.numbg;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index numbg on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_inputBindKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			string ret = obj.inputBindKey;
			// Strings are pushed with lua_pushstring rather than through ToLua.Push as the object
			// fields are. shopno and itemNo follow the same path.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inputBindKey on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isTur(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			bool ret = obj.isTur;
			// Booleans go out as native Lua booleans; isCD_ does the same.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isTur on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_uieffectObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.GameObject ret = obj.uieffectObj;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uieffectObj on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_cdTx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Text ret = obj.cdTx;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdTx on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_uiPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.Vector2[] ret = obj.uiPosition;
			// The whole Vector2 array is pushed as a single value, and set_uiPosition accepts the
			// matching shape back.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uiPosition on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isCD_(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			bool ret = obj.isCD_;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isCD_ on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_shopno(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			string ret = obj.shopno;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shopno on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_itemNo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			string ret = obj.itemNo;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemNo on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			float ret = obj.BuffTime;
			// The float widens to double for Lua, so a stored 0.1f reads back as about
			// 0.100000001490116 rather than 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffTime on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffCountText(System.IntPtr L)
	{
		// Setters have the same shape as the getters, with slot 1 as the receiver and slot 2 as
		// the new value. They return 0 because nothing is pushed back to Lua.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// CheckUnityObject requires slot 2 to be a UnityEngine.UI.Text. Because this check
			// runs before the assignment, a rejected value leaves the field unchanged. If the
			// receiver is nil, the value is still checked first and the NullReferenceException
			// comes at the assignment; the catch then reports the nil receiver by field name.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.BuffCountText = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffCountText on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffIcon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// The same type check applies to each component setter, here requiring a
			// UnityEngine.UI.Image. numbg is checked against Image as well, while BuffBtn requires
			// a Button.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.BuffIcon = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffIcon on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			obj.BuffBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffBtn on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_cdComponent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// The value must be a CDComponent before it replaces the current reference.
			CDComponent arg0 = (CDComponent)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(CDComponent));
			obj.cdComponent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdComponent on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_itemIdx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// luaL_checknumber returns a double, and the C# cast truncates toward zero. For
			// example, 3.7 stores 3 and -2.9 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.itemIdx = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemIdx on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_dd(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// dd and uieffectObj both require a GameObject in slot 2.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.dd = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dd on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_numbg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.numbg = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index numbg on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_inputBindKey(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// CheckString reads slot 2 as the new key string. set_shopno and set_itemNo use the
			// same call.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.inputBindKey = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index inputBindKey on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isTur(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// The new value must pass luaL_checkboolean before the field is assigned.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isTur = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isTur on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_uieffectObj(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.uieffectObj = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uieffectObj on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_cdTx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.cdTx = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cdTx on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_uiPosition(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// CheckObjectArray converts slot 2 into a Vector2 array, and the field is then set to
			// that array.
			UnityEngine.Vector2[] arg0 = LuaInterface.ToLua.CheckObjectArray<UnityEngine.Vector2>(L, 2);
			obj.uiPosition = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uiPosition on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isCD_(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// As in set_isTur, a non-boolean slot 2 throws before the assignment, so the previous
			// isCD_ value stays in place.
			obj.isCD_ = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isCD_ on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_shopno(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.shopno = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shopno on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_itemNo(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.itemNo = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index itemNo on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PVPPanelItem obj = (PVPPanelItem)o;
			// The double from luaL_checknumber narrows to float, which keeps only about seven
			// significant digits. For example, 1.23456789 is stored as 1.2345679.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.BuffTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffTime on a nil value" : e.Message);
		}
	}
}
