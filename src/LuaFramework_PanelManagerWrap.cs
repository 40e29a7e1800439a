/// <summary>
/// The PanelManager calls Lua makes (LuaUIManager opens and closes windows through them). Arguments
/// Lua leaves out, or passes as nil, take the C# defaults.
/// </summary>
public class LuaFramework_PanelManagerWrap
{
	/// <summary>
	/// Registers PanelManager as a Manager subclass with three instance calls, so Lua calls them
	/// with the colon syntax and the manager arrives in slot 1.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.PanelManager), typeof(Manager), null);
		L.RegFunction("CreatePanel", new LuaInterface.LuaCSFunction(CreatePanel));
		L.RegFunction("ShowPanel", new LuaInterface.LuaCSFunction(ShowPanel));
		L.RegFunction("ClosePanel", new LuaInterface.LuaCSFunction(ClosePanel));
		L.EndClass();
	}

	static T Opt<T>(System.IntPtr L, int idx, T def)
	{
		// lua_type gives LUA_TNONE, which is below LUA_TNIL, for slots past the top, and LUA_TNIL
		// for nil. So an omitted argument and an explicit nil both return def, and any other value
		// must convert to T.
		if (LuaInterface.LuaDLL.lua_type(L, idx) <= LuaInterface.LuaTypes.LUA_TNIL)
		{
			return def;
		}
		return (T)LuaInterface.ToLua.CheckObject(L, idx, typeof(T));
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreatePanel(System.IntPtr L)
	{
		try
		{
			// There is no count check here, so Lua may stop after the name in slot 2, and
			// arguments past slot 10 are ignored.
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// With only the manager and a name passed, slots 3 to 10 give null, null, null,
			// WT_WINDOW, 0, ZOOM, false and true.
			obj.CreatePanel(arg0, Opt<LuaInterface.LuaTable>(L, 3, null), Opt<System.Collections.IDictionary>(L, 4, null),
				Opt<LuaInterface.LuaTable>(L, 5, null), Opt(L, 6, WindowType.WT_WINDOW), Opt(L, 7, 0), Opt(L, 8, TweenType.ZOOM),
				Opt(L, 9, false), Opt(L, 10, true));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowPanel(System.IntPtr L)
	{
		try
		{
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Slots 3 to 7 default to null, null, null, true and false.
			obj.ShowPanel(arg0, Opt<LuaInterface.LuaTable>(L, 3, null), Opt<System.Collections.IDictionary>(L, 4, null),
				Opt<LuaInterface.LuaTable>(L, 5, null), Opt(L, 6, true), Opt(L, 7, false));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClosePanel(System.IntPtr L)
	{
		try
		{
			// Unlike the other two calls, ClosePanel needs exactly the manager and the name.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			obj.ClosePanel(LuaInterface.ToLua.CheckString(L, 2));
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
