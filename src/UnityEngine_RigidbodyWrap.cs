/// <summary>
/// Registers Rigidbody with Lua as a Component subclass, with no members.
/// </summary>
public class UnityEngine_RigidbodyWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Rigidbody), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
