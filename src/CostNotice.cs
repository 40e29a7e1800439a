/*
 * Pooled notice with a text, an image and an animator that puts itself back into ObjectCachePool
 * when AniFinish is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostNotice : ObjectCache {
    public Text costTx;
    public Image costImg;
    public Animator costAni;

    public override void objEnable()
    {
        base.objEnable();
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void AniFinish()
    {
        ObjectCachePool.instance.Store<CostNotice>(this, false); 
    }
}
