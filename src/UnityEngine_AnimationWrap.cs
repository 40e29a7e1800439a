/// <summary>
/// Registers Animation with Lua as a Behaviour subclass, with no members.
/// </summary>
public class UnityEngine_AnimationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Animation), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
