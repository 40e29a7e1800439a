/// <summary>
/// Registers Animator with Lua using DirectorPlayer as its base, with no members.
/// </summary>
public class UnityEngine_AnimatorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Animator), typeof(UnityEngine.Experimental.Director.DirectorPlayer), null);
		L.EndClass();
	}
}
