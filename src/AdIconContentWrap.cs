/// <summary>
/// Exposes AdIconContent to Lua through tolua. Register declares the class with MonoBehaviour as
/// its Lua base type. It then binds two methods, an equality metamethod, the shared tostring
/// metamethod and eight fields as getter/setter pairs. Each binding is a static callback that reads
/// its arguments from the Lua stack, with the instance in slot 1. It calls or assigns the C#
/// member, pushes any result and returns how many values it pushed. Exceptions are caught in every
/// callback and turned into Lua errors through toluaL_exception.
/// </summary>
public class AdIconContentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass must come before any RegFunction or RegVar, and EndClass must close it.
		// Naming MonoBehaviour as the base means members not bound here are looked up on the base
		// type's Lua class.
		L.BeginClass(typeof(AdIconContent), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("uiRefresh", new LuaInterface.LuaCSFunction(uiRefresh));
		L.RegFunction("ActiveGotoBtn", new LuaInterface.LuaCSFunction(ActiveGotoBtn));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar binds a Lua field name to a getter and a setter. Lua code reads and writes
		// obj.AdActiveIcon as a plain field, while each access runs the matching callback below.
		L.RegVar("AdActiveIcon", new LuaInterface.LuaCSFunction(get_AdActiveIcon), new LuaInterface.LuaCSFunction(set_AdActiveIcon));
		L.RegVar("curmethod", new LuaInterface.LuaCSFunction(get_curmethod), new LuaInterface.LuaCSFunction(set_curmethod));
		L.RegVar("InitComponentParent", new LuaInterface.LuaCSFunction(get_InitComponentParent), new LuaInterface.LuaCSFunction(set_InitComponentParent));
		L.RegVar("textprefab", new LuaInterface.LuaCSFunction(get_textprefab), new LuaInterface.LuaCSFunction(set_textprefab));
		L.RegVar("btnprefab", new LuaInterface.LuaCSFunction(get_btnprefab), new LuaInterface.LuaCSFunction(set_btnprefab));
		L.RegVar("Timepart", new LuaInterface.LuaCSFunction(get_Timepart), new LuaInterface.LuaCSFunction(set_Timepart));
		L.RegVar("TimeCount", new LuaInterface.LuaCSFunction(get_TimeCount), new LuaInterface.LuaCSFunction(set_TimeCount));
		L.RegVar("MaskIcon", new LuaInterface.LuaCSFunction(get_MaskIcon), new LuaInterface.LuaCSFunction(set_MaskIcon));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int uiRefresh(System.IntPtr L)
	{
		try
		{
			// Exactly three slots are accepted: the instance plus two arguments. A call written
			// with dot syntax instead of colon syntax leaves out the instance and fails this
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			AdIconContent obj = (AdIconContent)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdIconContent));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Read through tolua's int64 check rather than as a plain Lua number, because the C#
			// parameter is a long.
			long arg1 = LuaInterface.LuaDLL.tolua_checkint64(L, 3);
			// Argument order follows the C# signature: slot 2 becomes the string and slot 3 the
			// long.
			obj.uiRefresh(arg0, arg1);
			// Zero tells Lua the call returns no values.
			return 0;
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error raised in the calling script instead of
			// letting it unwind through the native Lua frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ActiveGotoBtn(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected, so any extra argument is reported as an error rather
			// than ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			AdIconContent obj = (AdIconContent)LuaInterface.ToLua.CheckObject(L, 1, typeof(AdIconContent));
			obj.ActiveGotoBtn();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A nil operand becomes null, and an operand that is not
			// a UnityEngine.Object throws on the cast and surfaces as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal to
			// nil, and two handles to the same object compare equal.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean result is left on the stack for the == expression.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AdActiveIcon(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			// Getters skip the argument-count and type checks; slot 1 holds the receiver of the
			// field access.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A receiver of the wrong type throws InvalidCastException here and is reported with
			// that exception's message. A nil receiver passes the cast as null and only throws
			// when the field is read.
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.UI.Image ret = obj.AdActiveIcon;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// Example: reading x.AdActiveIcon while x is nil gives "attempt to index AdActiveIcon
			// on a nil value", matching Lua's own wording for indexing nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AdActiveIcon on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_curmethod(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			Callback ret = obj.curmethod;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curmethod on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_InitComponentParent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.Transform ret = obj.InitComponentParent;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index InitComponentParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_textprefab(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject ret = obj.textprefab;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textprefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_btnprefab(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject ret = obj.btnprefab;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index btnprefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Timepart(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject ret = obj.Timepart;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Timepart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TimeCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.UI.Text ret = obj.TimeCount;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TimeCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MaskIcon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			// Lua reads of MaskIcon come here, while assignments go to set_MaskIcon further down.
			UnityEngine.GameObject ret = obj.MaskIcon;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaskIcon on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AdActiveIcon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			// Setters check slot 2 against the field's own type with CheckUnityObject, so
			// assigning a value of another type raises a Lua error.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			// The assignment runs only after both the receiver and the value have been read, so a
			// failure in either leaves the field unchanged.
			obj.AdActiveIcon = arg0;
			// Zero values are returned, since a Lua assignment statement expects no result.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AdActiveIcon on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_curmethod(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			Callback arg0 = null;
			// The Lua type of slot 2 decides how the value becomes a Callback.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 // When slot 2 is not a Lua function, it must already be a Callback object, for
				 // example one read earlier through curmethod, or CheckObject fails.
				 arg0 = (Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped by DelegateFactory into a Callback that runs that Lua
				// function when the C# side invokes curmethod.
				arg0 = DelegateFactory.CreateDelegate(typeof(Callback), func) as Callback;
			}

			obj.curmethod = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index curmethod on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_InitComponentParent(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			// InitComponentParent is typed as a Transform, so a GameObject passed from Lua is
			// rejected here rather than converted.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.InitComponentParent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index InitComponentParent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_textprefab(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.textprefab = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index textprefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_btnprefab(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.btnprefab = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index btnprefab on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Timepart(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			// Timepart, MaskIcon and the two prefab fields take a GameObject, while TimeCount
			// takes a Text and AdActiveIcon an Image; each setter checks against its own field
			// type.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.Timepart = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Timepart on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TimeCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.TimeCount = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TimeCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MaskIcon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			AdIconContent obj = (AdIconContent)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// Reachable from Lua only through the MaskIcon entry that Register adds with RegVar.
			obj.MaskIcon = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaskIcon on a nil value" : e.Message);
		}
	}
}
