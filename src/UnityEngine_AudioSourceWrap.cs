/// <summary>
/// Registers AudioSource with Lua as a Behaviour subclass, with no members.
/// </summary>
public class UnityEngine_AudioSourceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AudioSource), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
