/// <summary>
/// Registers UI.Image with Lua under MaskableGraphic, with no members of its own.
/// </summary>
public class UnityEngine_UI_ImageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Image), typeof(UnityEngine.UI.MaskableGraphic), null);
		L.EndClass();
	}
}
