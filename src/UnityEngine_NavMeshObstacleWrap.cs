/// <summary>
/// Registers NavMeshObstacle with Lua under Behaviour, exposing no members of its own.
/// </summary>
public class UnityEngine_NavMeshObstacleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.NavMeshObstacle), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
