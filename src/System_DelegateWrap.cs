/// <summary>
/// The C# delegates Lua calls: a callback handed to Lua (FightSceneCardUI gives PowerTipWindow the fight request) is
/// called like a Lua function, with its parameters taken from the Lua arguments; it returns what the delegate returns.
/// </summary>
public class System_DelegateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Delegate), typeof(System.Object), null);
		L.RegFunction("__call", new LuaInterface.LuaCSFunction(__call));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int __call(System.IntPtr L)
	{
		try
		{
			System.Delegate obj = (System.Delegate)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Delegate));
			System.Reflection.ParameterInfo[] ps = obj.Method.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				args[i] = LuaInterface.ToLua.CheckObject(L, i + 2, ps[i].ParameterType);
			}
			object result = obj.DynamicInvoke(args);
			if (obj.Method.ReturnType == typeof(void))
			{
				return 0;
			}
			LuaInterface.ToLua.Push(L, result);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
