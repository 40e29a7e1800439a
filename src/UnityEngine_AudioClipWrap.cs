/// <summary>
/// Registers AudioClip with Lua under UnityEngine.Object, exposing no members.
/// </summary>
public class UnityEngine_AudioClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AudioClip), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
