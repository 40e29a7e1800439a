/// <summary>
/// Registers CharacterController with Lua as a Collider subclass, with no members.
/// </summary>
public class UnityEngine_CharacterControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CharacterController), typeof(UnityEngine.Collider), null);
		L.EndClass();
	}
}
