public class LuaFramework_PanelManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.PanelManager), typeof(Manager), null);
		L.EndClass();
	}
}
