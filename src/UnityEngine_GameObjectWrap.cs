/// <summary>
/// Registers GameObject with Lua under UnityEngine.Object, adding no members of its own.
/// </summary>
public class UnityEngine_GameObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
