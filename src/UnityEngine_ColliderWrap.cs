/// <summary>
/// Registers Collider with Lua under Component, adding no members of its own.
/// </summary>
public class UnityEngine_ColliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Collider), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
