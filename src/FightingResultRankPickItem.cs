using System;
using UnityEngine;
using UnityEngine.UI;

public class FightingResultRankPickItem : ObjectCache, IPanelItem
{
    /// <summary>
    /// Row background tints: the local player's row gets a translucent white background, and every
    /// other row gets a translucent black one.
    /// </summary>
    private Color32 selfBg = new Color32(255, 255, 255, 192);
    private Color32 otherBg = new Color32(0, 0, 0, 157);
    public Image rankImg;
    public Image countryImg;
    public Text rankId;
    public Text userName;
    public Text pickCount;
    public Image bg;
    public Image pickImg;
    public Image groupMark;
    public Image splitLine;
    public CanvasGroup canvasGroup;
    public Button focusBtn;
    public Image focusImg;
    public Image unfocusImg;
    /// <summary>
    /// Id of the user this row last showed. The flag, rank icon, colours, name, pick icon and focus
    /// state reload only when the incoming user differs. The pick count is rewritten on every
    /// refresh.
    /// </summary>
    private long lastUserId;
    public FightingResultItemData userInfo;

    /// <summary>
    /// While the item is active it listens for focus updates. objDisable removes the listener when
    /// the item goes back to the pool, so pooled items do not react.
    /// </summary>
    public override void objEnable()
    {
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objEnable();
        // Resets the scale each time the item is taken from the pool, so the row shows at normal
        // size after reuse.
        this.mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
        base.objDisable(poolroot);
    }

    public void setTextColor(Color32 color)
    {
        rankId.color = color;
        userName.color = color;
        pickCount.color = color;
    }

