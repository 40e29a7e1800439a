// Stand-in for the game server: one client connection, speaking the framing of stubs/client (big-endian; a frame is
// u32 len | u8 type | body[len-1]): HELLO first (u32 'CTK1', i32 peer type, i64 server ms), then DATA (i32 cmd,
// i64 uid, i64 timestamp ms, protobuf payload), PING/PONG (i64 echoed) and BYE (UTF-8 reason).
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class Session
    {
        const byte HELLO = 1, DATA = 2, PING = 3, PONG = 4, BYE = 5;
        const uint HelloMagic = 0x43544B31; // 'CTK1'
        const int MaxFrame = 16 * 1024 * 1024;

        static long nextId;

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly PeerServer server;
        readonly object writeLock = new object();
        bool closed;
        // The reason the server closed the connection with (null: not closed with a goodbye).
        string closedWith;

        public readonly long Id;
        public readonly string Remote;
        public readonly string Address;
        // The account this connection entered the game with (0: none yet).
        public long AccountId;

        public Session(PeerServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            client.NoDelay = true;
            stream = client.GetStream();
            Id = System.Threading.Interlocked.Increment(ref nextId);
            Remote = client.Client.RemoteEndPoint.ToString();
            Address = ((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
        }

        public PeerServer Server
        {
            get { return server; }
        }

        // How far the server's clock runs ahead of the machine's, in ms: 0; a test moves it on to let time pass.
        public static long Ahead;

        // The server's time in ms.
        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + Ahead;
        }

        public async Task Run()
        {
            byte[] hello = new byte[16];
            BinaryPrimitives.WriteUInt32BigEndian(hello, HelloMagic);
            BinaryPrimitives.WriteInt32BigEndian(hello.AsSpan(4), server.PeerType);
            BinaryPrimitives.WriteInt64BigEndian(hello.AsSpan(8), Now());
            WriteFrame(HELLO, hello, null);
            string reason = "lost";
            try
            {
                byte[] head = new byte[4];
                while (true)
                {
                    await stream.ReadExactlyAsync(head, 0, 4);
                    int len = BinaryPrimitives.ReadInt32BigEndian(head);
                    if (len < 1 || len > MaxFrame)
                    {
                        reason = "bad frame length " + len;
                        break;
                    }
                    byte[] frame = new byte[len];
                    await stream.ReadExactlyAsync(frame, 0, len);
                    byte type = frame[0];
                    if (type == DATA && len >= 21)
                    {
                        Commands cmd = (Commands)BinaryPrimitives.ReadInt32BigEndian(frame.AsSpan(1));
                        byte[] payload = frame.AsSpan(21).ToArray();
                        server.Dispatch(this, cmd, payload);
                    }
                    else if (type == PING && len >= 9)
                    {
                        WriteFrame(PONG, frame.AsSpan(1, 8).ToArray(), null);
                    }
                    else if (type == BYE)
                    {
                        reason = "bye " + Encoding.UTF8.GetString(frame, 1, len - 1);
                        break;
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is EndOfStreamException || ex is ObjectDisposedException || ex is SocketException)
            {
            }
            Shut();
            server.Closed(this, closedWith ?? reason);
        }

        // Sends one message: the protobuf bytes of message under cmd, stamped with the server's time.
        public void Send(Commands cmd, object message)
        {
            MemoryStream ms = new MemoryStream();
            new ProtocolSerializer().Serialize(ms, message);
            byte[] payload = ms.ToArray();
            byte[] head = new byte[20];
            BinaryPrimitives.WriteInt32BigEndian(head, (int)cmd);
            BinaryPrimitives.WriteInt64BigEndian(head.AsSpan(4), 0);
            BinaryPrimitives.WriteInt64BigEndian(head.AsSpan(12), Now());
            Log.Write(server.Name, "#{0} -> {1} ({2} bytes)", Id, cmd, payload.Length);
            WriteFrame(DATA, head, payload);
        }

        // Closes the connection with a reason the client reports ("repeat": another login of the same account).
        public void Close(string reason)
        {
            closedWith = reason;
            WriteFrame(BYE, Encoding.UTF8.GetBytes(reason), null);
            Shut();
        }

        // Closes the connection without a goodbye, as a lost network does.
        public void Drop()
        {
            Shut();
        }

        void WriteFrame(byte type, byte[] body, byte[] more)
        {
            int bodyLen = body.Length + (more != null ? more.Length : 0);
            byte[] frame = new byte[5 + bodyLen];
            BinaryPrimitives.WriteInt32BigEndian(frame, bodyLen + 1);
            frame[4] = type;
            body.CopyTo(frame, 5);
            if (more != null)
            {
                more.CopyTo(frame, 5 + body.Length);
            }
            lock (writeLock)
            {
                if (closed)
                {
                    return;
                }
                try
                {
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
                {
                }
            }
        }

        void Shut()
        {
            lock (writeLock)
            {
                if (closed)
                {
                    return;
                }
                closed = true;
                client.Close();
            }
        }
    }
}
