/// <summary>
/// Registers SphereCollider with Lua under Collider, exposing no members of its own.
/// </summary>
public class UnityEngine_SphereColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SphereCollider), typeof(UnityEngine.Collider), null);
		L.EndClass();
	}
}
