/// <summary>
/// Registers LuaFramework.ThreadManager with Lua under Manager, binding no members.
/// </summary>
public class LuaFramework_ThreadManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.ThreadManager), typeof(Manager), null);
		L.EndClass();
	}
}
