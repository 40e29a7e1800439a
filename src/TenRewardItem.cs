/*
 * Pooled cell for a batch-claim reward list. itemRefresh parses an "id_star_count" string, looks
 * up the item's type and passes the parts to LoadIcon. LoadIcon picks the sprite group, background
 * colour and count text by type. Drivers and accessories are coloured by star; every other type
 * uses a white background.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一件领取item
/// </summary>
public class TenRewardItem : ObjectCache, IPanelItem
{
    public Text countTx;
    public Image headIcon;
    public Image bg;

    private static Dictionary<string, int> TypeToIndex = new Dictionary<string, int>(){
        {
            "itm_type_pd_driver",5
        },{
            "itm_type_pd_frag_driver",5
        },{
            "itm_type_pd_pet",6
        },{
            "itm_type_pd_part",4
        },{
            "itm_type_pd_skin",8
        },{
            "itm_type_pd_accessory",7
        },{
            "itm_type_pd_frag_accessory",7
        }

    };

	public override void objInit(string key)
	{
		base.objInit(key);
		// objEnable is called here too, so the scale reset also happens when the item is first
		// initialised.
		objEnable();
	}

    public override void objEnable() {
		mTrans.localScale = Vector3.one;
        base.objEnable();
    }

    public override void objDisable(Transform poolroot) {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value) {
        var s = (string)value;
        // Expects at least three parts: "abc_3_5" gives id "abc", star "3" and count "5"; fewer
        // parts make the indexing throw.
        string[] str = s.Split('_');
        string type = HelperUtils.hlpGetItemType(str[0]);

        LoadIcon(type, str[0], str[1], str[2]);
    }

    public void LoadIcon(string path, string iconName, string star, string count) {
        switch (path)
        {
            // Driver: the colour index is star minus one (star 3 gives index 2), and the text is
            // always X1 whatever count was passed. Colour and text are set only inside the load
            // callback.
            case "itm_type_pd_driver":
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", DataAccessor.instance.driverGetData().driverHeadIconGet(iconName), (arg1) => {
                    if (headIcon == null) {
                        return;
                    }
                    headIcon.sprite = arg1;
                    headIcon.enabled = true;

                    bg.color = DataAccessor.instance.configGetData().dtcGetDriverColor(int.Parse(star) - 1);
                    countTx.text = string.Format("X{0}", 1);
                });
                break;
            // Accessory: uses the same star-to-index rule as drivers, but the passed count is
            // shown.
            case "itm_type_pd_accessory":
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_accessory", DataAccessor.instance.accessoryGetData().accessoryIconGet(iconName),(arg1)=> {
                    if (headIcon == null) {
                        return;
                    }
                    headIcon.sprite = arg1;
                    headIcon.enabled = true;

                    bg.color = DataAccessor.instance.configGetData().dtcGetAccessoryColor(int.Parse(star) - 1);
                    countTx.text = string.Format("X{0}", count);
                });
                break;
            default:
                // Other types: the icon is hidden until its sprite arrives, while the background
                // and count are set at once.
                headIcon.enabled = false;
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(iconName),(arg1)=>{
                    if (headIcon == null) {
                        return;
                    }
                    headIcon.sprite = arg1;
                    headIcon.enabled = true;
                });
                bg.color = Color.white;
                countTx.text = string.Format("X{0}", count);
                break;
        }
    }
}
