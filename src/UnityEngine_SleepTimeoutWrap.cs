/// <summary>
/// Registers SleepTimeout with Lua as a plain object class, no members.
/// </summary>
public class UnityEngine_SleepTimeoutWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SleepTimeout), typeof(System.Object), null);
		L.EndClass();
	}
}
