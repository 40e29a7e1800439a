/*
 * Places a pooled icon at the coordinates in a LettersItemInfo and loads its sprite by name from
 * the icon_collect holder.
 */
using UnityEngine;
using UnityEngine.UI;

public class LetterItem : ObjectCache
{
    public Image img;

    public override void objInit(string key)
    {
        base.objInit(key);
    }


    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    override protected void OnDisable()
    {
        base.OnDisable();
    }

    public void itemRefresh(LettersItemInfo lii, bool isShow)
    {
        mTrans.localPosition = new Vector2(lii.x, lii.y);
        // The image is disabled during the request and then set to isShow; the callback skips a
        // destroyed image and sizes to the sprite.
        img.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_collect", lii.iconName, delegate(Sprite arg1)
        {
            if (img == null)
            {
                return;
            }
            img.sprite = arg1;
            img.SetNativeSize();

        });
        img.enabled = isShow;
    }
}
