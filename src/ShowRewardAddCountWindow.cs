/*
 * Shows the result-screen bonus table as four rows (VIP, active scene, legion, used drivers), each
 * with an exp and a dollar value. Refresh runs on open, reads each bonus from config, the active
 * scene's reward map, the player's legion level and the skills of the drivers in use, and hands
 * the rows to the item panel. The window plays its hide and in animations as other windows cover
 * and uncover it.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using System.Linq;
using UnityEngine;

/// <summary>
/// One table row: a localized label with exp and dollar bonuses; they are floats so the driver row
/// can carry tenths.
/// </summary>
public class AddResultRewardData
{
    public string Name;
    public float ExpAdd;
    public float DDAdd;
    public AddResultRewardData(string name, float expadd, float ddadd)
    {
        Name = name;
        ExpAdd = expadd;
        DDAdd = ddadd;
    }
}

public class ShowRewardAddCountWindow : Window
{
    public ItemPanel resultAddItemPanel;

    void Awake()
    {
        WindowLevel = 15;
    }
    //called when windowsystem is to open this window
    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        Refresh();
    }
    //called when windowsystem is to close this window
    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void justShow()
    {
    }
    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow()
    {
    }

    void Refresh()
    {
        List<AddResultRewardData> addsContent = new List<AddResultRewardData>();
        // The config values are JSON arrays indexed by VIP level minus one, clamped at 0; e.g. VIP
        // 3 reads index 2, and VIP 0 reads index 0.
        int vip_expadd = HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.expadd").configValue)[Mathf.Max(Player.instance.user.vip - 1,0)]);
        int vip_ddadd = HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.dollaradd").configValue)[Mathf.Max(Player.instance.user.vip - 1,0)]);
        // Below VIP 1 the values read above are replaced by zero.
        if (Player.instance.user.vip < 1)
        {
            vip_expadd = 0;
            vip_ddadd = 0;
        }
        addsContent.Add(new AddResultRewardData(Localization.Get("ui_result_add_vip"), vip_expadd, vip_ddadd));

        int room_expadd = 0;
        int room_ddadd = 0;
        Dictionary<string, Dictionary<string, int>> scenereward = ActiveCaster.ActiveLuaWrapper.actGetSceneRewardMaps();
        string[] sceneids = new string[scenereward.Count];
        scenereward.Keys.CopyTo(sceneids, 0);
        string idtemp = string.Empty;
        int expadd = 0;
        int ddadd = 0;
        // Only the key equal to the current room's sceneId counts, so at most one scene adds its
        // bonus; a missing exp or dollar entry adds nothing.
        for (int i = 0; i < sceneids.Length; i++)
        {
            idtemp = sceneids[i];
            if (idtemp == Player.instance.roomHandle.sceneId)
            {
                if (scenereward[idtemp].TryGetValue("exp", out expadd))
                {
                    room_expadd += expadd;
                }
                if (scenereward[idtemp].TryGetValue("dollar", out ddadd))
                {
                    room_ddadd += ddadd;
                }
            }
        }
        addsContent.Add(new AddResultRewardData(Localization.Get("ui_result_add_active"), room_expadd, room_ddadd));

        int legion_expadd = 0;
        int legion_ddadd = 0;
        // With no current legion both values stay 0; otherwise they come from the config for the
        // legion's level.
        if (Player.instance.legionHandle.GetCurLegin() != null)
        {
            legion_expadd = DataAccessor.instance.configLegionData().GetLegionInfo(Player.instance.legionHandle.GetCurLegin().lv).expadd;
            legion_ddadd = DataAccessor.instance.configLegionData().GetLegionInfo(Player.instance.legionHandle.GetCurLegin().lv).dollaradd;
        }
        addsContent.Add(new AddResultRewardData(Localization.Get("ui_result_add_legion"), legion_expadd, legion_ddadd));

        int driver_expadd = 0;
        int driver_ddadd = 0;
        Dictionary<int, Driver> drivers = Player.instance.drcHandle.drcGetUsedDrivers();
        int[] driversID = new int[drivers.Count];
        drivers.Keys.CopyTo(driversID, 0);
        for (int i = 0; i < driversID.Length; i++)
        {
            // Only drivers whose used value is above 0 contribute.
            if (drivers[driversID[i]].used > 0)
            {
                List<BuffInfo> driverSkillInfo = DataAccessor.instance.driverGetData().driverGetSkillInfos(drivers[driversID[i]].driverno);
                for (int j = 0; j < driverSkillInfo.Count; j++)
                {
                    if (driverSkillInfo[j].effectKey == "ADD_DOLLAR")
                    {
                        driver_ddadd += HelperUtils.hlpObjectToInt(driverSkillInfo[j].value);
                        // Each ADD_DOLLAR or ADD_EXP skill adds its base value plus its add
                        // expression, evaluated with LV set to the driver's level.
                        driver_ddadd += HelperUtils.hlpObjectToInt(HelperUtils.hlpExpression(driverSkillInfo[j].add, new Dictionary<string, string>() { { "LV", drivers[driversID[i]].lv.ToString() } }));
                    }
                    if (driverSkillInfo[j].effectKey == "ADD_EXP")
                    {
                        driver_expadd += HelperUtils.hlpObjectToInt(driverSkillInfo[j].value);
                        driver_expadd += HelperUtils.hlpObjectToInt(HelperUtils.hlpExpression(driverSkillInfo[j].add, new Dictionary<string, string>() { { "LV", drivers[driversID[i]].lv.ToString() } }));
                    }
                }
            }
        }

        // Driver totals are divided by 10 as floats; e.g. a base value of 20 plus 5 from the
        // expression gives 25, shown as 2.5. The other rows pass whole numbers unchanged.
        addsContent.Add(new AddResultRewardData(Localization.Get("ui_result_add_driver"), (float)driver_expadd / 10, (float)driver_ddadd / 10));
        resultAddItemPanel.itpRefreshItem(addsContent, "Prefab/UI/Panel/AddResultRewardItem");
    }

    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        GameObject go = UIManager.UIMGetCurrentTopUI();
        // Closes only when this window is the top UI.
        if (go != null && go.name == gameObject.name)
        {
            UIManager.UIMCloseWindow(windowName);
        }
    }
}
