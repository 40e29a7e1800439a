/// <summary>
/// Registers Light with Lua as a Behaviour subclass, with no members of its own.
/// </summary>
public class UnityEngine_LightWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Light), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
