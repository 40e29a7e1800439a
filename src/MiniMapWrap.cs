/// <summary>
/// Registers MiniMap as a Lua-visible MonoBehaviour type with no members bound.
/// </summary>
public class MiniMapWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MiniMap), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
