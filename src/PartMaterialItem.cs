/*
 * Shows one material requirement row in the part screen. PartMaterialItemData carries a tab string
 * and a map from material key to required amount. PartMaterialItem is a pooled panel item, and
 * itemRefresh turns that data into a name, an icon and a coloured amount. Currency keys compare
 * the amount with the player's balance, and item keys compare it with the owned count. Each
 * dictionary entry writes the same three UI fields, so with several entries the last one
 * enumerated is what stays shown.
 */
using System;
using UnityEngine.UI;
using System.Collections.Generic;

    /// <summary>
    ///使用配件界面 缺少材料项
    /// </summary>
    public struct PartMaterialItemData
    {
        /// <summary>
        /// The value "Destory" switches every amount to plain green with no comparison.
        /// </summary>
        public string tabString;
        /// <summary>
        /// Keys are "dollar", "crystal" or a numeric item number string; values are required
        /// amounts.
        /// </summary>
        public Dictionary<string, int> itemdata;
        public PartMaterialItemData(string tabString, Dictionary<string, int> itemdata)
        {
            this.tabString = tabString;
            this.itemdata = itemdata;
        }
    }

    public class PartMaterialItem : ObjectCache, IPanelItem
    {
        public Text nameTx;
        public Text countTx;
        public Image iconImg;
        /// <summary>
        /// Runs when the row is taken from the pool, restoring layout and a unit scale.
        /// </summary>
        public override void objEnable()
        {
            base.objEnable();
            HelperUtils.hlpUILayoutGroupEnable(this.gameObject, true);
            mTrans.localScale = UnityEngine.Vector3.one;
        }

        /// <summary>
        /// Enables the row right after base initialisation.
        /// </summary>
        public override void objInit(string key)
        {
            base.objInit(key);
            objEnable();
        }

        public override void objDisable(UnityEngine.Transform poolroot)
        {
            base.objDisable(poolroot);
        }
        /// <summary>
        /// value must be a boxed PartMaterialItemData, otherwise the cast throws.
        /// </summary>
        public void itemRefresh(object value)
        {
            PartMaterialItemData vd = (PartMaterialItemData)value;
            foreach (KeyValuePair<string, int> item in vd.itemdata)
            {
                if (item.Key.Equals("dollar") || item.Key.Equals("crystal"))
                {
                    switch (item.Key)
                    {
                        case "dollar":
                            {
                                // The icon stays hidden until the asynchronously loaded sprite
                                // arrives, so no previous sprite shows meanwhile.
                                iconImg.enabled = false;
                                TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>("icon_item", "ui_coin_more", delegate (UnityEngine.Sprite arg1)
                                {
                                    if (iconImg != null)
                                    {
                                        iconImg.sprite = arg1;
                                        iconImg.enabled = true;
                                    }
                                });
                                nameTx.text = Localization.Get("ui_coin");
                                if (!vd.tabString.Equals("Destory"))
                                {
                                    // Green only when the cost is strictly below the balance.
                                    // Example: a cost of 500 with exactly 500 dollars is shown
                                    // red.
                                    if (item.Value < Player.instance.user.dollar)
                                    {
                                        countTx.text = String.Format("<color=#00ff00ff>{0}</color>", item.Value);
                                    }
                                    else
                                    {

                                        countTx.text = String.Format("<color=#ff0000ff>{0}</color>", item.Value);
                                    }
                                }
                                else
                                {
                                    countTx.text = String.Format("<color=#00ff00ff>{0}</color>", item.Value);
                                }
                                break;
                            }
                        case "crystal":
                            {
                                iconImg.enabled = false;
                                TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>("icon_item", "ui_jewe", delegate (UnityEngine.Sprite arg1)
                                {
                                    if (iconImg != null)
                                    {
                                        iconImg.sprite = arg1;
                                        iconImg.enabled = true;
                                    }
                                });
                                nameTx.text = Localization.Get("ui_jewe");
                                if (!vd.tabString.Equals("Destory"))
                                {
                                    // Same strict comparison, against the player's crystal
                                    // balance.
                                    if (item.Value < Player.instance.user.crystal)
                                    {
                                        countTx.text = String.Format("<color=#00ff00ff>{0}</color>", item.Value);
                                    }
                                    else
                                    {

                                        countTx.text = String.Format("<color=#ff0000ff>{0}</color>", item.Value);
                                    }
                                }
                                else
                                {
                                    countTx.text = String.Format("<color=#00ff00ff>{0}</color>", item.Value);
                                }
                                break;
                            }
                    }

                }
                else
                {
                    // For item keys, the owned count is 0 when the inventory has no entry.
                    nameTx.text = String.Format("{0}:", Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(item.Key)));
                    com.yd.server.app.crazytank.protocol.Item itemEntry = Player.instance.itmHandle.itmGetItem(item.Key);
                    int count = 0;
                    if (itemEntry != null)
                    {
                        count = itemEntry.total;
                    }
                    // The key must parse as an integer, otherwise int.Parse throws.
                    int ItemMarketId = int.Parse(item.Key);
                    // Ids 4501 to 4504 load from "icon_item" and all others from "icon_accessory".
                    // Only the first branch hides the image while loading.
                    if (ItemMarketId >= 4501 && ItemMarketId < 4505)
                    {
                        iconImg.enabled = false;
                        TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(item.Key), delegate (UnityEngine.Sprite arg1)
                        {
                            if (iconImg != null)
                            {
                                iconImg.sprite = arg1;
                                iconImg.enabled = true;
                            }
                        });
                    }
                    else
                    {
                        TankUtils.tkuGetObjectHolderRes<UnityEngine.Sprite>("icon_accessory", DataAccessor.instance.itmGetData().datGetItemIcon(item.Key), delegate (UnityEngine.Sprite arg1)
                        {
                            if (iconImg != null)
                            {
                                iconImg.sprite = arg1;
                                iconImg.enabled = true;
                            }
                        });
                    }
                    if (!vd.tabString.Equals("Destory"))
                    {
                        // Shows owned against required. Example: owning 3 of 5 gives a red "3 /5",
                        // and owning 5 gives green.
                        if (count < item.Value)
                        {
                            countTx.text = String.Format("<color=#ff0000ff>{0}</color> /{1}", count, item.Value);
                        }
                        else
                        {
                            countTx.text = String.Format("<color=#00ff00ff>{0}</color> /{1}", count, item.Value);
                        }
                    }
                    else
                    {
                        // In "Destory", only the amount is shown, in green.
                        countTx.text = String.Format("<color=#00ff00ff>{0}</color>", item.Value);
                    }
                }
            }
        }
    }
