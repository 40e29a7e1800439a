/// <summary>
/// Registers Screen with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_ScreenWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Screen), typeof(System.Object), null);
		L.EndClass();
	}
}
