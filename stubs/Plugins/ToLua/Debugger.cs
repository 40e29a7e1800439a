// Stand-in for the ToLua runtime: Debugger, ToLua's logger, writing through the engine's log.
namespace LuaInterface
{
    public static class Debugger
    {
        public static void Log(string format, params object[] args)
        {
            UnityEngine.Debug.Log(args == null || args.Length == 0 ? format : string.Format(format, args));
        }
    }
}
