/// <summary>
/// Registers UISliderRun with Lua as a subclass of Slider, with no members.
/// </summary>
public class UISliderRunWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UISliderRun), typeof(UnityEngine.UI.Slider), null);
		L.EndClass();
	}
}
