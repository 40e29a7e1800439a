/// <summary>
/// Opens and closes an empty static Lua table named Debugger, registering nothing.
/// </summary>
public class LuaInterface_DebuggerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("Debugger");
		L.EndStaticLibs();
	}
}
