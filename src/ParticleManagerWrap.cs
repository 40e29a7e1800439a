/// <summary>
/// Registers ParticleManager as a Lua-visible MonoBehaviour type binding no members.
/// </summary>
public class ParticleManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ParticleManager), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
