/// <summary>
/// Values for one stat row, which GarageProperty.itemRefresh turns into bars and labels.
/// </summary>
public class GaragePropertyLineData
{
    public float originalVal;
    public float newVal;
    public float LvMaxUpVal;
    public float maxVal;
    public float changeVal;
    public string propertyKey;
}
