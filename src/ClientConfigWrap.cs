/// <summary>
/// Registers ClientConfig with Lua under System.Object, with no members bound.
/// </summary>
public class ClientConfigWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ClientConfig), typeof(System.Object), null);
		L.EndClass();
	}
}
