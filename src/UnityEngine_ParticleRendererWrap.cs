/// <summary>
/// Registers ParticleRenderer with Lua under Renderer, exposing no members of its own.
/// </summary>
public class UnityEngine_ParticleRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.ParticleRenderer), typeof(UnityEngine.Renderer), null);
		L.EndClass();
	}
}
