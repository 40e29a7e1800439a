/// <summary>
/// Registers WWW with Lua under CustomYieldInstruction, exposing no members of its own.
/// </summary>
public class UnityEngine_WWWWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.WWW), typeof(UnityEngine.CustomYieldInstruction), null);
		L.EndClass();
	}
}
