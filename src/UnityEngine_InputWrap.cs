/// <summary>
/// Registers Input with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_InputWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Input), typeof(System.Object), null);
		L.EndClass();
	}
}
