/// <summary>
/// The Localization calls Lua makes: Get, the text of a language key in the current language.
/// </summary>
public class LocalizationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Localization), typeof(System.Object), null);
		L.RegFunction("Get", new LuaInterface.LuaCSFunction(Get));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaInterface.LuaDLL.lua_pushstring(L, Localization.Get(LuaInterface.ToLua.CheckString(L, 1)));
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
