/// <summary>
/// Registers TutorialScene with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class TutorialSceneWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TutorialScene), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
