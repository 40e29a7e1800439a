/// <summary>
/// Registers PlayerPrefs with Lua as a plain object class, with no members.
/// </summary>
public class UnityEngine_PlayerPrefsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.PlayerPrefs), typeof(System.Object), null);
		L.EndClass();
	}
}
