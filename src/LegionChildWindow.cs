/*
 * A panel that fills itself each time it is enabled. The current legion's name, icon, level,
 * score, money and sign come from legionHandle.GetCurLegin. Each member is wrapped with an empty
 * type and passed to itemPanel as a member row. Nothing is cached, so re-enabling the panel shows
 * fresh data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class LegionChildWindow : MonoBehaviour
{
    public Text legionNameTx;
    public Image legionIconImg;
    public Text legionRecordTx;
    public Text legionLvTx;
    public Text legionRankTx;
    public Text legionScoreTx;
    public Text legionCoinTx;
    public Text legionNoticeTx;
    public InputField ipf;
    public ItemPanel itemPanel;

    private void OnEnable()
    {
        Legion curData = Player.instance.legionHandle.GetCurLegin();
        legionNameTx.text = curData.name;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", curData.photo, (Sprite arg1) =>
        {

            if (legionIconImg != null)
            {
                legionIconImg.sprite = arg1;
                legionIconImg.enabled = true;
            }
        }, false);
        // Both the record text and the rank text show the legion name.
        legionRecordTx.text = curData.name;
        legionLvTx.text = curData.lv.ToString();
        legionRankTx.text = curData.name;
        legionScoreTx.text = curData.score.ToString();
        legionCoinTx.text = curData.money.ToString();
        ipf.text = curData.sign;
        List<LegionMember> memList = new List<LegionMember>();
        List<LegionMemberItemData> memDataList = new List<LegionMemberItemData>();
        memList = Player.instance.legionHandle.GetLegionMemberList();
        // A null member list leaves the panel refreshed with no rows.
        if (memList != null)
        {
            for (int i = 0; i < memList.Count; i++)
            {
                memDataList.Add(new LegionMemberItemData(string.Empty, memList[i]));
            }
        }
        itemPanel.itpRefreshItem(memDataList, "Prefab/UI/Panel/legionMemberItem");
    }
    private void OnDisable()
    {

    }
}
