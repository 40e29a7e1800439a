/// <summary>
/// Registers Time with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_TimeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Time), typeof(System.Object), null);
		L.EndClass();
	}
}
