/*
 * Shows the battle mode picker. open subscribes to room list, activity and level events, which
 * roomOpenNotice and RefreshLimitLvScene use to toggle the match-open notice and the level lock;
 * close removes the same subscriptions. When isTur is set, the end of the open animation has
 * TurManger mask the battle part and point at it. onClickFilter stores the chosen mode, clears
 * TurManger notices under isTur, and opens FightModMaxWindow with a title key if a Lua check
 * passes. modType also decides which rank and rule windows open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModMaxWindow : Window
{
    public GameObject battlePartObj;
    public bool canTur;
    public Text locklvtext;
    private int limitlv;
    public string modType = "FREE";


    public GameObject roonOpenNoticeObj;
    public GameObject lockLvObj;

    #region

    void Awake()
    {
        WindowLevel = 25;
        // The level lock uses the limit for the random TEAM room, read once when the component
        // wakes.
        limitlv = DataAccessor.instance.roomGetData().dtrGetRoomLimitLv("random", "TEAM");
    }
    public override void open(IDictionary windowParams)
    {
        // Each listener here is removed in close; RefreshLimitLvScene reruns on user level
        // updates, and roomOpenNotice reruns on room list and activity updates.
        Messenger.AddListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(),roomOpenNotice);
        Messenger.AddListener(GameEvents.EVT_USER_LV_UPDATE.ToString(), RefreshLimitLvScene);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), roomOpenNotice);
        base.open(windowParams);
        roomOpenNotice();
        RefreshLimitLvScene();
        locklvtext.text = string.Format(Localization.Get("ui_fightmod_limitlv"),limitlv);
    }
    public override void OpenAnimationFinished()
    {
        SelectScene();
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), roomOpenNotice);
        Messenger.RemoveListener(GameEvents.EVT_USER_LV_UPDATE.ToString(), RefreshLimitLvScene);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), roomOpenNotice);
        base.close(playTween);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        winAnimator.Play(AnimatNameHid);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        winAnimator.Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        // All four show overrides call resetDefaultSelected; ChangeShowEqual goes through
        // playAnimation, while ChangeShowHigh plays the animator directly.
        resetDefaultSelected();
        playAnimation(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        winAnimator.Play(AnimatNameIn);
        resetDefaultSelected();
    }

    public override void noChangeShow()
    {
        resetDefaultSelected();
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }

    public override void justShow()
    {
        resetDefaultSelected();
    }
    #endregion
    public void SelectScene()
    {
        if (isTur)
        {
            TurManger.instance.MaskBackground(battlePartObj, true);
            // The notice and the hand are anchored to the battle part at y offsets 180 and 140,
            // and noticeID is advanced between creating them.
            TurManger.instance.CreateTurNotice(battlePartObj.transform, new Vector3(0, 180.0f, 0), null, false, true, 0, 2, 3, 200);
            TurManger.instance.noticeID = TurManger.instance.noticeID + 1;
            TurManger.instance.CreateTurNoticeHand(battlePartObj.transform, new Vector3(0, 140.0f,0));
        }
    }

    public void roomOpenNotice()
    {
        if (HelperUtils.GetMatchIsOpen())
        {
            roonOpenNoticeObj.SetActive(true);
        }else
        {
            roonOpenNoticeObj.SetActive(false);
        }
    }

    void RefreshLimitLvScene()
    {
        // The lock shows while the player level is below the limit and is hidden once the level
        // reaches it.
        if (Player.instance.user.lv >= limitlv)
        {
            lockLvObj.SetActive(false);
        }
        else
        {
            lockLvObj.SetActive(true);
        }
    }
    public void returnButton()
    {
        //关闭窗口
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// 按钮点击接口，现行游戏模式进入条件暂定一致
    /// </summary>
    public void onClickFilter(string roomType)
    {
        HelperUtils.hlpPlyButtonSound();
        // The mode is stored on the player and locally before any check, so the rank and rule
        // buttons follow the last click even if no window opens.
        Player.instance.LastModType = roomType;
        modType = roomType;
        string title = null;
        // Any other roomType leaves title null, and null is still passed on.
        switch (roomType)
        {
            case "FREE":
                // canTur only changes for FREE, where it copies isTur; other modes leave it
                // unchanged.
                canTur = isTur;
                title = "ui_title_freebattle";
                break;
            case "TEAM":
                title = "ui_title_teambattle";
                break;
            case "PVE":
                title = "ui_active";
                break;
        }
        if (isTur)
        {
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryALLHand();
            TurManger.instance.DestoryLastCanvas(true);
        }
        // The Lua check decides whether FightModMaxWindow opens; when it returns false, nothing
        // more happens here.
        bool _istur = LuaFramework.Util.CallMethodPRet<bool>("GameHelper.CheckTeamModLimit", "random", roomType, null);
        if (_istur)
        {
            bool istur = isTur;
            UIManager.UIMShowWindow("FightModMaxWindow", new Dictionary<string, object>() { { "title", title } }, isTur: istur);
        }
    }

    public void openRankPanel()
    {
        HelperUtils.hlpPlyButtonSound();
        string rankType;
        // PVE opens the comption rank, and any other mode opens the person rank.
        if (modType.Equals("PVE"))
        {
            rankType = "comption";
        }
        else
        {
            rankType = "person";
        }
        UIManager.UIMShowWindow("RankMaxWindow", new Dictionary<string, string>() { { "ranktype", rankType } });
    }

    public void openRule()
    {
        HelperUtils.hlpPlyButtonSound();
        // The rule window opens only in PVE; in other modes the button only plays its sound.
        if (modType.Equals("PVE"))
        {
            UIManager.UIMShowWindow("ComptionRuleWindow", new Dictionary<string, string>() { { "content", "all" } });
        }

    }
}
