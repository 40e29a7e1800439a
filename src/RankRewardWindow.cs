/*
 * Lists rank rewards per score stage. On open it builds one RankRewardParentItem data entry per
 * stage and hands the list to itemPanel. Its transition overrides mirror the profile window's,
 * except that opening a higher window plays the hide animation.
 */
using System.Collections;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RankRewardWindow : Window
{
    public ItemPanel itemPanel;

    bool canDestroy = true;


    void Awake()
    {
        WindowLevel = 15;
    }
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        UIrefresh();
    }
    public override void close(bool playTween)
    {
        // playTween is ignored, and base.close always gets false.
        base.close(false);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameOut);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }
    public override void ChangeShowEqual()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow()
    {

    }
    public override void justHidden(GameObject WillOpenObj = null)
    {

    }
    public override void justShow()
    {
    }

    public void ReturnBtn()
    {
        HelperUtils.playUISound("ui_close_window");
        UIManager.UIMCloseWindow(windowName);
    }
    public void UIrefresh()
    {
        RankReItemRefresh2();
    }
    private void RankReItemRefresh2()
    {
        List<RankRewardParentItem.RankRewardParentItemData> dataParent = new List<RankRewardParentItem.RankRewardParentItemData>();
        // The loop starts at 1, so entry 0 is skipped. Reward entry i is paired with score stage
        // i, and the loop is bounded by the reward list, so ScoreALLStage needs at least that many
        // entries. Each tier gets a single-element reward list.
        for (int i = 1; i < HelperUtils.AdGetScoreRankReward().Count; i++)
        {
            string id = DataAccessor.instance.scoGetData().ScoreALLStage()[i].scoreId;
            dataParent.Add(new RankRewardParentItem.RankRewardParentItemData(id, new List<string>() { HelperUtils.AdGetScoreRankReward()[i] }));
        }
        itemPanel.itpRefreshItem(dataParent, "Prefab/UI/Panel/RankRewardParentItem", () =>
        {
            var tempDetailItems = itemPanel.GetComponentsInChildren<RankRewardParentItem>();
        });
    }
}
