public class LuaFramework_LuaWindowWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaWindow), typeof(Window), null);
		L.EndClass();
	}
}
