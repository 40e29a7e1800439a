/*
 * Shows one reward entry: an item key and a count are turned into a name-and-count text and an
 * icon. The icon is loaded through a callback and stays hidden until the sprite arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GetItem : ObjectCache , IPanelItem{
    public Image iconImg;
    public Text itemNameCount;

    public override void objInit(string key) {
        base.objInit(key);
        // objEnable is called here so a newly made item gets the same layout and scale setup as a
        // reused one.
        objEnable();
    }

    public override void objEnable() {
        base.objEnable();
        HelperUtils.hlpUILayoutGroupEnable(this.gameObject);
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot = null) {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value) {

        // The value must be a KeyValuePair of item key and count, which is the shape
        // GetItemsWindow.UiRefresh builds.
        KeyValuePair<string, int> itemObj = (KeyValuePair<string, int>)value;

        string itemIconResKey = null;
        string itemPrefix = null;
        string itemName_and_Count = null;
        HelperUtils.GetUnKnowIdResourceAndDes(itemObj.Key, itemObj.Value, itemObj.Value, out itemPrefix,
            out itemIconResKey,
            out itemName_and_Count);
        itemNameCount.text = itemName_and_Count;

        if (itemIconResKey != null && itemPrefix != null) {
            iconImg.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>(itemPrefix, itemIconResKey, new Callback<Sprite>((arg1) => {
                // The callback can run after this item is destroyed; Unity's null check on the
                // destroyed Image stops the assignment.
                if (iconImg == null) {
                    return;
                }
                iconImg.sprite = arg1;
                iconImg.enabled = true;
            }), false);
        }
        else {
            // When no icon resource is found, the image stays hidden rather than showing an old
            // sprite.
            iconImg.enabled = false;
        }
    }
}
