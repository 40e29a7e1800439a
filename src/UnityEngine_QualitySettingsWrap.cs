/// <summary>
/// Registers QualitySettings with Lua as a plain object class with no members.
/// </summary>
public class UnityEngine_QualitySettingsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.QualitySettings), typeof(System.Object), null);
		L.EndClass();
	}
}
