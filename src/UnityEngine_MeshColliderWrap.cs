/// <summary>
/// Registers MeshCollider with Lua under Collider, adding no fields or methods.
/// </summary>
public class UnityEngine_MeshColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.MeshCollider), typeof(UnityEngine.Collider), null);
		L.EndClass();
	}
}
