/// <summary>
/// Registers UINoticePoint with Lua as a class based on System.Object, with no members.
/// </summary>
public class UINoticePointWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UINoticePoint), typeof(System.Object), null);
		L.EndClass();
	}
}
