/// <summary>
/// Registers UI.Graphic with Lua under UIBehaviour, adding no members of its own.
/// </summary>
public class UnityEngine_UI_GraphicWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Graphic), typeof(UnityEngine.EventSystems.UIBehaviour), null);
		L.EndClass();
	}
}
