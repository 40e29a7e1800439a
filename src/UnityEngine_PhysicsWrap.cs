/// <summary>
/// Registers Physics with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_PhysicsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Physics), typeof(System.Object), null);
		L.EndClass();
	}
}
