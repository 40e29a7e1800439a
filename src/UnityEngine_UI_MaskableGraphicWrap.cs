/// <summary>
/// Registers UI.MaskableGraphic with Lua as a Graphic subclass, no members.
/// </summary>
public class UnityEngine_UI_MaskableGraphicWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.MaskableGraphic), typeof(UnityEngine.UI.Graphic), null);
		L.EndClass();
	}
}
