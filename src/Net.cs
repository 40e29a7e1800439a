/*
 * Declares the managed side of the native "client" networking library. startNet hands eleven
 * callbacks to native code and returns the native result. The other imports connect, close, ping
 * and send by host, port or peer net id. byteToHexStr turns bytes into hexadecimal text, and
 * RequestObj pairs a command with the time it was sent.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using com.yd.server.app.crazytank.protocol;

public class Net
{
    /// <summary>
    /// The callback delegates passed here are kept alive (keptCallbacks) for as long as the net
    /// runs, so the garbage collector cannot free them while native code still calls them.
    /// </summary>
    public static long startNet(onNewConnnection newConnectionCallback, onConnectionFail connectFailCallback, onMessage messageCallback, onDisconnect disconnectCallback, onAlreadyConnected alreadyConnectedCallback, onPong pongCallback, onPunchSuccess punchSuccessCallback, onPunchFail punchFailCallback, onPunchOtherFail punchOtherFailCallback, onNetUpdate netUpdateCallback, onStopNet stopNetCallback, string clientPublicIP, bool isIPV6, int platform)
    {
        // GameNet passes temporary delegates; this static field keeps them alive while the native side calls them.
        keptCallbacks = new System.Delegate[] { newConnectionCallback, connectFailCallback, messageCallback, disconnectCallback, alreadyConnectedCallback, pongCallback, punchSuccessCallback, punchFailCallback, punchOtherFailCallback, netUpdateCallback, stopNetCallback };
        // The native return value is passed back unchanged.
        return startNetNative(newConnectionCallback, connectFailCallback, messageCallback, disconnectCallback, alreadyConnectedCallback, pongCallback, punchSuccessCallback, punchFailCallback, punchOtherFailCallback, netUpdateCallback, stopNetCallback, clientPublicIP, isIPV6, platform);
    }
    /// <summary>
    /// Each startNet call replaces this array, which lets the previous set of delegates be
    /// collected.
    /// </summary>
    static System.Delegate[] keptCallbacks;
    /// <summary>
    /// EntryPoint binds the private name to the native symbol startNet. This leaves the public name
    /// free for the wrapper that keeps the callbacks alive.
    /// </summary>
    [DllImport("client", EntryPoint = "startNet")]
    static extern long startNetNative(
            [MarshalAs(UnmanagedType.FunctionPtr)]onNewConnnection newConnectionCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onConnectionFail connectFailCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onMessage messageCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onDisconnect disconnectCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onAlreadyConnected alreadyConnectedCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onPong pongCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onPunchSuccess punchSuccessCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onPunchFail punchFailCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onPunchOtherFail punchOtherFailCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onNetUpdate netUpdateCallback,
            [MarshalAs(UnmanagedType.FunctionPtr)]onStopNet stopNetCallback,
            string clientPublicIP,
            bool isIPV6,
            int platform);
    [DllImport("client")]
    public static extern void connectTo(string host, int port);
    [DllImport("client")]
    public static extern void closeConnection(long peerNetId, bool notify);
    [DllImport("client")]
    public static extern void shutdownNet(int stopReason);
    [DllImport("client")]
    public static extern void openNat(string targetGuidString, string serverHost, int serverPort);
    [DllImport("client")]
    public static extern int getLowestPing(long peerNetId);
    [DllImport("client")]
    public static extern int getLastPing(long peerNetId);
    [DllImport("client")]
    public static extern int getAveragePing(long peerNetId);
    /// <summary>
    /// dataLength gives how many bytes of byarray to send.
    /// </summary>
    [DllImport("client")]
    public static extern void sendMsg(long toPeerNetId, long uid, int cmd, byte[] byarray, int dataLength, bool reliable, bool broadcast, bool useTimestamp);
    [DllImport("client")]
    public static extern void ping(string host, int port);
    [DllImport("client")]
    public static extern ulong getTime();
    [DllImport("client")]
    public static extern void setUpdateTimeout(int updateTimeout);
    [DllImport("client")]
    public static extern int getUpdateTimeout();

    /// <summary>
    /// Each byte becomes two uppercase hex digits. For example, {0x0A, 0xFF} gives "0AFF". Null or
    /// empty input gives an empty string.
    /// </summary>
    public static string byteToHexStr(byte[] bytes)
    {
        string returnStr = string.Empty;
        if (bytes != null)
        {
            for (int i = 0; i < bytes.Length; ++i)
            {
                returnStr += bytes[i].ToString("X2");
            }
        }
        return returnStr;
    }
}



/// <summary>
/// Records which command was sent and the float time its sending started.
/// </summary>
public class RequestObj
{
    public float startSendTime;
    public Commands cmd;
}
