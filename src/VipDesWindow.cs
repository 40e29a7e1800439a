/*
 * Shows the benefits of one VIP level at a time, using per-level arrays read from config entries.
 * open calls UIrefresh, which sets the page arrows and the title, then calls RefreshVipInfo to
 * reveal only the benefit rows whose value for that level is above zero. ChangeShowVipCount is the
 * handler for the arrows: it moves the level between 1 and the entry count of "vip.lv.recharge"
 * and refreshes again. CurShowVipCount is the only state the methods share, and open does not
 * reset it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VipDesWindow : Window {

    public Text TitleVipCount;

    public GameObject data1;
    public GameObject data2;
    public GameObject data3;
    public GameObject data4;
    public GameObject data5;
    public GameObject data6;

    public Text data1Text;
    public Text data2Text;
    public Text data3Text;
    public Text data4Text;
    public Text data5Text;
    public Text data6Text;

    public Text data1Des;
    public Text data2Des;
    public Text data3Des;
    public Text data4Des;
    public Text data5Des;
    public Text data6Des;

    public GameObject LastBtn;
    public GameObject NextBtn;

    /// <summary>
    /// One-based VIP level on display. Every per-level array is indexed with CurShowVipCount - 1,
    /// so level 1 reads element 0.
    /// </summary>
    int CurShowVipCount = 1;

    public override void open(IDictionary windowParams) {
        base.open(windowParams);
        UIrefresh();
    }
    /// <summary>
    /// Both arrows are hidden first and then re-enabled. Last shows only above level 1. Next shows
    /// only while the level is below the number of entries in "vip.lv.recharge", so with 10 entries
    /// Next disappears at level 10.
    /// </summary>
    void UIrefresh() {
        LastBtn.SetActive(false);
        NextBtn.SetActive(false);
        if (CurShowVipCount > 1) {
            LastBtn.SetActive(true);
        }
        if (CurShowVipCount < HelperUtils.hlpGetArrayFromJson( DataAccessor.instance.configGetData().GetConfigInfo("vip.lv.recharge").configValue).Length) {
            NextBtn.SetActive(true);
        }
        TitleVipCount.text = string.Format("{0}",CurShowVipCount);
        RefreshVipInfo(CurShowVipCount);

    }
    /// <summary>
    /// Hides all six rows, then shows a row only when that config array's value at vipcount - 1
    /// converts to an int above zero. data2 is never switched on here. Each value gets its own
    /// format: data1 is the raw number, data5 is "N%", data3 is "+N%", and data4 and data6 are
    /// "-N%". For example, if the "vip.user.dollaradd" array is [0,5,10] and vipcount is 2, element
    /// 1 is 5, so data3 shows "+5%".
    /// </summary>
    void RefreshVipInfo(int vipcount) {
        data1.SetActive(false);
        data2.SetActive(false);
        data3.SetActive(false);
        data4.SetActive(false);
        data5.SetActive(false);
        data6.SetActive(false);

        List<KeyValuePair<string, int>> vipinfos = new List<KeyValuePair<string, int>>();

        // The config entry is fetched and parsed once for the check and again for the text. Each
        // benefit array needs at least as many entries as the highest level the arrows can reach.
        if (HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.addlimit").configValue)[vipcount - 1]) > 0) {
            data1.SetActive(true);
            data1Des.text = Localization.Get("ui_vip_power_addlimit", false);
            data1Text.text = HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.addlimit").configValue)[vipcount - 1].ToString();
        }
        if (HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.expadd").configValue)[vipcount - 1]) > 0) {
            data5.SetActive(true);
            data5Des.text = Localization.Get("ui_vip_user_expadd", false);
            data5Text.text = string.Format("{0}%", HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.expadd").configValue)[vipcount - 1].ToString());
        }
        if (HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.part.lvup").configValue)[vipcount - 1]) > 0) {
            data4.SetActive(true);
            data4Des.text = Localization.Get("ui_vip_part_lvup", false);
            data4Text.text = string.Format("-{0}%", HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.part.lvup").configValue)[vipcount - 1].ToString());
        }


        if (HelperUtils.hlpObjectToInt(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.dollaradd").configValue)[vipcount - 1]) > 0) {
            data3.SetActive(true);
            data3Des.text = Localization.Get("ui_vip_user_dollaradd", false);
            data3Text.text = string.Format("+{0}%", HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.user.dollaradd").configValue)[vipcount - 1].ToString());
        }
        // The check parses this entry with MiniJsonExtensions.arrayListFromJson, while the text
        // parses the same config value with hlpGetArrayFromJson.
        if (HelperUtils.hlpObjectToInt(MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.reget").configValue)[vipcount - 1]) > 0) {
            data6.SetActive(true);
            data6Des.text = Localization.Get("ui_vip.power.reget", false);
            data6Text.text = string.Format("-{0}%", HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.power.reget").configValue)[vipcount -1].ToString());
        }

    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this reads as (level above 1 and stepping back) or
    /// (stepping forward and level below the recharge entry count). For example, at level 1 a step
    /// of -1 changes nothing, and neither the title nor the rows are redrawn.
    /// </summary>
    public void ChangeShowVipCount(int step) {
        HelperUtils.hlpPlyButtonSound();
        if (CurShowVipCount > 1 && step < 0 || step > 0 && CurShowVipCount < HelperUtils.hlpGetArrayFromJson(
            DataAccessor.instance.configGetData().GetConfigInfo("vip.lv.recharge").configValue).Length) {
            CurShowVipCount += step;
            UIrefresh();
        }
    }

    /// <summary>
    /// Closes only when the topmost UI object reported by UIManager has this window's GameObject
    /// name. A click made while another window sits on top is ignored.
    /// </summary>
    public void CloseWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        GameObject CurobjTopui = UIManager.UIMGetCurrentTopUI(true);
        if (CurobjTopui != null)
        {
            if (CurobjTopui.name == name)
            {
                UIManager.UIMCloseWindow(windowName);
            }
        }
    }
	
}
