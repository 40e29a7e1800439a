/// <summary>
/// Registers ParticleAnimator with Lua under Component, adding no fields or methods.
/// </summary>
public class UnityEngine_ParticleAnimatorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleAnimator), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
