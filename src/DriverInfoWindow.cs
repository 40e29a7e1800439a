/*
 * Shows a read-only detail panel for one driver. open takes the Driver stored under the "Driver"
 * key and fills in the name, level and portrait, plus the description of the driver's first skill
 * buff. The skill value is the buff's base value plus an expression evaluated against the driver's
 * level. Both icons load asynchronously and only appear once their sprites arrive. CloseWindow
 * closes the panel only when it is the topmost UI.
 */
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class DriverInfoWindow : Window
{
    public Text DriverName;
    public Text DriverLvCount;
    public Text DriverCriticalStrikeCount;
    public Text DriverAttackCount;
    public Image DriverIcon;
    public Image DriverIconColor;
    public Image DriverSkillIcon;
    public Text DriverSkillDes;
    public ItemPanel DriverSkillsItemPanel;

    void Awake()
    {
        // Stacking level kept by the base Window for this panel.
        WindowLevel = 15;
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // A missing key yields null, which UIRefresh ignores; a value of another type makes the
        // cast throw.
        UIRefresh((Driver)windowParams["Driver"]);
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    /// <summary>
    /// Left empty, so opening another window over this one changes nothing here.
    /// </summary>
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void noChangeShow()
    {
    }

    void UIRefresh(Driver driverdata)
    {
        if (driverdata != null)
        {
            // Hidden until the sprite callback below assigns a portrait, so the previous driver's
            // image never flashes up.
            DriverIcon.enabled = false;
            DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(driverdata.driverno);
            // Only the first skill key is described; the key array must have at least one entry or
            // this line throws.
            BuffInfo buffInfo = DataAccessor.instance.bufGetData().buffGet(curDriverInfo.driverSkillKey[0].ToString());
            // Variable table for the buff's add expression; LV is the driver's level, so a
            // level-dependent bonus scales with it.
            Dictionary<string,string> sampleDict=new Dictionary<string, string>();
            sampleDict.Add("LV", driverdata.lv.ToString());

            // Final value is the base value plus the evaluated add expression, e.g. a base of 20
            // and an expression giving 5 at this level yields 25.
            var bufvalue = HelperUtils.hlpObjectToFloat(buffInfo.value) +
                           HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(buffInfo.add, sampleDict));

            switch (buffInfo.mode)
            {
                case "P":
                    // Mode P divides by ten and formats to two decimals, e.g. 25 becomes "2.50";
                    // mode Z and any other mode pass the raw float.
                    DriverSkillDes.text = string.Format(Localization.Get(buffInfo.itemDescKey), (string.Format("{0:N2}",bufvalue/10)));
                    break;
                case "Z":
                    DriverSkillDes.text = string.Format(Localization.Get(buffInfo.itemDescKey), bufvalue);
                    break;
                default:
                    DriverSkillDes.text = string.Format(Localization.Get(buffInfo.itemDescKey), bufvalue);
                    break;

            }
            

            DriverName.text = Localization.Get(curDriverInfo.driverName);
            DriverLvCount.text = driverdata.lv.ToString();
            TankUtils.tkuGetObjectHolderRes("icon_driver", curDriverInfo.driverHead, delegate(Sprite arg1)
            {
                // The window can be destroyed before loading finishes; Unity's null check on the
                // destroyed Image stops the callback from touching it.
                if (DriverIcon == null)
                {
                    return;
                }
                DriverIcon.sprite = arg1;
                DriverIcon.enabled = true;
            });
            DriverSkillIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes("icon_item", buffInfo.itemIcon, delegate(Sprite arg1)
            {
                if (DriverSkillIcon == null)
                {
                    return;
                }
                DriverSkillIcon.sprite = arg1;
                DriverSkillIcon.enabled = true;
            });
        }
    }

    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        var goTopui = UIManager.UIMGetCurrentTopUI(true);
        if (goTopui != null)
        {
            // Closes only when this window's GameObject is the current top UI, so a press while
            // another window sits above it does nothing.
            if (goTopui.name == name)
                UIManager.UIMCloseWindow(windowName);
        }
    }
}
