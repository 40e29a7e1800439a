/*
 * A pooled cache object that resets its transform's scale to one each time it is re-enabled.
 */
using UnityEngine;

public class BattleRevengeImgCacheObj : ObjectCache
{
    public override void objInit(string key)
    {
        base.objInit(key);
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
}
