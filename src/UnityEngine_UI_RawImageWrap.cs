/// <summary>
/// Registers UI.RawImage with Lua under MaskableGraphic, exposing no members of its own.
/// </summary>
public class UnityEngine_UI_RawImageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.RawImage), typeof(UnityEngine.UI.MaskableGraphic), null);
		L.EndClass();
	}
}
