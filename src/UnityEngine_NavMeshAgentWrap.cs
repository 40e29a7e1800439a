/// <summary>
/// Registers NavMeshAgent with Lua as a Behaviour subclass, with no members.
/// </summary>
public class UnityEngine_NavMeshAgentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.NavMeshAgent), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
