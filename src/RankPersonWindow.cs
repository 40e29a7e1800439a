/*
 * Shows the profile of the user being watched through the social handle: flag, name, VIP, military
 * rank, level, ID, signature, tier or king cup, legion and job, and skin. open reads the watched
 * user once into watchUser, fills every field, then evaluates the follow button and the skin. It
 * also subscribes FocusUpdate to the social focus update event, and close removes that
 * subscription, so the two calls must stay paired. The transition overrides set canDestroy and
 * play the in or out animation. Icons load through asynchronous callbacks, which check that their
 * target still exists before assigning a sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;
public class RankPersonWindow : Window
{
    public Image countryImg;
    public Text nameTx;
    public Image vipImg;
    public Image militrayImg;
    public Text lvTx;
    public Text idTx;
    public Text signTx;
    public Image rankImg;
    public Text rankTx;
    public Image legionImg;
    public Text legionNameAndLvTx;
    public Text legionJobTx;
    public Sprite LegionDefaultSprite;

    public GameObject focusBtnObj;

    public Image skinImg;

    /// <summary>
    /// Snapshot taken in open; FocusUpdate and ApplyBtn use this object rather than asking the
    /// social handle again.
    /// </summary>
    User watchUser;

    bool canDestroy = true;

    void Awake()
    {
        WindowLevel = 15;
    }
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // Mirrors the RemoveListener in close; without that removal, later focus events would
        // still call FocusUpdate after the window closed.
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);

        // Must run before updateWatchUserInfo and FocusUpdate, since both dereference watchUser.
        watchUser = Player.instance.socHandle.socGetWatchUser();
        updateWatchUserInfo();
        FocusUpdate();
        skinUpdate();

    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.close(playTween);
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameOut);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameOut);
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
    void updateWatchUserInfo()
    {
        TankUtils.tkuLoadFlag(watchUser.country, (arg1) =>
        {
            // The flag callback may arrive after the window is gone; Unity's overloaded equality
            // makes a destroyed component compare equal to null.
            if (this == null || countryImg == null)
                return;
            countryImg.sprite = arg1;
            countryImg.enabled = true;
        });

        nameTx.text = watchUser.nickname;
        vipImg.sprite = HelperUtils.GetVipSmallIconSprite(watchUser.vip);
        vipImg.enabled = true;

        // The raw military rank is first mapped to a military id, then to the MilitaryInfo that
        // names the icon; the image stays hidden until the sprite arrives.
        MilitaryInfo militaryinfo = DataAccessor.instance.mltGetData().MilitaryGet(DataAccessor.instance.mltGetData().MilitaryIdSelect(watchUser.militaryrank));
        militrayImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", militaryinfo.militaryIcon, (arg1) =>
        {
            if (militrayImg == null)
                return;
            militrayImg.sprite = arg1;
            militrayImg.enabled = true;
        });

        lvTx.text = string.Format("LV.{0}", watchUser.lv);
        idTx.text = string.Format("ID:{0}", watchUser.id);
        signTx.text = watchUser.sign;

        // The tier comes from termlv, converted to a score id whose ScoreInfo supplies both the
        // icon and the localized name key.
        string scoreId = HelperUtils.scoreIdGet(watchUser.termlv);
        ScoreInfo scoreinfo = DataAccessor.instance.scoGetData().ScoreGet(scoreId);
        rankImg.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", scoreinfo.scoreIcon, (arg1) =>
        {
            if (rankImg == null || watchUser.calllv != 0)
                return;

            rankImg.sprite = arg1;
            rankImg.enabled = true;
        });
        rankTx.text = Localization.Get(scoreinfo.scoreName);

        // A nonzero calllv overrides the tier icon and name with the king cup; the tier icon load
        // then leaves the image alone.
        if (watchUser.calllv != 0)
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_goldcup", (arg1) =>
            {
                if (rankImg == null)
                    return;

                rankImg.sprite = arg1;
                rankImg.enabled = true;
            });
            rankTx.text = Localization.Get("ui_score_name_king");
        }
        Legion legiontemp = Player.instance.socHandle.socGetWatchUserLegion();
        if (legiontemp != null)
        {
            legionImg.enabled = false;
            if (legiontemp.photo.Equals("0"))
            {
                legiontemp.photo = "1";
            }
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_legion".ToString(), legiontemp.photo, (arg1) =>
          {
              if (legionImg != null)
              {
                  legionImg.sprite = arg1;
                  legionImg.enabled = true;
              }
          });
            // The legion text has two lines (name, then "LV.n"), so it is anchored at the top; the
            // single-line default text below is centered vertically instead.
            legionNameAndLvTx.alignment = TextAnchor.UpperLeft;
            legionNameAndLvTx.text = legiontemp.name
                + "\n" + string.Format("LV.{0}", legiontemp.lv);

        }
        else
        {
            // Without a legion the default sprite is assigned directly, with no load and without
            // hiding the image first.
            legionImg.sprite = LegionDefaultSprite;
            legionNameAndLvTx.alignment = TextAnchor.MiddleLeft;
            legionNameAndLvTx.text = Localization.Get("ui_userinfo_legionname_default");
        }
        Ulegion ulegiontemp = Player.instance.socHandle.socGetWatchUserULegion();
        if (ulegiontemp != null)
        {
            // The job value is turned into a localization key, which is then localized.
            legionJobTx.text = Localization.Get(HelperUtils.SwitchJobTypeKey(ulegiontemp.job));
        }
        else
        {
            legionJobTx.text = "-";
        }

    }
    private void FocusUpdate()
    {
        // The first line hides the button on your own profile; the second line ANDs that result
        // with "not already followed". For example, own profile gives false, a followed user gives
        // false, and an unfollowed user gives true.
        focusBtnObj.SetActive(!(watchUser.id == Player.instance.user.id));
        focusBtnObj.SetActive(focusBtnObj.activeSelf && !Player.instance.socHandle.isFocusedFriend(watchUser.id));//关注过的就不显示加关注
        // While a friend request to this user is pending in ApplyFriendList, the button stays
        // visible but cannot be clicked.
        focusBtnObj.GetComponent<Button>().interactable = !SocialManager.instance.ApplyFriendList.Contains(watchUser.id);
    }
    public void skinUpdate()
    {
        skinImg.enabled = false;
        // The image is hidden first, then skinImageUpdate is given the watched user's skin rather
        // than the local player's.
        Player.instance.skinHandle.skinImageUpdate(skinImg, Player.instance.socHandle.socGetWatchUserSkin()
            , true);
    }
    public void CloseWindow()
    {
        UIManager.UIMCloseWindow();

    }
    public void ApplyBtn()
    { Player.instance.socHandle.sevFriendApplyRequest(watchUser.id); }
    public void PersonBtn()
    {
        // This window closes first, then the watched user's tank is applied, then VisitMaxWindow
        // opens.
        CloseWindow();
        HelperUtils.changetankbywatchuser();
        UIManager.UIMShowWindow("VisitMaxWindow");
    }

}
