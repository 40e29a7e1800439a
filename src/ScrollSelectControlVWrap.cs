/// <summary>
/// Exposes ScrollSelectControlV to Lua: Register adds two methods, an equality metamethod, a string
/// conversion and six read-write fields to the Lua state. Every callback takes the raw Lua state
/// pointer and reads its arguments from stack slots, with the instance in slot 1 and any value in
/// slot 2. It then calls into the component or reads or writes a field, pushes any result, and
/// returns how many values it pushed. Each callback catches exceptions and hands them to
/// toluaL_exception, so a C# failure reaches the Lua caller as a Lua error.
/// </summary>
public class ScrollSelectControlVWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The class is registered with MonoBehaviour as its base type, and every RegFunction and
		// RegVar call must come between BeginClass and EndClass to land on this class.
		L.BeginClass(typeof(ScrollSelectControlV), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("onClean", onClean);
		L.RegFunction("UpdateScrollRectPositionV", UpdateScrollRectPositionV);
		// Equality is routed through UnityEngine.Object's == operator, not through a comparison of
		// the Lua-side handles.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter, which receives the instance in slot 1, with a setter, which
		// also receives the new value in slot 2.
		L.RegVar("anchorType", get_anchorType, set_anchorType);
		L.RegVar("cellhalfHigh", get_cellhalfHigh, set_cellhalfHigh);
		L.RegVar("scrollRect", get_scrollRect, set_scrollRect);
		L.RegVar("toPos", get_toPos, set_toPos);
		L.RegVar("curIdx", get_curIdx, set_curIdx);
		L.RegVar("allCount", get_allCount, set_allCount);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int onClean(System.IntPtr L)
	{
		try
		{
			// Two arguments are required because a colon call such as obj:onClean(x) passes the
			// instance as slot 1 and the number as slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollSelectControlV obj = (ScrollSelectControlV)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollSelectControlV));
			// luaL_checknumber raises a Lua error if slot 2 is not a number, and the Lua double is
			// narrowed to float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.onClean(arg0);
			// Returning 0 tells Lua that no values were pushed back.
			return 0;
		}
		catch(System.Exception e)
		{
			// The exception becomes a Lua error instead of escaping through the native callback
			// boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateScrollRectPositionV(System.IntPtr L)
	{
		try
		{
			// Has the same argument shape as onClean: the instance and one number.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ScrollSelectControlV obj = (ScrollSelectControlV)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScrollSelectControlV));
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateScrollRectPositionV(arg0);
			return 0;
		}
		catch(System.Exception e)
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
			// ToObject does no type check, so a non-Unity value fails at this cast with
			// InvalidCastException, which the catch below turns into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Two different Lua handles to the same component compare true here, because the
			// comparison is made on the C# objects.
			bool o = arg0 == arg1;
			// Pushes exactly one boolean, which matches the return count of 1.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_anchorType(System.IntPtr L)
	{
		// o is declared outside the try so the catch can see it. If the receiver was nil, o stays
		// null, reading the field throws NullReferenceException, and the catch reports "attempt to
		// index anchorType on a nil value" instead of the raw exception text.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			ScrollSelectControlV.AnchorType ret = obj.anchorType;
			// The enum value is pushed through ToLua.Push, not as a plain number.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index anchorType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_cellhalfHigh(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			float ret = obj.cellhalfHigh;
			// The float is widened to a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellhalfHigh on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_scrollRect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			UnityEngine.UI.ScrollRect ret = obj.scrollRect;
			// The ScrollRect is pushed as a Unity object reference.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scrollRect on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_toPos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			float ret = obj.toPos;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toPos on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_curIdx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			int ret = obj.curIdx;
			// curIdx is an int, so it goes to Lua as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curIdx on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_allCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			float ret = obj.allCount;
			// allCount is a float and is pushed as a number, unlike the integer curIdx.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_anchorType(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			// CheckObject against the enum type raises an error when slot 2 holds a value of
			// another type.
			ScrollSelectControlV.AnchorType arg0 = (ScrollSelectControlV.AnchorType)LuaInterface.ToLua.CheckObject(L, 2, typeof(ScrollSelectControlV.AnchorType));
			obj.anchorType = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index anchorType on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_cellhalfHigh(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.cellhalfHigh = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cellhalfHigh on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_scrollRect(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			// CheckUnityObject requires slot 2 to be a ScrollRect.
			UnityEngine.UI.ScrollRect arg0 = (UnityEngine.UI.ScrollRect)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
			obj.scrollRect = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index scrollRect on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_toPos(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.toPos = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index toPos on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_curIdx(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			// The cast truncates toward zero, so 2.7 stores 2 and -1.5 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.curIdx = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curIdx on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_allCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ScrollSelectControlV obj = (ScrollSelectControlV)o;
			// allCount keeps fractional input, so 3.5 is stored as 3.5.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.allCount = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allCount on a nil value" : e.Message);
		}
	}
}
