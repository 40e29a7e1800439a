/*
 * Displays one item requirement for raising a star level. StarUpItemInfo carries an icon name plus
 * the owned and required counts. itemRefresh casts its argument to that type, hides the icon until
 * the asynchronous sprite load sets it, and writes the count as owned/needed. The count is green
 * when enough is owned and red otherwise, so owning 3 of 5 shows "3/5" in red.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 提升星级的物品的信息包装
/// </summary>
public class StarUpItemInfo
{
    /// <summary>
    /// 保存物体的图标路径
    /// </summary>
    public readonly string ImageName;
    /// <summary>
    /// 已经拥有的数量
    /// </summary>
    public readonly int HasItemCount;
    /// <summary>
    /// 所需要的数量
    /// </summary>
    public readonly int NeedItemCount;
    public StarUpItemInfo(string ItemImageName, int OwnItemCount, int UseItemCount)
    {
        ImageName = ItemImageName;
        HasItemCount = OwnItemCount;
        NeedItemCount = UseItemCount;
    }
}

/// <summary>
/// 脚本负责星级提升物品的初始化工作
/// </summary>
public class StarUpItem : ObjectCache,IPanelItem
{

    /// <summary>
    /// 表示物体的本体
    /// </summary>
    public Image ItemIcon;

    /// <summary>
    /// 显示当前拥有多少道具和需要的数量
    /// </summary>
    public Text CountText;
    public override void objEnable(){

        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot){
        base.objDisable(poolroot);
    }
    public void itemRefresh(object value)
    {
        // The cast throws if value is not a StarUpItemInfo.
        StarUpItemInfo Info = (StarUpItemInfo)value;

        //载入图片
        ItemIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", Info.ImageName, (arg1) =>
        {
            this.ItemIcon.sprite = arg1;
            this.ItemIcon.enabled = true;
        });
        //显示数量 如果所需要的物体不够就显示成红色
        if(Info.HasItemCount >= Info.NeedItemCount)
            this.CountText.color = Color.green;
        else this.CountText.color = Color.red;
        // Equal counts already count as enough, so 5/5 shows in green.
        this.CountText.text = string.Format("{0}/{1}", Info.HasItemCount, Info.NeedItemCount);
    }
}
