/// <summary>
/// Registers RMKillMsg with Lua as a class that exposes no members.
/// </summary>
public class RMKillMsgWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(RMKillMsg), null, null);
		L.EndClass();
	}
}
