/// <summary>
/// Registers Debug with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_DebugWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Debug), typeof(System.Object), null);
		L.EndClass();
	}
}
