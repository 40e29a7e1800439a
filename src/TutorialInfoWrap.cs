/// <summary>
/// Registers TutorialInfo with Lua, based on System.Object, exposing no members.
/// </summary>
public class TutorialInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TutorialInfo), typeof(System.Object), null);
		L.EndClass();
	}
}
