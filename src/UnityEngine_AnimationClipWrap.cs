/// <summary>
/// Registers AnimationClip with Lua under UnityEngine.Object, with no members of its own.
/// </summary>
public class UnityEngine_AnimationClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AnimationClip), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
