/// <summary>
/// Registers LuaFramework.NetworkManager with Lua under Manager, exposing no members.
/// </summary>
public class LuaFramework_NetworkManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.NetworkManager), typeof(Manager), null);
		L.EndClass();
	}
}
