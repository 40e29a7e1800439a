/// <summary>
/// Registers UI.Toggle with Lua as a Selectable subclass, with no members.
/// </summary>
public class UnityEngine_UI_ToggleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Toggle), typeof(UnityEngine.UI.Selectable), null);
		L.EndClass();
	}
}
