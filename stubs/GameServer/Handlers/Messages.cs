// Stand-in for the game server: reading requests and making the ResponseBase of answers, with the client's
// ProtocolSerializer.
using System;
using System.IO;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public static class Messages
    {
        // Response codes the client knows (ProConfig.SUCCEED_STATUS; LoginCaster: 3 = channel verify failed).
        public const int OK = 1;
        public const int FAILED = 2;
        public const int VERIFY_FAILED = 3;

        public static T Read<T>(byte[] payload)
        {
            using (MemoryStream ms = new MemoryStream(payload))
            {
                return (T)new ProtocolSerializer().Deserialize(ms, null, typeof(T));
            }
        }

        // The answer's base: the request's act and seq, the code, and the server's time in ms.
        public static ResponseBase Base(RequestBase request, int code)
        {
            ResponseBase rb = new ResponseBase();
            rb.act = request != null ? request.act : default(Commands);
            rb.seq = request != null ? request.seq : 0;
            rb.code = code;
            rb.time = Session.Now();
            return rb;
        }
    }
}
