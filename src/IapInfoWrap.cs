/*
 * Binds the IapInfo class into Lua so scripts can build instances with IapInfo.New and read or
 * write its eighteen fields as plain properties. Register opens a class table for IapInfo and
 * attaches the constructor, a __tostring metamethod and one getter and setter per field, then
 * closes the table. Every getter takes the receiver from Lua stack slot 1 and pushes exactly one
 * converted value. Every setter takes the receiver from slot 1 and a type-checked value from slot
 * 2, and pushes nothing. Each callback catches C# exceptions and hands them to toluaL_exception,
 * so failures surface as Lua errors.
 */
using System;
using LuaInterface;

public class IapInfoWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered between BeginClass and EndClass is attached to the IapInfo table,
		// so any new field or method binding must be added inside this pair.
		L.BeginClass(typeof(IapInfo), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(IapInfoWrap._CreateIapInfo));
		// Routes Lua's tostring on an IapInfo userdata through the shared ToLua.op_ToString
		// helper.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar binds one Lua-visible name to a getter and a setter. Scripts index by these
		// exact strings, so the mixed casing must stay as it is: Iapdollar and iapPriceDesc differ
		// in style from IapId.
		L.RegVar("IapId", new LuaCSFunction(IapInfoWrap.get_IapId), new LuaCSFunction(IapInfoWrap.set_IapId));
		L.RegVar("idx", new LuaCSFunction(IapInfoWrap.get_idx), new LuaCSFunction(IapInfoWrap.set_idx));
		L.RegVar("IapIcon", new LuaCSFunction(IapInfoWrap.get_IapIcon), new LuaCSFunction(IapInfoWrap.set_IapIcon));
		L.RegVar("Iapdollar", new LuaCSFunction(IapInfoWrap.get_Iapdollar), new LuaCSFunction(IapInfoWrap.set_Iapdollar));
		L.RegVar("IapItemno", new LuaCSFunction(IapInfoWrap.get_IapItemno), new LuaCSFunction(IapInfoWrap.set_IapItemno));
		L.RegVar("IapName", new LuaCSFunction(IapInfoWrap.get_IapName), new LuaCSFunction(IapInfoWrap.set_IapName));
		L.RegVar("Iapmoney", new LuaCSFunction(IapInfoWrap.get_Iapmoney), new LuaCSFunction(IapInfoWrap.set_Iapmoney));
		L.RegVar("iapPriceDesc", new LuaCSFunction(IapInfoWrap.get_iapPriceDesc), new LuaCSFunction(IapInfoWrap.set_iapPriceDesc));
		L.RegVar("IapOff", new LuaCSFunction(IapInfoWrap.get_IapOff), new LuaCSFunction(IapInfoWrap.set_IapOff));
		L.RegVar("IapDDCount", new LuaCSFunction(IapInfoWrap.get_IapDDCount), new LuaCSFunction(IapInfoWrap.set_IapDDCount));
		L.RegVar("currencyCode", new LuaCSFunction(IapInfoWrap.get_currencyCode), new LuaCSFunction(IapInfoWrap.set_currencyCode));
		L.RegVar("currencyValue", new LuaCSFunction(IapInfoWrap.get_currencyValue), new LuaCSFunction(IapInfoWrap.set_currencyValue));
		L.RegVar("currencySymbol", new LuaCSFunction(IapInfoWrap.get_currencySymbol), new LuaCSFunction(IapInfoWrap.set_currencySymbol));
		L.RegVar("sku", new LuaCSFunction(IapInfoWrap.get_sku), new LuaCSFunction(IapInfoWrap.set_sku));
		L.RegVar("skuDesc", new LuaCSFunction(IapInfoWrap.get_skuDesc), new LuaCSFunction(IapInfoWrap.set_skuDesc));
		L.RegVar("IapClientType", new LuaCSFunction(IapInfoWrap.get_IapClientType), new LuaCSFunction(IapInfoWrap.set_IapClientType));
		L.RegVar("vipexp", new LuaCSFunction(IapInfoWrap.get_vipexp), new LuaCSFunction(IapInfoWrap.set_vipexp));
		L.RegVar("isactive", new LuaCSFunction(IapInfoWrap.get_isactive), new LuaCSFunction(IapInfoWrap.set_isactive));
		L.EndClass();
	}

	/// <summary>
	/// Like every callback here, this is marked MonoPInvokeCallback so the native Lua runtime can
	/// call it on ahead-of-time compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateIapInfo(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts the arguments, and New accepts exactly one argument of any Lua
			// type. ToVarObject converts it, and the IapInfo(object) constructor decides what to
			// do with it. IapInfo.New() or IapInfo.New(a, b) raises the ctor error instead.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				object arg = ToLua.ToVarObject(L, 1);
				IapInfo obj = new IapInfo(arg);
				// PushObject wraps the new instance as userdata for Lua, and result 1 tells Lua
				// that one return value is on the stack.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// luaL_throw raises the Lua error, and its return value becomes the result, the
				// same way the catch path returns.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: IapInfo.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// This is the getter for IapId, and all getters share its shape. obj is declared before try so
	/// the catch can tell which failure happened. A null receiver reaches the property access and
	/// throws, which gives the nil-index message. A receiver that is not an IapInfo fails the cast
	/// with obj still set, so that exception's own message is reported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Slot 1 holds the receiver, which Lua supplies when a script reads item.IapId.
			obj = ToLua.ToObject(L, 1);
			// This is a hard cast, not as, so a userdata of another type fails here with
			// InvalidCastException rather than becoming null.
			IapInfo iapInfo = (IapInfo)obj;
			string iapId = iapInfo.IapId;
			LuaDLL.lua_pushstring(L, iapId);
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the exception into a Lua error, and its return value is
			// passed back unchanged as the callback's result.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapId on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Returns idx as a Lua integer; an int passes through lua_pushinteger without any rounding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_idx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int idx = iapInfo.idx;
			LuaDLL.lua_pushinteger(L, idx);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index idx on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Reads IapIcon as a string, following the same pattern as get_IapId.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapIcon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapIcon = iapInfo.IapIcon;
			LuaDLL.lua_pushstring(L, iapIcon);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapIcon on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Iapdollar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			float iapdollar = iapInfo.Iapdollar;
			// The stored float is widened to double for Lua. A value set from 0.1 therefore reads
			// back as about 0.10000000149, the nearest float, and not as 0.1.
			LuaDLL.lua_pushnumber(L, (double)iapdollar);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Iapdollar on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// IapItemno is a string in C#, so Lua receives a string even when it holds digits; compare it
	/// with strings, not with numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapItemno(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapItemno = iapInfo.IapItemno;
			LuaDLL.lua_pushstring(L, iapItemno);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapItemno on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes IapName as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapName = iapInfo.IapName;
			LuaDLL.lua_pushstring(L, iapName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapName on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Iapmoney is an int, unlike Iapdollar, so it reaches Lua as a whole number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Iapmoney(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int iapmoney = iapInfo.Iapmoney;
			LuaDLL.lua_pushinteger(L, iapmoney);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Iapmoney on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes iapPriceDesc as a string; the registered name starts with a lower-case letter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iapPriceDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapPriceDesc = iapInfo.iapPriceDesc;
			LuaDLL.lua_pushstring(L, iapPriceDesc);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index iapPriceDesc on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// IapOff is stored as an int and pushed as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapOff(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int iapOff = iapInfo.IapOff;
			LuaDLL.lua_pushinteger(L, iapOff);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapOff on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes IapDDCount as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapDDCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int iapDDCount = iapInfo.IapDDCount;
			LuaDLL.lua_pushinteger(L, iapDDCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapDDCount on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes currencyCode as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currencyCode(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string currencyCode = iapInfo.currencyCode;
			LuaDLL.lua_pushstring(L, currencyCode);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencyCode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currencyValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			float num = iapInfo.currencyValue;
			// This widens float to double in the same way as get_Iapdollar. A currencyValue set to
			// 19.99 reads back as roughly 19.9899997711, because the setter stored it as a float.
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencyValue on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes currencySymbol as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currencySymbol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string currencySymbol = iapInfo.currencySymbol;
			LuaDLL.lua_pushstring(L, currencySymbol);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencySymbol on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes sku as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sku(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string sku = iapInfo.sku;
			LuaDLL.lua_pushstring(L, sku);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sku on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes skuDesc as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skuDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string skuDesc = iapInfo.skuDesc;
			LuaDLL.lua_pushstring(L, skuDesc);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index skuDesc on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// IapClientType is a string field, not a number, and is pushed as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IapClientType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapClientType = iapInfo.IapClientType;
			LuaDLL.lua_pushstring(L, iapClientType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapClientType on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Pushes vipexp as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vipexp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int vipexp = iapInfo.vipexp;
			LuaDLL.lua_pushinteger(L, vipexp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vipexp on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// isactive is an int, not a bool. In Lua every number, including 0, counts as true, so scripts
	/// must compare it with a number rather than test it directly in a condition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isactive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			int isactive = iapInfo.isactive;
			LuaDLL.lua_pushinteger(L, isactive);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isactive on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// This is the setter for IapId, and all setters share its shape. The receiver is fetched first
	/// so the catch knows obj, then the value at slot 2 is type-checked. Result 0 tells Lua that
	/// nothing was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// CheckString validates slot 2 before the field changes, so a rejected value leaves
			// the object untouched.
			string iapId = ToLua.CheckString(L, 2);
			iapInfo.IapId = iapId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_idx(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// luaL_checknumber rejects non-numeric values. The cast from double to int drops the
			// fraction toward zero, so 5.9 stores 5 and -5.9 stores -5.
			int idx = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.idx = idx;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index idx on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into IapIcon.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapIcon(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapIcon = ToLua.CheckString(L, 2);
			iapInfo.IapIcon = iapIcon;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapIcon on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Iapdollar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// Narrowing to float keeps about seven significant digits. 1234567.89 is stored as
			// 1234567.875, and get_Iapdollar later returns that value.
			float iapdollar = (float)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.Iapdollar = iapdollar;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Iapdollar on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into IapItemno.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapItemno(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapItemno = ToLua.CheckString(L, 2);
			iapInfo.IapItemno = iapItemno;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapItemno on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into IapName.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapName = ToLua.CheckString(L, 2);
			iapInfo.IapName = iapName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Iapmoney(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// Truncates the same way as set_idx, so 99.5 stores 99.
			int iapmoney = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.Iapmoney = iapmoney;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Iapmoney on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into iapPriceDesc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iapPriceDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapPriceDesc = ToLua.CheckString(L, 2);
			iapInfo.iapPriceDesc = iapPriceDesc;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index iapPriceDesc on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapOff(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// Truncates to int like the other integer setters, so 12.7 stores 12.
			int iapOff = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.IapOff = iapOff;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapOff on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapDDCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// IapDDCount is truncated the same way, so -0.5 stores 0.
			int iapDDCount = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.IapDDCount = iapDDCount;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapDDCount on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into currencyCode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currencyCode(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string currencyCode = ToLua.CheckString(L, 2);
			iapInfo.currencyCode = currencyCode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencyCode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currencyValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// Rounds to the nearest float before storing, so 19.99 becomes 19.9899997711, and
			// get_currencyValue returns that value.
			float currencyValue = (float)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.currencyValue = currencyValue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencyValue on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into currencySymbol.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currencySymbol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string currencySymbol = ToLua.CheckString(L, 2);
			iapInfo.currencySymbol = currencySymbol;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index currencySymbol on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into sku; the getter returns it unchanged, since strings need no
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sku(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string sku = ToLua.CheckString(L, 2);
			iapInfo.sku = sku;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sku on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into skuDesc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skuDesc(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string skuDesc = ToLua.CheckString(L, 2);
			iapInfo.skuDesc = skuDesc;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index skuDesc on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Stores a checked string into IapClientType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IapClientType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			string iapClientType = ToLua.CheckString(L, 2);
			iapInfo.IapClientType = iapClientType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IapClientType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vipexp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// vipexp is truncated toward zero, so 150.9 stores 150.
			int vipexp = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.vipexp = vipexp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vipexp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isactive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			IapInfo iapInfo = (IapInfo)obj;
			// A Lua boolean fails luaL_checknumber because this field accepts only numbers, and a
			// fractional value such as 0.9 truncates to 0.
			int isactive = (int)LuaDLL.luaL_checknumber(L, 2);
			iapInfo.isactive = isactive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isactive on a nil value" : e.Message);
		}
		return result;
	}
}
