/// <summary>
/// Integer peer kinds: unknown 0, client 1, logic 2, room 4, login 512.
/// </summary>
public class PeerType
{
    public static int PEER_TYPE_UNKNOW = 0;
    public static int PEER_TYPE_CLIENT = 1;
    public static int PEER_TYPE_LOGIC = 2;
    public static int PEER_TYPE_ROOM = 4;
    public static int PEER_TYPE_LOGIN = (1 << 9);
}
