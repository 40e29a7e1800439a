/// <summary>
/// Registers UINoticeBase with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class UINoticeBaseWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UINoticeBase), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
