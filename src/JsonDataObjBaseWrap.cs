/// <summary>
/// Registers JsonDataObjBase with Lua under System.Object, exposing no members.
/// </summary>
public class JsonDataObjBaseWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(JsonDataObjBase), typeof(System.Object), null);
		L.EndClass();
	}
}
