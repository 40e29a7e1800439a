/*
 * Pooled object that resets its scale to one each time it is enabled.
 */
using UnityEngine;

public class IprefabScript : ObjectCache {

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot = null)
    {
        base.objDisable(poolroot);
    }
}
