/*
 * Shows one achievement-wall entry by loading a quest's icon and localized name from its key. A
 * null or empty key leaves the previous icon and name in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchieveWallItem : ObjectCache, IPanelItem
{
    public Text AchieveName;
    public Image AchieveIcon;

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
        string achieve = (string)value;

        if (!string.IsNullOrEmpty(achieve))
        {

            AchieveIcon.sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_achieve/", DataAccessor.instance.questGetData().getIcon(achieve));
            AchieveName.text =  Localization.Get(DataAccessor.instance.questGetData().datGetQuest(achieve).questNameKey,false);
        }


    }

}
