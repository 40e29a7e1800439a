/// <summary>
/// Registers PathNode as a Lua-visible MonoBehaviour type with no members bound.
/// </summary>
public class PathNodeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PathNode), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
