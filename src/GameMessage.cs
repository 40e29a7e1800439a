/*
 * A received protocol message: command, raw payload, send and receive times.
 */
using com.yd.server.app.crazytank.protocol;

public class GameMessage
{
	public Commands cmd; //协议号
	public byte[] data;
    public long occurredTime;//发送时间
    public long currentTime;//接收时间
}