    /// <summary>
    /// The value is cast straight to FightingResultItemData, so any other type throws. When the
    /// data has no user, the row is hidden by setting alpha to 0 rather than by deactivating the
    /// object.
    /// </summary>
    public void itemRefresh(object value)
    {
        if (Player.instance.user == null)
            return;
        FightingResultItemData data = (FightingResultItemData)value;
        this.userInfo = data;
        if (data.userInfo != null)
        {
            this.canvasGroup.alpha = 1f;
            this.rankId.text = data.rankVal.ToString();
            if (this.lastUserId != data.userInfo.id)
            {
                this.lastUserId = data.userInfo.id;
                // Loads finish through callbacks that may run after the images are destroyed.
                // Unity's null check on the component stops the sprite from being set on a dead
                // image.
                TankUtils.tkuLoadFlag(data.userInfo.country, (arg1 => { if (this.countryImg == null) return; this.countryImg.enabled = true; this.countryImg.sprite = arg1; }));
                this.bg.color = data.userInfo.id != Player.instance.user.id ? (Color) otherBg : (Color) selfBg;
                // Looks up in two steps: the military rank becomes a selection id, and that id
                // becomes the icon name loaded from the icon_military holder.
                string strMilitaryIdSelect = DataAccessor.instance.mltGetData().MilitaryIdSelect(data.userInfo.militaryrank);
                string strMilitaryIconName = DataAccessor.instance.mltGetData().MilitaryIconName(strMilitaryIdSelect);
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", strMilitaryIconName, (arg1 => { if (this.rankImg == null) return; this.rankImg.sprite = arg1; this.rankImg.enabled = true; }), false);
                if (data.userInfo.id == Player.instance.user.id)
                {
                    this.bg.color = selfBg;
                    this.groupMark.color = (Color) FightingResultRankCommon2.FRIEND_MARK_COLOR;
                    this.splitLine.color = Color.black;
                    this.setTextColor(FightingResultRankCommon2.TEXT_COLOR_BLACK);
                }
                else
                {
                    this.bg.color = otherBg;
                    this.splitLine.color = Color.white;
                    // The room's battle type decides the colours for other players. In team modes,
                    // players on the local player's team get team text and the friend mark, and
                    // everyone else gets enemy colours. Free modes use white text and the enemy
                    // mark. Any other type, or null, leaves the colours from the row's previous
                    // user.
                    string roomBattleType = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
                    string key = roomBattleType;
                    if (key != null)
                    {
                        switch (key)
                        {
                            case "TEAM_CAPTURE_BATLE":
                            case "TEAM_BATLE":
                            case "PK_FREE_BATLE":
                                if (data.userInfo.teamid == Player.instance.roomHandle.RumGetPlayerTeamId())
                                {
                                    this.setTextColor(FightingResultRankCommon2.TEAM_TEXT_COLOR);
                                    this.groupMark.color = FightingResultRankCommon2.FRIEND_MARK_COLOR;
                                    break;
                                }
                                this.setTextColor(FightingResultRankCommon2.ENEMY_TEXT_COLOR);
                                this.groupMark.color = FightingResultRankCommon2.ENEMY_MARK_COLOR;
                                break;
                            case "TUTORIAL_FB":
                            case "FREE_BATLE":
                            case "FREE_ROB_BATLE":
                                this.setTextColor(FightingResultRankCommon2.TEXT_COLOR_WHITE);
                                this.groupMark.color = FightingResultRankCommon2.ENEMY_MARK_COLOR;
                                break;
                        }
                    }
                }
                string pickItemNo = DataAccessor.instance.configGetData().dtcRoomIdToPickItemno(Player.instance.roomHandle.roomno);
                string datGetItemIcon = DataAccessor.instance.itmGetData().datGetItemIcon(pickItemNo);
                if(this.pickImg != null)
                {
                    // Requests the item icon only when no sprite is set or the current sprite's
                    // name differs from the wanted icon. This avoids reloading the same icon when
                    // the row is reused.
                    if((this.pickImg.sprite == null) || ((this.pickImg.sprite != null) && (!this.pickImg.sprite.name.Equals(datGetItemIcon))))
                    {
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", datGetItemIcon, (arg1 => { if (this.pickImg == null) return; this.pickImg.sprite = arg1; this.pickImg.enabled = true; }), false);
                    }
                }
                this.userName.text = data.userInfo.name;
                // Runs once the new user is set, so the focus button reflects this user rather
                // than the previous one.
                this.FocusUpdate();
            }
            // Shows the first nonzero of robdollar and robcrystal, otherwise "0". For example,
            // robdollar 0 and robcrystal 5 shows "5".
            if (data.userInfo.robdollar != 0)
            {
                this.pickCount.text = data.userInfo.robdollar.ToString();
            }
            else if (data.userInfo.robcrystal != 0)
            {
                this.pickCount.text = data.userInfo.robcrystal.ToString();
            }
            else
            {
                this.pickCount.text = "0";
            }
        }
        else
        {
            this.canvasGroup.alpha = 0f;
        }
    }

    /// <summary>
    /// Acts on lastUserId. When controlby is 0, it sends a friend request unless that user is
    /// already a focused friend. For any other controlby, it only disables the button.
    /// </summary>
    public void FocusBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        if (userInfo.userInfo.controlby == 0)
        {
            if (!Player.instance.socHandle.isFocusedFriend(lastUserId))
            {
                Player.instance.socHandle.sevFriendApplyRequest(lastUserId);
            }
        }
        else
        {
            focusBtn.interactable = false;
        }
    }

    /// <summary>
    /// The focus icon shows only outside a valid room state, for someone other than the local
    /// player who is not yet a focused friend. A pending application disables the button, and
    /// controlby 0 enables it. In other cases the button's interactable state is left unchanged.
    /// </summary>
    private void FocusUpdate()
    {
        if (userInfo.userInfo != null)
        {
            if (!RoomCaster.isValidRoomState() && (lastUserId != Player.instance.user.id) && !Player.instance.socHandle.isFocusedFriend(lastUserId))
            {
                focusImg.enabled = true;
                if (SocialManager.instance.ApplyFriendList.Contains(lastUserId))
                {
                    focusBtn.interactable = false;
                }
                else if (userInfo.userInfo.controlby == 0)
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
