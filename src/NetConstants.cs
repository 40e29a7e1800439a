/// <summary>
/// Values for the reliable argument of GameNet.SvcNetSend: above 0 the message goes reliable.
/// </summary>
public enum NetDataType
{
    PROTOBUF = 1,
}

public enum SocketIndex
{
    SOCKET_TYPE_TCP = 1,
}

public class NetState
{
    public const int NET_DELAY = 1;
}
