/// <summary>
/// The settings of the channel this client is built for: the platform and channel names sent to
/// the servers and the SDKs, the client environment ("dev" turns on the event record and leaves
/// the local resource version at 0), and the store and service keys.
/// </summary>
public class ChannelHelper
{
    public static readonly ChannelHelper instance = new ChannelHelper();

    public string ptName = "google";
    public string chKey = "google";
    public string publicType = TankLoader.CLIENT_ENV_TYPE.production.ToString();
    public string[] productIds = new string[0];
    public string channelAppId = string.Empty;
    public string FlurryId = string.Empty;
    public string crashreportKey = string.Empty;
    public string fbShareURL = string.Empty;
}
