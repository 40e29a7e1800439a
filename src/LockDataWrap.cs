/// <summary>
/// Registers LockData with Lua, passing no base type and no members.
/// </summary>
public class LockDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LockData), null, null);
		L.EndClass();
	}
}
