/// <summary>
/// Registers UI.GraphicRegistry with Lua as a plain object class, no members.
/// </summary>
public class UnityEngine_UI_GraphicRegistryWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.GraphicRegistry), typeof(System.Object), null);
		L.EndClass();
	}
}
