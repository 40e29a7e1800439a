/// <summary>
/// The Text members Lua uses: text, which the Lua windows read and write.
/// </summary>
public class UnityEngine_UI_TextWrap
{
	/// <summary>
	/// BeginClass opens Text with MaskableGraphic as its Lua base, and every RegVar must come
	/// before EndClass closes the class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Text), typeof(UnityEngine.UI.MaskableGraphic), null);
		// Binds the Lua field name text to get_text for reads and set_text for writes.
		L.RegVar("text", new LuaInterface.LuaCSFunction(get_text), new LuaInterface.LuaCSFunction(set_text));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_text(System.IntPtr L)
	{
		try
		{
			UnityEngine.UI.Text obj = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.UI.Text));
			LuaInterface.LuaDLL.lua_pushstring(L, obj.text);
			// Returns 1 because exactly one value, the pushed string, is handed back to Lua.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, "attempt to index text on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_text(System.IntPtr L)
	{
		try
		{
			UnityEngine.UI.Text obj = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.UI.Text));
			// The string in slot 2 replaces the whole of Text.text; 0 is returned because a setter
			// pushes nothing back.
			obj.text = LuaInterface.ToLua.CheckString(L, 2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, "attempt to index text on a nil value");
		}
	}
}
