/// <summary>
/// Registers ItemPanel as a Lua-visible MonoBehaviour type with no members bound.
/// </summary>
public class ItemPanelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ItemPanel), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
