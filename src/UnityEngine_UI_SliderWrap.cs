/// <summary>
/// Registers UI.Slider with Lua under Selectable, with no members of its own.
/// </summary>
public class UnityEngine_UI_SliderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.Slider), typeof(UnityEngine.UI.Selectable), null);
		L.EndClass();
	}
}
