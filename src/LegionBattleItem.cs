/*
 * A row in a legion battle report. itemRefresh orients the battle record so the host legion is
 * shown on the A side. It works out win as 1, -1 or 0 by comparing the host's kills with the other
 * side's, loads both legion icons, and sets result texts, colours and elapsed time. expandItem
 * highlights the row and grows its LayoutElement height over several frames; objDisable collapses
 * it again.
 */
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs a type string with the battle record that itemRefresh reads.
/// </summary>
public struct LegionBattleItemData
{
    public string type;
    //data=軍團數據
    public LegionBattle legbdata;
    public LegionBattleItemData(string type, LegionBattle legmdata)
    {
        this.type = type;
        legbdata = legmdata;
    }
}
public class LegionBattleItem : ObjectCache, IPanelItem
{
    public Text battleTime;
    public Text legionANameTx;
    public Text legionAScoreTx;
    public Text LegionBNameTx;
    public Text legionBScoreTx;
    public Image legionAIconImg;
    public Image legionBIconImg;
    public Text legionAresultTx;
    public Text legionBresultTx;
    public LayoutElement le;
    public Image whitebg;
    public Text[] anames;
    public Text[] bnames;
    LegionBattle lbData;
    int win = 0;
    public float rateChange=2f;
    public Color32 colorYellow = new Color32(255, 233, 116, 255);
    public Color32 colorRed = new Color32(233, 36, 65, 255);
    #region 生命周期
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // Resetting the height and background here makes expandItem start from a collapsed row the
        // next time the pooled row is used.
        le.preferredHeight = 0;
        whitebg.enabled = false;
    }
    #endregion 
    #region IpanelItem 接口实现
    public void itemRefresh(object value)
    {
        LegionBattleItemData lbId = (LegionBattleItemData)value;
        lbData = lbId.legbdata;
        string aPhoto = "1";
        string bPhoto = "1";
        long curEntId = Player.instance.legionHandle.GetHostLegionId();
        // Otherwise the names, kills and photos are swapped, so the A side is always the host
        // legion.
        if (lbData.aid == curEntId)
        {
            legionANameTx.text = lbData.aname;
            LegionBNameTx.text = lbData.bname;
            legionAScoreTx.text = lbData.akill.ToString();
            legionBScoreTx.text = lbData.bkill.ToString();
            aPhoto = lbData.aphoto;
            bPhoto = lbData.bphoto;
            if (lbData.akill == lbData.bkill)
            {
                win = 0;
            }
            else if (lbData.akill < lbData.bkill)
            {
                win = -1;
            }
            else
            {
                win = 1;
            }

        }
        else
        {
            legionANameTx.text = lbData.bname;
            LegionBNameTx.text = lbData.aname;
            legionAScoreTx.text = lbData.bkill.ToString();
            legionBScoreTx.text = lbData.akill.ToString();
            bPhoto = lbData.aphoto;
            aPhoto = lbData.bphoto;
            if (lbData.bkill == lbData.akill)
            {
                win = 0;
            }
            else if (lbData.bkill < lbData.akill)
            {
                win = -1;
            }
            else
            {
                win = 1;
            }

        }

        // A photo of "0" is shown as icon "1".
        if (aPhoto.Equals("0"))
        {
            aPhoto = "1";
    }
        if (bPhoto.Equals("0"))
        {
            bPhoto = "1";
        }
        // Icons load through a callback, which checks that the Image still exists before using it.
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", aPhoto, (Sprite arg1) =>
        {

            if (legionAIconImg != null)
            {
                legionAIconImg.sprite = arg1;
                legionAIconImg.enabled = true;
            }
        }, false);

        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", bPhoto, (Sprite arg1) =>
        {

            if (legionBIconImg != null)
            {
                legionBIconImg.sprite = arg1;
                legionBIconImg.enabled = true;
            }
        }, false);

        // A tie shows the lost text on both sides, with A in red and B in yellow.
        if (win == 0)
        {
            legionAresultTx.text = Localization.Get("ui_legion_report_lost");
            legionBresultTx.text = Localization.Get("ui_legion_report_lost");
            legionAresultTx.color = colorRed;
            legionBresultTx.color = colorYellow;
        }
        else if (win == -1)
        {
            legionAresultTx.text = Localization.Get("ui_legion_report_lost");
            legionBresultTx.text = Localization.Get("ui_legion_report_win");
            legionAresultTx.color = colorRed;
            legionBresultTx.color = colorYellow;

        }
        else
        {
            legionAresultTx.text = Localization.Get("ui_legion_report_win");
            legionBresultTx.text = Localization.Get("ui_legion_report_lost");
            legionAresultTx.color = colorYellow;
            legionBresultTx.color = colorRed;
        }
        // Elapsed seconds = server time in milliseconds / 1000 minus the battle time. For example,
        // a server time of 5,000,000 ms and a battle time of 4,900 give 100, which is cast to int
        // for the formatter.
        battleTime.text = string.Format(Localization.Get("ui_legion_chat_event_time"), HelperUtils.hlpGetCountDownTimeStringMDHMS((int)(Player.instance.plyGetCurSeverTime() / 1000f - lbData.time), false));
    }
    #endregion 

    #region functions
    public void expandItem()
    {
        whitebg.enabled = true;
        // Only the A result turns black, unless the host lost; in that case the B result turns
        // black instead.
        if (win == -1)
        {
            legionBresultTx.color = Color.black;
        }
        else
        {
            legionAresultTx.color = Color.black;
        }

        legionAScoreTx.color = Color.black;
        legionBScoreTx.color = Color.black;
        StartCoroutine(leheightChange());

    }
    public IEnumerator leheightChange()
    {
        // The height grows by rateChange each frame until it passes 90. Starting from 0 with a
        // rate of 2, this takes 46 frames and ends at 92.
        while (le.preferredHeight <= 90)
        {
            le.preferredHeight = le.preferredHeight + rateChange;
            yield return new WaitForEndOfFrame();
        }

    }
    #endregion
}
