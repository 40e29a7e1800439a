/// <summary>
/// Registers AnimationState with Lua under TrackedReference, adding no fields or methods.
/// </summary>
public class UnityEngine_AnimationStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AnimationState), typeof(UnityEngine.TrackedReference), null);
		L.EndClass();
	}
}
