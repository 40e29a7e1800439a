/// <summary>
/// LuaUICacheObject.Awake calls "{LuaControllerClass}.New(go, transform, cacheObject)", and its
/// SetLuaTable override only stores the table: the Lua controller binds itself through
/// cacheObject:SetLuaTable(self), found here by LuaUICacheObject through its base class. getUIElement(name, type)
/// gives the part's element of that name from its prefab's uiElements (type 3: its text, 0: its game object, ...).
/// </summary>
public class LuaFramework_LuaCommonUIWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaCommonUI), typeof(ObjectCache), null);
		L.RegFunction("SetLuaTable", new LuaInterface.LuaCSFunction(SetLuaTable));
		L.RegFunction("getUIElement", new LuaInterface.LuaCSFunction(getUIElement));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetLuaTable(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaCommonUI obj = (LuaFramework.LuaCommonUI)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaCommonUI));
			LuaInterface.LuaTable arg0 = LuaInterface.ToLua.CheckLuaTable(L, 2);
			obj.SetLuaTable(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getUIElement(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaCommonUI obj = (LuaFramework.LuaCommonUI)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaCommonUI));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaInterface.ToLua.Push(L, obj.getUIElement(arg0, arg1));
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
