/// <summary>
/// Registers MonoBehaviour with Lua under Behaviour, adding no members of its own.
/// </summary>
public class UnityEngine_MonoBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.MonoBehaviour), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
