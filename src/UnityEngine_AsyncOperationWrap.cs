/// <summary>
/// Registers AsyncOperation with Lua under YieldInstruction, with no members of its own.
/// </summary>
public class UnityEngine_AsyncOperationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AsyncOperation), typeof(UnityEngine.YieldInstruction), null);
		L.EndClass();
	}
}
