/// <summary>
/// Carries one network state change. Each subclass constructor stamps its NetEventType code into
/// type, so a reader can tell the kind from type and cast to the matching subclass to get its data.
/// </summary>
public class NetEvent
{
	public int type;
}

public class NetEventType
{
	/// <summary>
	/// Codes 1 to 4 each select one subclass: connect, connect failure, disconnect and stop.
	/// </summary>
	public static int NET_EVENT_NEW_CONNNECT = 1;
    public static int NET_EVENT_CONNNECT_FAIl = 2;//连接失败
    public static int NET_EVENT_DISCONNNECTED = 3;
	public static int NET_EVENT_STOPNET = 4;
}

public class NetEventConnect : NetEvent
{
	/// <summary>
	/// The peerType holds a PeerType value, and peerNetId is the native id used by later close and
	/// send calls.
	/// </summary>
	public int peerType;
	public long peerNetId;
	public NetEventConnect(int peerType, long peerNetId)
	{
		type = NetEventType.NET_EVENT_NEW_CONNNECT;
		this.peerType = peerType;
		this.peerNetId = peerNetId;
	}
}

public class NetEventConnectFail : NetEvent
{
    public string host = string.Empty;
    public int port;

    public NetEventConnectFail(string host, int port)
    {
        type = NetEventType.NET_EVENT_CONNNECT_FAIl;
        this.host = host;
        this.port = port;
    }
}

public class NetEventDisconnect : NetEvent
{
	public long peerNetId;
	public string reason;
	public NetEventDisconnect(long peerNetId, string reason)
	{
		type = NetEventType.NET_EVENT_DISCONNNECTED;
		this.peerNetId = peerNetId;
		this.reason = reason;
	}
}

public class NetEventStopNet : NetEvent
{
	public int stopReason;
	public NetEventStopNet(int stopReason)
	{
		type = NetEventType.NET_EVENT_STOPNET;
		this.stopReason = stopReason;
	}
}
