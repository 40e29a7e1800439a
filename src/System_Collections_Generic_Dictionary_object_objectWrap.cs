/// <summary>
/// The Dictionary&lt;object, object&gt; calls Lua makes: a Lua window reads the parameters the C# opened it with
/// (PowerTipWindow its "callback") through get_Item; a missing key gives nil.
/// </summary>
public class System_Collections_Generic_Dictionary_object_objectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<object, object>), typeof(System.Object), "Dictionary_object_object");
		L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.Dictionary<object, object> obj = (System.Collections.Generic.Dictionary<object, object>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.Dictionary<object, object>));
			object value;
			obj.TryGetValue(LuaInterface.ToLua.ToVarObject(L, 2), out value);
			LuaInterface.ToLua.Push(L, value);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
