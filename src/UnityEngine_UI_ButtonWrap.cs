/// <summary>
/// Registers UI.Button with Lua as a Selectable subclass, with no members.
/// </summary>
public class UnityEngine_UI_ButtonWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Button), typeof(UnityEngine.UI.Selectable), null);
		L.EndClass();
	}
}
