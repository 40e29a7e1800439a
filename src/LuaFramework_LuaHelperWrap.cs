public class LuaFramework_LuaHelperWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LuaHelper");
		L.EndStaticLibs();
	}
}
