/// <summary>
/// Registers EventSystems.UIBehaviour with Lua as a MonoBehaviour subclass, with no members of its
/// own.
/// </summary>
public class UnityEngine_EventSystems_UIBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.EventSystems.UIBehaviour), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
