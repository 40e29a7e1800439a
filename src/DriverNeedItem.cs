/*
 * Pooled row that shows one required item: an icon, hidden when the entry is free and loaded
 * asynchronously from the icon_item holder, plus a count text used as given.
 */
using UnityEngine;
using UnityEngine.UI;


public class DriverNeedItem : ObjectCache, IPanelItem
{
    public Image Icon;
	public Text Count;


    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = new Vector3(1, 1, 1);
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        DriverNeedStruct info = (DriverNeedStruct)value;
        if (info.isfree)
        {
            Icon.gameObject.SetActive(false);
        }
        else
        {
            Icon.gameObject.SetActive(true);
        }
        // The icon stays disabled until the sprite arrives, and the callback exits if the Image
        // has been destroyed in the meantime.
        Icon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", info.Icon, new Callback<Sprite>((iconsprite) =>
        {
            if (Icon == null)
                return;
            Icon.sprite = iconsprite;
            Icon.enabled = true;
        }));
        this.Count.text = info.CountDes;
    }
}
