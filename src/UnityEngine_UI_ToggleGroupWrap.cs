/// <summary>
/// Registers UI.ToggleGroup with Lua under UIBehaviour, adding no members of its own.
/// </summary>
public class UnityEngine_UI_ToggleGroupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.ToggleGroup), typeof(UnityEngine.EventSystems.UIBehaviour), null);
		L.EndClass();
	}
}
