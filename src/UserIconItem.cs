/*
 * Pooled portrait choice: itemRefresh stores the portrait name, joins the nearest ToggleGroup up
 * the hierarchy and loads the sprite asynchronously. Disabling turns the toggle off, so a reused
 * item starts unselected.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class UserIconItem : ObjectCache, IPanelItem
{
    public Image UserIcon;
    public Toggle ItemToggle;
    [HideInInspector]
    public string ItemIconName;
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = UnityEngine.Vector3.one;
    }

    public override void objDisable(UnityEngine.Transform poolroot)
    {
        base.objDisable(poolroot);
        ItemToggle.isOn = false;
    }

    public void itemRefresh(object value)
    {
        var data = (string)value;
        ItemToggle.group = transform.GetComponentInParent<ToggleGroup>();
        ItemIconName = data;
        TankUtils.tkuGetObjectHolderRes<Sprite>("portrait", data, delegate(Sprite arg1)
        {
            if (UserIcon == null)
                return;
            UserIcon.sprite = arg1;
        }
       );
    }
}
