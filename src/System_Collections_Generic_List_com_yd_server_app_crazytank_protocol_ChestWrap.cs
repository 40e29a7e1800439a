/// <summary>
/// Exposes List&lt;Chest&gt; to Lua under the name List_com_yd_server_app_crazytank_protocol_Chest.
/// Player.plyLogin and NetResponseBase.nrbResponseBaseChange hand such a list to ChestCaster.Update, which
/// reads it as list.Count and list[i]; indices are zero-based, as List's own.
/// </summary>
public class System_Collections_Generic_List_com_yd_server_app_crazytank_protocol_ChestWrap
{
	/// <summary>
	/// Registers List&lt;Chest&gt; under a Lua name, with System.Object as its base. Indexing and
	/// Count must be bound before EndClass closes the class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest>), typeof(System.Object), "List_com_yd_server_app_crazytank_protocol_Chest");
		// Integer indexing from Lua lands in get_Item.
		L.RegFunction(".geti", get_Item);
		// Count is read-only, since no setter is registered.
		L.RegVar("Count", get_Count, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		try
		{
			// Requires exactly two arguments, the list and the index; any other count throws and
			// is reported to Lua by the catch.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest>));
			// The Lua number is truncated to int, so 2.7 reads index 2. An index below 0 or at or
			// above Count throws, and the catch reports it to Lua.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			com.yd.server.app.crazytank.protocol.Chest o = obj[arg0];
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			// Turns the exception into a Lua error so it does not escape the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		// Set outside the try so the catch can tell whether the receiver itself was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest> obj = (System.Collections.Generic.List<com.yd.server.app.crazytank.protocol.Chest>)o;
			int ret = obj.Count;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// When o is null, reading Count throws and the nil-index message is used; otherwise
			// the exception's own message is passed on.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}
}
