/// <summary>
/// The LuaWindow calls a Lua window's controller makes: getUIElement(name, type) gives the window's element of that
/// name from its prefab's uiElements (type: 0 game object, 3 text, 4 image, 5 button, ...; see UIElementType).
/// </summary>
public class LuaFramework_LuaWindowWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaWindow), typeof(Window), null);
		L.RegFunction("getUIElement", new LuaInterface.LuaCSFunction(getUIElement));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getUIElement(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaWindow obj = (LuaFramework.LuaWindow)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaWindow));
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
