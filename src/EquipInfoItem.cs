/*
 * Pooled row that compares one buff now and at the next level, built from a key paired with an
 * array of two floats.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EquipInfoItem : ObjectCache, IPanelItem
{
    public Text buffname;
    public Text buffcur;
    public Text buffnext;
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = new Vector3(1, 1, 1);
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        KeyValuePair<string, float[]> info = (KeyValuePair<string, float[]>)value;
        this.buffname.text = Localization.Get(info.Key);
        // The .## format drops a leading zero and trailing zeros, so 0.5 gives +.5 and 2 gives +2;
        // the next-level column shows -- when both values are equal.
        this.buffcur.text = string.Format("+{0:.##}", info.Value[0]);
        this.buffnext.text = info.Value[0] != info.Value[1] ? string.Format("+{0:.##}", info.Value[1]) : "--";
    }
}
