/*
 * Pooled list row that shows a reward source's name with its experience and DD bonuses; objEnable
 * resets the row's scale to one each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddResultRewardItem : ObjectCache,IPanelItem
{
    public Text Name;
    public Text Exp;
    public Text DD;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
    /// <summary>
    /// value must be an AddResultRewardData; an ExpAdd of 15 shows as "+15%".
    /// </summary>
    public void itemRefresh(object value)
    {
        var data = (AddResultRewardData)value;
        Name.text = data.Name;
        Exp.text = string.Format("+{0}%", data.ExpAdd);
        DD.text = string.Format("+{0}%", data.DDAdd);
    }
}
