/// <summary>
/// Registers Camera with Lua as a Behaviour subclass, with no members of its own.
/// </summary>
public class UnityEngine_CameraWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Camera), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
