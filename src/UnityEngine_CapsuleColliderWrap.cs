/// <summary>
/// Registers CapsuleCollider with Lua under Collider, exposing no members of its own.
/// </summary>
public class UnityEngine_CapsuleColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CapsuleCollider), typeof(UnityEngine.Collider), null);
		L.EndClass();
	}
}
