/*
 * A pooled result row variant showing level, VIP badge, military rank icon, victory and MVP
 * badges, name and two counters, plus a follow button. itemRefresh caches the data in userInfo. It
 * repeats the flag, VIP, rank icon, colour and follow setup only when the user id differs from
 * lastUserId. While enabled, the row listens for the social focus update event, and both that
 * event and a change of user call FocusUpdate, which decides whether the follow icon shows and
 * whether the button can be pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class FightingResultRankCommon3 : ObjectCache, IPanelItem
{
    /// <summary>
    /// Listens for focus updates while active and resets the scale on each reuse from the pool.
    /// </summary>
    public override void objEnable()
    {
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        // Drops the handler added in objEnable before returning to the pool root.
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objDisable(poolroot);
    }

    /// <summary>
    /// Also tints the follow icon, so it takes the same black or white as the text.
    /// </summary>
    public void setTextColor(Color32 color)
    {
        this.userName.color = color;
        this.lvTx.color = color;
        this.killObj.color = color;
        this.scoreTx.color = color;
        this.focusImg.color = color;
    }

    public static Color32 TEXT_COLOR_BLACK = new Color32(0, 0, 0, 255);//黑
    public static Color32 TEXT_COLOR_WHITE = new Color32(255, 255, 255, 255);//白
    public static Color32 TEAM_TEXT_COLOR = new Color32(177, 236, 236, 255);//天蓝
    public static Color32 ENEMY_TEXT_COLOR = new Color32(214, 147, 152, 255);//粉色

    public static Color32 FRIEND_MARK_COLOR = new Color32(0, 159, 236, 255);//蓝
    public static Color32 ENEMY_MARK_COLOR = new Color32(233, 36, 65, 255);//红    
    public Image mvpImg;
    public Image rankImg;
    public Image vipImg;
    public Image victoryImg;
    public Image countryImg;
    public Text lvTx;
    public Text userName;
    public Text killObj;
    public Text scoreTx;
    public Image bg;
    public Image groupMark;
    public CanvasGroup canvasGroup;
    public UnityEngine.UI.Button focusBtn;
    public Image focusImg;
    /// <summary>
    /// Last user id shown, 0 at first; it gates the identity setup in itemRefresh.
    /// </summary>
    long lastUserId;
    public FightingResultItemData userInfo;
    /// <summary>
    /// Background alphas: 192 of 255 for the own row, 157 for others.
    /// </summary>
    Color32 selfBg = new Color32(255, 255, 255, 192);
    Color32 otherBg = new Color32(0, 0, 0, 157);
    /// <summary>
    /// The cast throws for data that is not a FightingResultItemData.
    /// </summary>
    public void itemRefresh(object value)
    {        
        // The self comparisons need a logged-in user, so without one nothing is changed.
        if(Player.instance.user == null)
        {
            return;
        }
        FightingResultItemData info = (FightingResultItemData)value;
        this.userInfo = info;
        // Missing user info hides the row with alpha 0 instead of deactivating it.
        if(info.userInfo != null)
        {
            canvasGroup.alpha = 1;            
            // The victory badge is set on every refresh, outside the user-change check.
            victoryImg.enabled = info.isVictory;
            
            // Only a new user id reloads the flag, VIP and rank icons and recolours the row.
            if(lastUserId != info.userInfo.id)
            {
                lastUserId = info.userInfo.id;
                TankUtils.tkuLoadFlag(info.userInfo.country, (Sprite arg1) => {
                    if (countryImg == null)
                    {
                        return;
                    }
                    countryImg.sprite = arg1;

                    countryImg.enabled = true;
                });

                bg.color = info.userInfo.id == Player.instance.user.id ? selfBg : otherBg;
                string militaryLevel = DataAccessor.instance.mltGetData().MilitaryIdSelect(info.userInfo.militaryrank);
                string MilitaryIcon = DataAccessor.instance.mltGetData().MilitaryIconName(militaryLevel);

                // A VIP level above 0 shows the small icon for that level, and 0 or less
                // deactivates the badge object; for example, vip 3 shows the level 3 icon and vip
                // 0 hides it.
                bool isVip = info.userInfo.vip > 0;
                vipImg.gameObject.SetActive(isVip);
                if (isVip)
                {
                    vipImg.sprite = HelperUtils.GetVipSmallIconSprite(info.userInfo.vip);
                }

                // The rank icon comes from the icon_military holder, and the callback checks that
                // rankImg still exists before using it.
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", MilitaryIcon, (Sprite sprite) => {
                    if (rankImg == null)
                    {
                        return;
                    }
                    rankImg.sprite = sprite;

                    rankImg.enabled = true;
                }, false);
                                
                // The own row gets black text and a friend mark; other rows get white text and a
                // mark colour chosen by battle type.
                if (info.userInfo.id == Player.instance.user.id)
                {
                    bg.color = selfBg;                    
                    groupMark.color = FRIEND_MARK_COLOR;
                    setTextColor(TEXT_COLOR_BLACK);
                }
                else
                {
                    bg.color = otherBg;                    
                    string roomType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
                    // Team modes mark the local player's teammates as friends and everyone else as
                    // enemies, and free and tutorial modes mark all others as enemies. Other types
                    // keep the colours from the row's previous use.
                    switch (roomType)
                    {
                        case "TEAM_CAPTURE_BATLE":
                        case "TEAM_BATLE":
                        case "PK_FREE_BATLE":
                            #region 
                            if (info.userInfo.teamid == Player.instance.roomHandle.RumGetPlayerTeamId())
                            {
                                setTextColor(TEXT_COLOR_WHITE);
                                groupMark.color = FRIEND_MARK_COLOR;
                            }
                            else
                            {
                                setTextColor(TEXT_COLOR_WHITE);
                                groupMark.color =ENEMY_MARK_COLOR;
                            }
                            #endregion
                            break;
                        case "TUTORIAL_FB":
                        case "FREE_BATLE":
                            #region 
                            {
                                setTextColor(TEXT_COLOR_WHITE);
                                groupMark.color = ENEMY_MARK_COLOR;
                            }
                            #endregion
                            break;                            
                        default:
                            break;
                    }
                }
                // Re-evaluates the follow icon and button for the new user.
                FocusUpdate();
            }            
            mvpImg.enabled = info.isMVP;
            this.userName.text = info.userInfo.name;
            // The level gets an Lv prefix; for example, lv 12 shows Lv12.
            this.lvTx.text = string.Format("Lv{0}", info.userInfo.lv);
            this.killObj.text = info.userInfo.kill.ToString();
            this.scoreTx.text = info.userInfo.killed.ToString();
            if (info.userInfo.killbloodSpecified)
            {                
                if (info.userInfo.id == Player.instance.user.id)
                    Logger.LogWarning(string.Format("userInfo.userInfo.killblood == {0}", info.userInfo.killblood), "yellow");
            }            
        }
        else
        {
            canvasGroup.alpha = 0;
        }
    }

    /// <summary>
    /// 关注
    /// </summary>
    public void FocusBtn()
    {
        // Requests a follow only for a controlby 0 entry that is not yet followed; other controlby
        // values disable the button.
        HelperUtils.hlpPlyButtonSound();
        if (userInfo.userInfo.controlby == 0)
        {
            if (!Player.instance.socHandle.isFocusedFriend(lastUserId))
            {
                Player.instance.socHandle.sevFriendApplyRequest(lastUserId);
            }
        }
        else
            focusBtn.interactable = false;
    }

    /// <summary>
    /// The icon appears only outside a valid room state, for another player who is not yet
    /// followed. A pending request disables the button, and otherwise only controlby 0 enables it.
    /// A hidden icon leaves the button state as it was.
    /// </summary>
    void FocusUpdate()
    {
        if (this.userInfo.userInfo != null)
        {
            if (RoomCaster.isValidRoomState() == false && lastUserId != Player.instance.user.id && !Player.instance.socHandle.isFocusedFriend(lastUserId))
            {
                focusImg.enabled = true;
                if (SocialManager.instance.ApplyFriendList.Contains(lastUserId))
                {
                    focusBtn.interactable = false;
                }
                else if (this.userInfo.userInfo.controlby ==
                    0)
                {
                    focusBtn.interactable = true;
                }
            }
            else
            {
                focusImg.enabled = false;
            }
        }
    }
}
