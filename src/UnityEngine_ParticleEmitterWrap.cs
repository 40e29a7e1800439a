/// <summary>
/// Registers ParticleEmitter with Lua as a Component subclass, with no members.
/// </summary>
public class UnityEngine_ParticleEmitterWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleEmitter), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
