/// <summary>
/// Exposes DamageDirHelper to Lua through ToLua, registered as a subclass of MonoBehaviour with a
/// Show method, an equality and a tostring metamethod, and a damageDir property. Register opens the
/// class with BeginClass, binds each callback, then closes it with EndClass. Each callback reads
/// its arguments from the Lua stack, calls into the C# object, pushes any result, and returns how
/// many values it pushed. Exceptions are caught and passed to toluaL_exception so that they surface
/// as Lua errors.
/// </summary>
public class DamageDirHelperWrap
{
	public DamageDirHelperWrap() {
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DamageDirHelper), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Show", new LuaInterface.LuaCSFunction(Show));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("damageDir", new LuaInterface.LuaCSFunction(get_damageDir), new LuaInterface.LuaCSFunction(set_damageDir));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Show(System.IntPtr L)
	{
		try
		{
			// A colon call such as helper:Show(a, b) puts self at index 1, so exactly three stack
			// values are required.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DamageDirHelper obj = (DamageDirHelper)LuaInterface.ToLua.CheckObject(L, 1, typeof(DamageDirHelper));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Transform));
			obj.Show(arg0, arg1);
			// Show returns nothing to Lua, so zero values are pushed.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here, so a value that is not a UnityEngine.Object fails
			// at the cast and goes to the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded equality rather than plain reference
			// comparison.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_damageDir(System.IntPtr L)
	{
		// The value is declared outside the try so that the catch can tell a nil self apart from
		// other failures.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DamageDirHelper obj = (DamageDirHelper)o;
			UnityEngine.UI.Image ret = obj.damageDir;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// For example, calling helper.damageDir on a nil helper gives the nil-index message
			// rather than the raw exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index damageDir on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_damageDir(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			DamageDirHelper obj = (DamageDirHelper)o;
			// The new value must be an Image.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.damageDir = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index damageDir on a nil value" : e.Message);
		}
	}
}
