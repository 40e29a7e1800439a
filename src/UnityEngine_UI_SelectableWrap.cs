/// <summary>
/// Registers UI.Selectable with Lua as a UIBehaviour subclass, no members.
/// </summary>
public class UnityEngine_UI_SelectableWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Selectable), typeof(UnityEngine.EventSystems.UIBehaviour), null);
		L.EndClass();
	}
}
