/// <summary>
/// Registers Behaviour with Lua under Component, adding no members of its own.
/// </summary>
public class UnityEngine_BehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Behaviour), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
