/// <summary>
/// Reads a JSON object's id and value fields as trimmed strings and keeps them read-only.
/// </summary>
public class ConfigInfo
{
    public readonly string configId;
    public readonly string configValue;

    public ConfigInfo(object jsd)
    {
        SimpleJson.JsonObject jo = jsd as SimpleJson.JsonObject;
        configId = jo["id"].ToString().Trim();
        configValue = jo["value"].ToString().Trim();
    }
}
