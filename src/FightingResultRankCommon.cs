/*
 * A pooled row of a fight result ranking list that shows one player's rank, name, kills, deaths,
 * damage, score and badges. itemRefresh casts the incoming data to FightingResultItemData, stores
 * it in userInfo and fills the row. Setup that depends only on who the player is (flag, military
 * icon, background, colour scheme, follow button) runs only when the user id differs from
 * lastUserId, so refreshing the same user skips it. While enabled, the row listens for the social
 * focus update event. Both that event and a change of user call FocusUpdate, which reads the
 * userInfo and lastUserId that itemRefresh sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class FightingResultRankCommon : ObjectCache, IPanelItem
{
    /// <summary>
    /// Registers FocusUpdate for the focus update event while the row is active and resets its
    /// scale to one each time it comes out of the pool.
    /// </summary>
    public override void objEnable()
    {
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    /// <summary>
    /// Removes the handler added in objEnable before the row is handed back to the pool root.
    /// </summary>
    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objDisable(poolroot);
    }

    /// <summary>
    /// Applies one colour to the text fields of the row: black text for the light own-player
    /// background, white for the dark background of other players.
    /// </summary>
    public void setTextColor(Color32 color)
    {
        this.rankId.color = color;
        this.userName.color = color;
        this.killObj.color = color;
        this.killedObj.color = color;
        this.dpsObj.color = color;
        this.scoreObj.color = color;
        this.rankId.color = color;
    }

    /// <summary>
    /// The text colours pick readable text for the row background, and the mark colours tint
    /// groupMark to show an ally or an opponent.
    /// </summary>
    public static Color32 TEXT_COLOR_BLACK = new Color32(0, 0, 0, 255);//黑
    public static Color32 TEXT_COLOR_WHITE = new Color32(255, 255, 255, 255);//白
    public static Color32 TEAM_TEXT_COLOR = new Color32(177, 236, 236, 255);//天蓝
    public static Color32 ENEMY_TEXT_COLOR = new Color32(214, 147, 152, 255);//粉色

    public static Color32 FRIEND_MARK_COLOR = new Color32(0, 159, 236, 255);//蓝
    public static Color32 ENEMY_MARK_COLOR = new Color32(233, 36, 65, 255);//红    
    public Image aceImg;
    public Image mvpImg;
    public Image rankImg;
    public Image victoryImg;
    public Image countryImg;
    public Text rankId;
    public Text userName;
    public Text killObj;
    public Text killedObj;
    public Text dpsObj;
    public Text scoreObj;
    public Image bg;
    public Image groupMark;
    public Image splitLine;    
    public CanvasGroup canvasGroup;
    public UnityEngine.UI.Button focusBtn;
    public Image focusImg;
    public Image unfocusImg;
    /// <summary>
    /// Id of the user the row last showed; it starts at 0 and decides whether the
    /// identity-dependent part of itemRefresh runs again.
    /// </summary>
    long lastUserId;
    public FightingResultItemData userInfo;
    /// <summary>
    /// The own row gets a light background with alpha 192 of 255 (about 75%); other rows get a dark
    /// one with alpha 157 (about 62%).
    /// </summary>
    Color32 selfBg = new Color32(255, 255, 255, 192);
    Color32 otherBg = new Color32(0, 0, 0, 157);
    /// <summary>
    /// The cast throws for any data object that is not a FightingResultItemData.
    /// </summary>
    public void itemRefresh(object value)
    {        
        // Without a logged-in user the self comparisons below cannot be made, so the row is left
        // as it was.
        if(Player.instance.user == null)
        {
            return;
        }
        FightingResultItemData info = (FightingResultItemData)value;
        this.userInfo = info;
        // An entry without user info is hidden with alpha 0 rather than deactivated, so it keeps
        // its place in the layout.
        if(info.userInfo != null)
        {
            canvasGroup.alpha = 1;
            this.rankId.text = info.rankVal.ToString();
            victoryImg.enabled = info.isVictory;
            
            // For example, refreshing a row twice with user 42 loads the flag and icon once, while
            // switching it to user 57 redoes all of this block.
            if(lastUserId != info.userInfo.id)
            {
                lastUserId = info.userInfo.id;
                // The load callbacks check that the target image still exists before assigning the
                // sprite and enabling it.
                TankUtils.tkuLoadFlag(info.userInfo.country, (Sprite arg1) => {
                    if (countryImg == null)
                    {
                        return;
                    }
                    countryImg.sprite = arg1;

                    countryImg.enabled = true;
                });

                bg.color = info.userInfo.id == Player.instance.user.id ? selfBg : otherBg;
                // The military rank id maps to a level string, and that maps to an icon name
                // inside the icon_military resource holder.
                string militaryLevel = DataAccessor.instance.mltGetData().MilitaryIdSelect(info.userInfo.militaryrank);
                string MilitaryIcon = DataAccessor.instance.mltGetData().MilitaryIconName(militaryLevel);
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", MilitaryIcon, (Sprite sprite) => {
                    if (rankImg == null)
                    {
                        return;
                    }
                    rankImg.sprite = sprite;

                    rankImg.enabled = true;
                }, false);
                
                // The own row gets black text and a friend mark on the light background; other
                // rows get white text and a mark colour chosen by battle type.
                if (info.userInfo.id == Player.instance.user.id)
                {
                    bg.color = selfBg;
                    splitLine.color = Color.black;
                    groupMark.color = FRIEND_MARK_COLOR;
                    setTextColor(TEXT_COLOR_BLACK);
                }
                else
                {
                    bg.color = otherBg;
                    splitLine.color = Color.white;
                    string roomType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
                    // Team modes mark players on the local player's team as friends and all others
                    // as enemies, and free and tutorial modes mark every other player as an enemy.
                    // Any other battle type leaves the colours from the row's previous use.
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
                // Re-evaluates the follow button for the new user.
                FocusUpdate();
            }
            // These values are written on every call, even for an unchanged user, so updated
            // counts appear.
            aceImg.enabled = info.isACE;
            mvpImg.enabled = info.isMVP;
            this.userName.text = info.userInfo.name;
            this.killObj.text = info.userInfo.kill.ToString();
            this.killedObj.text = info.userInfo.killed.ToString();
            // Score falls back to 0 when there is no reward data, and damage shows killblood only
            // when killbloodSpecified is set.
            this.scoreObj.text = info.userInfo.reward != null ? info.userInfo.reward.tscore.ToString() : "0";
            if (info.userInfo.killbloodSpecified)
            {
                this.dpsObj.text = info.userInfo.killblood.ToString();
                if (info.userInfo.id == Player.instance.user.id)
                    Logger.LogWarning(string.Format("userInfo.userInfo.killblood == {0}", info.userInfo.killblood), "yellow");
            }
            else
            {
                this.dpsObj.text = "0";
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
        // Sends a follow request only for a controlby 0 entry that is not yet followed; any other
        // controlby value disables the button instead.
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
    /// Shows the follow icon only outside a valid room state, for someone other than the local
    /// player who is not yet followed. A pending request in ApplyFriendList disables the button,
    /// and otherwise it is enabled only for controlby 0. When the icon is hidden, the button's
    /// interactable state is left unchanged.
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
