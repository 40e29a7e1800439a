/*
 * Pooled row describing one owned driver skill: its icon, its localized name, and a localized
 * description whose {0} placeholder is filled with the skill's value at its level. The static
 * skill record is looked up by skill.id, and getDriverSkillCountDes evaluates the level formula to
 * produce that number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class DriverSkillItem : ObjectCache, IPanelItem
{
    public Image SkillIcon;
    public Text SkillName;
    public Text SkillDes;

    private static Dictionary<String, int> levelupDic;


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
        DriverSkill skill = (DriverSkill)value;
        this.SkillIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.driverskillGetData().driverSkillIconGet(skill.id), new Callback<Sprite>((iconsprite) =>
        {
            if (SkillIcon == null)
                return;
            SkillIcon.sprite = iconsprite;
            SkillIcon.enabled = true;
        }));
        this.SkillName.text = Localization.Get(DataAccessor.instance.driverskillGetData().driverSkillGet(skill.id).driverskillName);
        DriverSkillInfo curSkillInfo = DataAccessor.instance.driverskillGetData().driverSkillGet(skill.id);
        this.SkillDes.text = System.String.Format(Localization.Get(DataAccessor.instance.driverskillGetData().driverSkillGet(skill.id).driverskillDesp), getDriverSkillCountDes(curSkillInfo, skill.lv));

    }

    /// <summary>
    /// Adds driverskillvalue to driverskilllvadd, which is evaluated as an expression with LV bound
    /// to the level. Mode P divides the total by ten and prints two decimals, so a total of 25
    /// becomes 2.50. Mode Z prints the raw total. Any other mode returns null, which leaves the
    /// placeholder empty.
    /// </summary>
    private string getDriverSkillCountDes(DriverSkillInfo _curSkillInfo, int SkillLv)
    {
        string text = null;
        float baseVale = _curSkillInfo.driverskillvalue + HelperUtils.hlpObjectToFloat(HelperUtils.hlpExpression(_curSkillInfo.driverskilllvadd, new Dictionary<string, string> { { "LV", SkillLv.ToString() } }));

        switch (_curSkillInfo.driverskillmode)
        {
            case "P":
                text = string.Format("{0:N2}", baseVale / 10f);
                break;
            case "Z":
                text = string.Format("{0}", baseVale);
                break;
            default:
                break;
        }
        return text;
    }
}
