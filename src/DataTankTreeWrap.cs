/// <summary>
/// Binds DataTankTree, a JsonDataObjBase subtype, into Lua with a New constructor, a jsdInit method
/// and a getData method. jsdInit passes a string and a SimpleJson.JsonObject to the instance.
/// getData looks up a DataTankTreeItemInfo by a string key and pushes it back to Lua. Each callback
/// returns the number of values it pushed, and C# exceptions become Lua errors through
/// toluaL_exception.
/// </summary>
public class DataTankTreeWrap
{
	public DataTankTreeWrap() {
	}
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(DataTankTree), typeof(JsonDataObjBase), null);
		L.RegFunction("jsdInit", new LuaInterface.LuaCSFunction(jsdInit));
		L.RegFunction("getData", new LuaInterface.LuaCSFunction(getData));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateDataTankTree));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateDataTankTree(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// Only the no-argument form is supported; New() gives a count of 0 and builds an
			// instance, while New(5) gives a count of 1 and raises an error.
			if (count == 0)
			{
				DataTankTree obj = new DataTankTree();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DataTankTree.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int jsdInit(System.IntPtr L)
	{
		try
		{
			// The three stack values are self, the string, and the JsonObject; a wrong type at any
			// index fails the check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			DataTankTree obj = (DataTankTree)LuaInterface.ToLua.CheckObject(L, 1, typeof(DataTankTree));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			SimpleJson.JsonObject arg1 = (SimpleJson.JsonObject)LuaInterface.ToLua.CheckObject(L, 3, typeof(SimpleJson.JsonObject));
			obj.jsdInit(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int getData(System.IntPtr L)
	{
		try
		{
			// Self plus one string key, so exactly two values.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			DataTankTree obj = (DataTankTree)LuaInterface.ToLua.CheckObject(L, 1, typeof(DataTankTree));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			DataTankTreeItemInfo o = obj.getData(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			// The looked-up item is pushed as one value, so the count returned is 1.
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
