/*
 * Pooled list element that resets its scale when taken from the pool and shows or hides ShowIcon
 * from the bool passed to itemRefresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvItem : ObjectCache,IPanelItem
{
    public GameObject ShowIcon;
    public GameObject HidIcon;
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        // The value must be a boxed bool; any other type throws InvalidCastException.
        bool value1 = (bool)value;
        ShowIcon.SetActive(value1);
    }
}
