/*
 * Shows a pooled panel row with no data binding: enabling it re-enables its layout groups and
 * resets its scale, and itemRefresh ignores its argument.
 */
using UnityEngine;
using UnityEngine.UI;

public class propertyItem : ObjectCache, IPanelItem
{
    public override void objEnable()
    {
        base.objEnable();
        HelperUtils.hlpUILayoutGroupEnable(gameObject);
        mTrans.localScale = Vector3.one;
    }

    public override void objInit(string key)
    {
        base.objInit(key);
        // Calling objEnable here gives a newly created row the same layout setup as one reused
        // from the pool.
        objEnable();
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object data)
    {
    }
}
