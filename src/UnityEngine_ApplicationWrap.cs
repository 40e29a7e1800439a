/// <summary>
/// Registers Application with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_ApplicationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Application), typeof(System.Object), null);
		L.EndClass();
	}
}
