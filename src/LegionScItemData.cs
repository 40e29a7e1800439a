/*
 * Bundles an integer type code with one LegionMember record so both travel together as one value.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class LegionScItemData
{
    public int type;
    public LegionMember legmdata;

    public LegionScItemData(int type, LegionMember legmdata)
    {
        this.type = type;
        this.legmdata = legmdata;
    }
}
