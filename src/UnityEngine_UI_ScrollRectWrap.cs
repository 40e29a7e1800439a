/// <summary>
/// Registers UI.ScrollRect with Lua under UIBehaviour, adding no fields or methods.
/// </summary>
public class UnityEngine_UI_ScrollRectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.ScrollRect), typeof(UnityEngine.EventSystems.UIBehaviour), null);
		L.EndClass();
	}
}
