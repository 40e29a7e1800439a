/// <summary>
/// Registers FightingTeamRankWindow as a Lua-visible MonoBehaviour type without any members.
/// </summary>
public class FightingTeamRankWindowWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(FightingTeamRankWindow), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
