/// <summary>
/// Registers ParticleSystem with Lua under Component, adding no members of its own.
/// </summary>
public class UnityEngine_ParticleSystemWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleSystem), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
