/// <summary>
/// Registers Experimental.Director.DirectorPlayer with Lua under Behaviour, exposing no fields or
/// methods of its own.
/// </summary>
public class UnityEngine_Experimental_Director_DirectorPlayerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Experimental.Director.DirectorPlayer), typeof(UnityEngine.Behaviour), null);
		L.EndClass();
	}
}
