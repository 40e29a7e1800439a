/*
 * Returns the parent GameObject's ObjectCache to ObjectCachePool when finishPlay runs.
 */
using UnityEngine;

public class FinishAniPop : MonoBehaviour
{
    public void finishPlay()
    {
        ObjectCache cache = transform.parent.gameObject.GetComponent <ObjectCache>();
        ObjectCachePool.instance.Store(cache,false);
    }
}
