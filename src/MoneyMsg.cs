/*
 * Shows a pooled money amount. MsgRefresh sets the number and turns on the animation object and
 * the delayed destroy. objDisable turns both off before returning the item to the pool, so the
 * next use starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyMsg : ObjectCache
{
    public GameObject animatObj;
    public DelayDestroy DestroyObj;
    public Text MoneyCount;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    override public void objDisable(Transform poolroot)
    {
        animatObj.SetActive(false);
        DestroyObj.enabled = false;
        base.objDisable(poolroot);
    }


    public void MsgRefresh(long count)
    {
        animatObj.SetActive(true);
        DestroyObj.enabled = true;
        MoneyCount.text = count.ToString();
    }


}
