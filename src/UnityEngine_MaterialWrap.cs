/// <summary>
/// Registers Material with Lua under UnityEngine.Object, exposing no members of its own.
/// </summary>
public class UnityEngine_MaterialWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Material), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
