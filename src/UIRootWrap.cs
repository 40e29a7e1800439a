/// <summary>
/// Registers UIRoot with Lua under a MonoBehaviour base, exposing no members of its own.
/// </summary>
public class UIRootWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIRoot), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
