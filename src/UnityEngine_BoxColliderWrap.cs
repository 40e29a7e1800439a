/// <summary>
/// Registers BoxCollider with Lua under Collider, exposing no members of its own.
/// </summary>
public class UnityEngine_BoxColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.BoxCollider), typeof(UnityEngine.Collider), null);
		L.EndClass();
	}
}
