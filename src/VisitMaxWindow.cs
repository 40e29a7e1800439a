/*
 * A profile view of another player with their equipped drivers. open only calls base, so the
 * fields are filled later, when AniFinishedCall runs. AniFinishedCall reads the watched user and
 * drivers from socHandle, then fills the user info, the driver slots and the focus button in that
 * order, and the later steps rely on watchUser being set. The Change* overrides play the hide or
 * show animation when other windows open above this one or it comes back to the front. After the
 * close animation, two events are broadcast.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using System.Collections.Generic;

public class VisitMaxWindow : Window {
    private Rank selfrankdata;

    public Text rankIdTx;
    public PortraitIcon icon;
    public Text name;
    public Text lv;
    public Image flag;
    public Text score;
    public Image selfRankInIcon;
    public Text selfLvtx;
    public Text OtherVipCount;

    public Text focusText;

    public GameObject UIFocusBtnObj;
    public Button UIFocusBtn;
    public Sprite DefalutIconSprite;
    public Sprite DisableIconSprite;


    public VisitDriverItem[] driverItems;

    public GameObject[] driverItemsLock;

    public GameObject depLineObj;
    public GameObject driverLineObj;

    public Image VipPart;

    private int rankId;
    private User watchUser;
    private List<Driver> watchDriver;
    private bool canDestroy = true;

    /// <summary>
    /// Sets the window level in Awake, so it is in place before open runs.
    /// </summary>
    void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams) {
        base.open(windowParams);
    }

    /// <summary>
    /// The close tween is forced to ZOOM, whatever tween was used to open the window.
    /// </summary>
    public override void close(bool playTween) {
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    /// <summary>
    /// A window opening at equal or higher level hides this one with the hide animation instead of
    /// closing it. canDestroy stays false until one of the ChangeShow methods sets it back.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null) {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null) {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null) {
    }

    public override void ChangeShowEqual() {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);

    }

    public override void ChangeShowHigh() {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow() {
    }

    public override void justHidden(GameObject WillOpenObj = null) {
    }

    public override void justShow() {
    }
    public void CloseBtn() {

        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// Both broadcasts happen after the base close handling. The second one carries this window's
    /// name.
    /// </summary>
    public override void CloseAnimationFinished() {
        base.CloseAnimationFinished();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);
        Messenger.Broadcast(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "VisitMaxWindow", false);
    }

    /// <summary>
    /// The watched user and drivers are read fresh from socHandle on every call. The two separator
    /// lines are shown before the content is filled.
    /// </summary>
    public void AniFinishedCall() {
        watchUser = Player.instance.socHandle.socGetWatchUser();
        watchDriver = Player.instance.socHandle.socGetWatchDriver();
        depLineObj.SetActive(true);
        driverLineObj.SetActive(true);
        updateWatchUserInfo();
        updateWatchDriverInfo();
        FocusUpdate();
    }


    
    void updateWatchUserInfo() {
        name.text = watchUser.nickname.ToString();
        score.text = watchUser.termscore.ToString();
        lv.text = string.Format("LV {0}", watchUser.lv);

        // viptime is multiplied by 1000 before it is compared with server time, so it is treated
        // as seconds against milliseconds: viptime 100 becomes 100000. An active VIP gets full
        // opacity. An expired one is dimmed to about half, but its VIP number is still shown.
        if (watchUser.viptime * 1000 - Player.instance.plyGetCurSeverTime() > 0)
        {
            VipPart.color = new Color(1, 1, 1, 1);
            OtherVipCount.text = watchUser.vip.ToString();
            OtherVipCount.color =new Color(0,0,0,1);
        }
        else
        {
            VipPart.color = new Color(1, 1, 1, 0.502f);
            OtherVipCount.text = watchUser.vip.ToString();
            OtherVipCount.color = new Color(0, 0, 0, 0.784f);
        }

        string country = watchUser.country;
        TankUtils.tkuLoadFlag(country, (arg1) => {
            if (this == null || flag == null)
                return;
            flag.sprite = arg1;
        });

        string scoreId = HelperUtils.scoreIdGet(watchUser.termlv);
        ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreId);
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreInfo.scoreIcon, (arg1) => {
            if (selfRankInIcon == null)
                return;
            selfRankInIcon.sprite = arg1;
        });

        // The portrait sprite is applied only while SocialManager reports no login. Otherwise the
        // icon keeps whatever it already shows.
        TankUtils.tkuGetObjectHolderRes<Sprite>("portrait", watchUser.photo, (arg1) => {
            if (!SocialManager.instance.isLogin())
            {
                icon.image.sprite = arg1;
            }
                
        });

        // Lock rule for each slot i: the slot is unlocked if the user's level is at least level
        // limit i. Otherwise it stays locked when VIP limit i is 0 or less, and unlocks when the
        // user's VIP is at least that limit. For example, with level limit 20 and VIP limit 3, a
        // level 15 user with VIP 4 is unlocked, but with VIP 2 is locked. VipLvLimits and
        // driverItemsLock need at least as many entries as UserLvLimits.
        ArrayList UserLvLimits = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.userlv.limit").configValue);
        ArrayList VipLvLimits = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.viplv.limit").configValue);
        int idlv = watchUser.lv;
        int idvip = watchUser.vip;

        for (int i = 0; i < UserLvLimits.Count; i++)
        {
            if (idlv >= HelperUtils.hlpObjectToInt(UserLvLimits[i]))
            {
                driverItemsLock[i].SetActive(false);
                continue;
            }
            else
            {
                if (HelperUtils.hlpObjectToInt(VipLvLimits[i]) <= 0)
                {
                    driverItemsLock[i].SetActive(true);
                    continue;
                }
                if (HelperUtils.hlpObjectToInt(VipLvLimits[i]) <= idvip)
                {
                    driverItemsLock[i].SetActive(false);
                    continue;
                }
                else
                {
                    driverItemsLock[i].SetActive(true);
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// The sprite, the localized label and the text colour and shadow follow whether the watched
    /// user is already a focused friend.
    /// </summary>
    void FocusUpdate()
    {
        if (Player.instance.socHandle.isFocusedFriend(watchUser.id)) {
            UIFocusBtn.image.sprite = DisableIconSprite;
            focusText.text = Localization.Get("ui_attentioned_label", false);
            focusText.color=Color.white;
            focusText.GetComponent<Shadow>().enabled = false;
        } else {
            UIFocusBtn.image.sprite = DefalutIconSprite;
            focusText.text = Localization.Get("ui_attention_label", false);
            focusText.color = new Color(0.172549f,0.172549f, 0.172549f,1);
            focusText.GetComponent<Shadow>().enabled = true;
        }
        // The focus button is hidden when the profile being viewed is the local player's own.
        if (watchUser.id != Player.instance.user.id)
        {
            UIFocusBtnObj.SetActive(true);
        }else
        {
            UIFocusBtnObj.SetActive(false);
        }
    }
    
    /// <summary>
    /// An id of 0 is treated as no user. Removing a friend asks for confirmation first, while a
    /// friend application is sent at once. This method does not redraw the button itself.
    /// </summary>
    public void FocusBtn () {
        HelperUtils.hlpPlyButtonSound();

        if (watchUser.id == 0) return;

        List<long> lst = new List<long>();
        lst.Add(watchUser.id);

        if (Player.instance.socHandle.isFocusedFriend(watchUser.id))
        {
            //去掉好友
            UIManager.UIMShowInformWindow(Localization.Get("ui_unfocus_des", false), Localization.Get("ui_makesure", false), () => {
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
    /// Each driver's used field is its one-based slot number, so slot i gets the driver whose used
    /// equals i + 1. For example, drivers with used values 1, 0 and 2 fill slots 0 and 1, and the
    /// driver with 0 is placed nowhere. Slots with no match are not refreshed and keep their
    /// earlier contents. driverItems needs at least watchDriver.Count entries.
    /// </summary>
    void updateWatchDriverInfo() {
        for (int i = 0; i < watchDriver.Count; i++) 
        {
            for (int j = 0; j < watchDriver.Count; j++)
            {
                if(watchDriver[j].used == i+1)
                {
                    driverItems[i].Curdriver = watchDriver[j];
                    driverItems[i].refresh();
                }         
            }   
        }
    }
}
