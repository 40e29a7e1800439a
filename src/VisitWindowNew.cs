/*
 * A full profile view of another player. open subscribes to three Messenger events, then reads the
 * watched user and fills the info, the focus state and the skin background. close removes the same
 * three handlers, so each open should be paired with a close. Focus events re-run FocusUpdate, a
 * legion-look reply opens LegionMaxWindow, and skin events reapply the background. Most images are
 * disabled before their sprites load asynchronously and re-enabled in the callbacks, so a stale
 * sprite is not left showing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using System.Collections.Generic;

public class VisitWindowNew : Window {

    private Rank selfrankdata;

    public Text name;
    public Text lv;
    public Image flag;

    public Image Military;
    public Text MilitaryText;

    public Text score;
    public Image selfRankInIcon;

    public Image maxRankInIcon;
    public Text RankName;

    public Text focusText;

    public GameObject UIFocusBtnObj;
    public GameObject UIHasfocusbtnobj;
    public Button UIFocusBtn;
    public Sprite DefalutIconSprite;
    public Sprite DisableIconSprite;

    public Text attack;
    public Text TankCount;

    public Text UserId;
    public Text UserSign;

    public Text FightTotalLabel;
    public Text FightKillLabel;
    public Text FightAssistsLabel;
    public Text FightHelpkilldLabel;
    public Text FightAceLabel;
    public Text FightFireLabel;

    public Image VipPart;
    public Image teamgoldcupicon;
    public Text teamgoldcupcount;

    public Image LegionIcon;
    public Sprite LegionDefaultSprite;
    public Text LegionNameLabel;
    public GameObject LegionSign;

    public Image skinBg;

    private int rankId;
    /// <summary>
    /// Set in open and read by every update method and button handler. It is null before the first
    /// open.
    /// </summary>
    private User watchUser;

    private bool canDestroy = true;

    void Awake()
    {
        WindowLevel = 25;
    }

    /// <summary>
    /// Listeners are added before base.open and the data fill, so an event raised during setup
    /// already reaches FocusUpdate or skinUpdate.
    /// </summary>
    public override void open(IDictionary windowParams) {


        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        Messenger.AddListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), lookLegionres);
        Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        base.open(windowParams);
        watchUser = Player.instance.socHandle.socGetWatchUser();
        updateWatchUserInfo();
        FocusUpdate();
        skinUpdate();
    }

    /// <summary>
    /// Removes exactly the handlers that open added. Without this, the events would keep calling
    /// into the window after it has closed.
    /// </summary>
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        Messenger.RemoveListener(GameEvents.EVT_LEGIN_LOOK_LEGION.ToString(), lookLegionres);
        Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    /// <summary>
    /// Hiding and reshowing match VisitMaxWindow: the hide animation runs with canDestroy false,
    /// and the ChangeShow methods play the show animation with canDestroy true.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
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

    public void CloseBtn()
    {

        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// The close event is broadcast with the name "VisitMaxWindow", the same name VisitMaxWindow
    /// sends.
    /// </summary>
    public override void CloseAnimationFinished()
    {
        base.CloseAnimationFinished();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);
        Messenger.Broadcast(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "VisitMaxWindow", false);
    }

    public void AniFinishedCall()
    {

    }
    
    /// <summary>
    /// Draws the watched user's skin, taken from socHandle, into skinBg. It runs on open and again
    /// on every EVT_SKIN_UPDATE.
    /// </summary>
    public void skinUpdate()
    {

        Player.instance.skinHandle.skinImageUpdate(skinBg, Player.instance.socHandle.socGetWatchUserSkin(), true);
    }


    void updateWatchUserInfo()
    {
        name.text = watchUser.nickname.ToString();
        score.text = watchUser.termscore.ToString();
        UserId.text = string.Format("ID:{0}", watchUser.id);
        UserSign.text = watchUser.sign;
        lv.text = string.Format("LV.{0}", watchUser.lv);
        // Total power and tank count come from socHandle queries, not from fields of watchUser.
        attack.text = Player.instance.socHandle.socGetWatchUserTankAllFight().ToString();
        TankCount.text = Player.instance.socHandle.socGetWatchUserTankCount().ToString();

        VipPart.sprite = HelperUtils.GetVipIconSprite(watchUser.vip);
        VipPart.color = new Color(1, 1, 1, 1);

        string country = watchUser.country;
        flag.enabled = false;
        TankUtils.tkuLoadFlag(country, (arg1) => {
            if (this == null || flag == null)
                return;
            flag.sprite = arg1;
            flag.enabled = true;
        });

        // The military rank is first mapped to an id and then to its info. The rank name is set
        // straight away, while the icon appears only once its sprite has loaded.
        MilitaryInfo Info = DataAccessor.instance.mltGetData().MilitaryGet(DataAccessor.instance.mltGetData().MilitaryIdSelect(watchUser.militaryrank));
        Military.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", Info.militaryIcon, (arg1) => {
            if (Military == null)
                return;
            Military.sprite = arg1;
            Military.enabled = true;
        });

        MilitaryText.text = Localization.Get(Info.militaryName, false);

        string scoreId = HelperUtils.scoreIdGet(watchUser.termlv);
        ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreId);
        selfRankInIcon.enabled = false;
        // When calllv is nonzero this callback returns without doing anything, so a late score
        // sprite cannot overwrite the gold cup. calllv 0 shows the tier icon and name, while any
        // other value shows "ui_goldcup" and the king label.
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreInfo.scoreIcon, (arg1) => {
            if (selfRankInIcon == null || watchUser.calllv != 0)
                return;
            selfRankInIcon.sprite = arg1;
            selfRankInIcon.enabled = true;
        });
        RankName.text = Localization.Get(scoreInfo.scoreName, false);
        if (watchUser.calllv != 0)
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (arg1) => {
                if (selfRankInIcon == null)
                    return;
                selfRankInIcon.sprite = arg1;
                selfRankInIcon.enabled = true;
            });
            RankName.text = Localization.Get("ui_score_name_king", false);
        }

        //历史最高段位
        string maxscoreId = HelperUtils.scoreIdGet(watchUser.maxtermlv);
        ScoreInfo maxscoreInfo = DataAccessor.instance.scoGetData().ScoreGet(maxscoreId);
        maxRankInIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", maxscoreInfo.scoreIcon, (arg1) => {
            if (maxRankInIcon == null || watchUser.maxcalllv != 0)
                return;
            maxRankInIcon.sprite = arg1;
            maxRankInIcon.enabled = true;
        });
        if (watchUser.maxcalllv != 0)
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (arg1) => {
                if (maxRankInIcon == null)
                    return;
                maxRankInIcon.sprite = arg1;
                maxRankInIcon.enabled = true;
            });
        }

        FightTotalLabel.text = watchUser.join.ToString();
        FightKillLabel.text = watchUser.record.ToString();
        // The assists label shows the float returned by the Lua function GetKDCount, given record
        // and die. "N1" formats it with one decimal, so 2.456 becomes "2.5".
        FightAssistsLabel.text = LuaFramework.Util.CallMethodPRet<float>("GetKDCount", watchUser.record, watchUser.die, null).ToString("N1");
        FightHelpkilldLabel.text = watchUser.help.ToString();
        FightAceLabel.text = watchUser.ace.ToString();
        FightFireLabel.text = watchUser.mvp.ToString();


        if (Player.instance.socHandle.socGetWatchUserLegion() != null)
        {
            LegionIcon.enabled = false;
            // A legion photo of "0" is rewritten to "1" on the object socHandle returns, before
            // the icon is loaded.
            if(Player.instance.socHandle.socGetWatchUserLegion().photo.Equals("0"))
            {
                Player.instance.socHandle.socGetWatchUserLegion().photo = "1";
            }
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion", Player.instance.socHandle.socGetWatchUserLegion().photo, (arg1) => {
                if (LegionIcon != null)
                {
                    LegionIcon.sprite = arg1;
                    LegionIcon.enabled = true;
                }
                    
            });
            LegionNameLabel.text = Player.instance.socHandle.socGetWatchUserLegion().name;
        }
        else
        {
            LegionIcon.sprite = LegionDefaultSprite;
            LegionNameLabel.text = Localization.Get("ui_userinfo_legionname_default", false);
        }


        teamgoldcupcount.text = string.Format("x{0}", watchUser.lgoldcup);
        // lgoldcuptime is treated as seconds, like viptime. The cup icon has full opacity while
        // that time is still ahead of server time, and about half opacity once it has passed.
        if (watchUser.lgoldcuptime * 1000 > Player.instance.plyGetCurSeverTime()) {
            outlGoldcupMethod();
        } else {
            hidlGoldcupMethod();
        }

    }

    void hidlGoldcupMethod() {
        teamgoldcupicon.color = new Color(1.0f, 1.0f, 1.0f, 0.498f);

    }

    void outlGoldcupMethod() {
        teamgoldcupicon.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    }

    /// <summary>
    /// The has-applied marker is reset first, and the button is shown unless this is the player's
    /// own profile. A focused friend gets the delete label. A user still in ApplyFriendList gets
    /// the marker instead of the button. Anyone else gets the add label.
    /// </summary>
    void FocusUpdate()
    {
        UIHasfocusbtnobj.SetActive(false);
        if (watchUser.id != Player.instance.user.id)
        {
            UIFocusBtnObj.SetActive(true);
        }
        else
        {
            UIFocusBtnObj.SetActive(false);
        }

        if (Player.instance.socHandle.isFocusedFriend(watchUser.id))
        {
            UIFocusBtn.image.sprite = DisableIconSprite;
            focusText.text = Localization.Get("ui_friend_button_del", false);
            focusText.color = Color.white;
            focusText.GetComponent<Shadow>().enabled = false;
        }
        else
        {
            if (SocialManager.instance.ApplyFriendList.Contains(watchUser.id))
            {
                UIFocusBtnObj.SetActive(false);
                UIHasfocusbtnobj.SetActive(true);
            }
            else
            {
                UIFocusBtn.image.sprite = DefalutIconSprite;
                focusText.text = Localization.Get("ui_friend_addfriend", false);
                focusText.color = new Color(0.172549f, 0.172549f, 0.172549f, 1);
                focusText.GetComponent<Shadow>().enabled = true;
            }
        }
    }

    /// <summary>
    /// An id of 0 is ignored. Removing a friend goes through a confirmation dialog, and a friend
    /// application is sent at once. The redraw arrives later through EVT_SOCIAL_FOCUS_UPDATE.
    /// </summary>
    public void FocusBtn()
    {
        HelperUtils.hlpPlyButtonSound();

        if (watchUser.id == 0) return;

        List<long> lst = new List<long>();
        lst.Add(watchUser.id);

        if (Player.instance.socHandle.isFocusedFriend(watchUser.id))
        {
            //去掉好友
            UIManager.UIMShowInformWindow(Localization.Get("ui_unfocus_des", false), Localization.Get("ui_makesure", false), () =>
            {
                Player.instance.socHandle.sevFriendRemoveRequest(watchUser.id);
            }, true);
        }
        else
        {
            //好友申请
            Player.instance.socHandle.sevFriendApplyRequest(watchUser.id);
        }
    }
    /// <summary>
    /// The request is sent only when the watched user has a legion and legionHandle.isLook is
    /// false. The reply comes back through EVT_LEGIN_LOOK_LEGION to lookLegionres.
    /// </summary>
    public void lookLegion()
    {
        if (Player.instance.socHandle.socGetWatchUserLegion() != null && !Player.instance.legionHandle.isLook)
        {
            HelperUtils.hlpPlyButtonSound();
            Player.instance.legionHandle.sevLegionInfoRequest(Player.instance.socHandle.socGetWatchUserLegion().id, true);
        }
    }
    /// <summary>
    /// Opens LegionMaxWindow with toggleId 0 when viewing the player's own profile, and 2 for
    /// anyone else.
    /// </summary>
    void lookLegionres()
    {
        int _toggle = 2;
        if (watchUser != null && watchUser.id == Player.instance.user.id)
        {
            _toggle = 0;
        }
        else
        {
            _toggle = 2;
        }
        UIManager.UIMShowWindow("LegionMaxWindow", new Dictionary<string, int>() { { "toggleId", _toggle } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false, false, null);

    }
    /// <summary>
    /// Passes the watched user's militaryrank to MilitaryInforWindow under the key "militaryrank".
    /// </summary>
    public void MilitaryInfo() {

     
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("MilitaryInforWindow", new Dictionary<string, object>() { { "militaryrank", watchUser.militaryrank} }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, false, null);
    }

}
