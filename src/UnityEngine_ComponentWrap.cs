/// <summary>
/// The Component calls Lua makes: GetComponent by type name (the Lua windows reach their texts this way,
/// e.g. transform:GetComponent("Text")).
/// </summary>
public class UnityEngine_ComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Component), typeof(UnityEngine.Object), null);
		L.RegFunction("GetComponent", new LuaInterface.LuaCSFunction(GetComponent));
		L.EndClass();
	}

	// The first component of the object whose type has that name; nil when there is none.
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetComponent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Component));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Component found = null;
			foreach (UnityEngine.Component c in obj.GetComponents<UnityEngine.Component>())
			{
				if (found == null && c.GetType().Name == arg0)
				{
					found = c;
				}
			}
			LuaInterface.ToLua.Push(L, found);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
