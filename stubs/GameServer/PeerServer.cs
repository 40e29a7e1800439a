// Stand-in for the game server: one listening server (login, logic, room) on 127.0.0.1 that announces its peer type to
// each client and hands each request to the handler its dispatch table names for the command.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // Handles one request: payload is the protobuf bytes the client sent under the command.
    public delegate void Handler(Session session, byte[] payload);

    public class PeerServer
    {
        // The peer types of the client (PeerType.cs).
        public const int PEER_TYPE_LOGIC = 2;
        public const int PEER_TYPE_ROOM = 4;
        public const int PEER_TYPE_LOGIN = 512;

        public readonly string Name;
        public readonly int PeerType;
        public readonly int Port;
        readonly Dictionary<Commands, Handler> handlers;
        readonly TcpListener listener;
        readonly List<Session> sessions = new List<Session>();
        // The account of the last connection from each address (IP) that was lost (ended without a goodbye).
        readonly Dictionary<string, long> lost = new Dictionary<string, long>();

        public PeerServer(string name, int peerType, int port, Dictionary<Commands, Handler> handlers)
        {
            Name = name;
            PeerType = peerType;
            Port = port;
            this.handlers = handlers;
            listener = new TcpListener(IPAddress.Parse(Settings.Host), port);
        }

        public void Start()
        {
            listener.Start();
            Log.Write(Name, "listening on {0}:{1} (peer type {2})", Settings.Host, Port, PeerType);
            Task.Run(Accept);
        }

        // Stops listening and closes every connection.
        public void Stop()
        {
            listener.Stop();
            List<Session> open;
            lock (sessions)
            {
                open = new List<Session>(sessions);
            }
            foreach (Session s in open)
            {
                s.Close("stop");
            }
        }

        // Drops every connection as a lost network would: closed without a goodbye.
        public void Drop()
        {
            List<Session> open;
            lock (sessions)
            {
                open = new List<Session>(sessions);
                open.FindAll(s => s.AccountId != 0).ForEach(s => lost[s.Address] = s.AccountId);
                // Gone at once: a connection made again before their close is seen finds none of them open.
                sessions.Clear();
            }
            open.ForEach(s => s.Drop());
            Log.Write(Name, "dropped {0} connections", open.Count);
        }

        // The account of the connection that was lost last from this connection's address (0: none); taken only once.
        public long TakeLost(Session session)
        {
            long id;
            lock (sessions)
            {
                if (lost.Remove(session.Address, out id))
                {
                    return id;
                }
            }
            return 0;
        }

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
                {
                    return;
                }
                Session session = new Session(this, client);
                lock (sessions)
                {
                    sessions.Add(session);
                }
                Log.Write(Name, "#{0} connected from {1}", session.Id, session.Remote);
                _ = Task.Run(session.Run);
            }
        }

        // The other open connections that entered the game with this account.
        public List<Session> SessionsOf(long accountId, Session except)
        {
            List<Session> found = new List<Session>();
            lock (sessions)
            {
                foreach (Session s in sessions)
                {
                    if (s != except && s.AccountId == accountId)
                    {
                        found.Add(s);
                    }
                }
            }
            return found;
        }

        // The open connections that entered the game (with any account).
        public List<Session> Entered()
        {
            lock (sessions)
            {
                return sessions.FindAll(s => s.AccountId != 0);
            }
        }

        public void Dispatch(Session session, Commands cmd, byte[] payload)
        {
            Handler handler;
            if (!handlers.TryGetValue(cmd, out handler))
            {
                Log.Write(Name, "#{0} <- {1} ({2} bytes): no handler, not answered", session.Id, cmd, payload.Length);
                return;
            }
            Log.Write(Name, "#{0} <- {1} ({2} bytes)", session.Id, cmd, payload.Length);
            try
            {
                handler(session, payload);
            }
            catch (Exception ex)
            {
                Log.Write(Name, "#{0} {1} failed: {2}", session.Id, cmd, ex);
            }
        }

        public void Closed(Session session, string reason)
        {
            lock (sessions)
            {
                sessions.Remove(session);
                if (reason == "lost" && session.AccountId != 0)
                {
                    lost[session.Address] = session.AccountId;
                }
            }
            Log.Write(Name, "#{0} closed ({1})", session.Id, reason);
        }
    }
}
