/*
 * Draws one rank entry in the rank list. itemRefresh stores the rank id, which MilitaryInforWindow
 * compares to highlight the current rank. It also hides the icon until its sprite loads and sets
 * the localized name.
 */
using UnityEngine;
using UnityEngine.UI;

//军衔面板item
public class MilitaryItem : ObjectCache,IPanelItem
{
    public Image BgIcon;
    public Image Icon;
    public Text name;
    [HideInInspector]
    public string curmilitaryid;

    public override void objEnable()
    {
        base.objEnable();
        // Scale is reset to one each time objEnable runs.
        mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        MilitaryInfo info =(MilitaryInfo)value;
        if (info == null)
            return;
        curmilitaryid = info.militaryId;
        Icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes("icon_military", info.militaryIcon, (Sprite sp) =>
        {
            if (Icon==null)
                return;
            Icon.sprite = sp;
            Icon.enabled = true;
        }, false);    
        name.text = Localization.Get(info.militaryName);
    }
}
