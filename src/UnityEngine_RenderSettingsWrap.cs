/// <summary>
/// Registers RenderSettings with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_RenderSettingsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RenderSettings), typeof(System.Object), null);
		L.EndClass();
	}
}
