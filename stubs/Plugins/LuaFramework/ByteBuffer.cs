// Stand-in for the LuaFramework core: the message buffer that SocketCommand hands to Lua's Network.OnSocket.
namespace LuaFramework
{
    /// <summary>
    /// Carries one network message body to Lua.
    /// </summary>
    public class ByteBuffer
    {
    }
}
