/// <summary>
/// Registers EventSystems.EventTrigger with Lua under MonoBehaviour, adding no members of its own.
/// </summary>
public class UnityEngine_EventSystems_EventTriggerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.EventSystems.EventTrigger), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
