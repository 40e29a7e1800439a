/// <summary>
/// The LuaHelper calls Lua makes: LuaUIManager reaches the PanelManager through GetPanelManager.
/// </summary>
public class LuaFramework_LuaHelperWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LuaHelper");
		L.RegFunction("GetPanelManager", new LuaInterface.LuaCSFunction(GetPanelManager));
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPanelManager(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaInterface.ToLua.Push(L, LuaFramework.LuaHelper.GetPanelManager());
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
