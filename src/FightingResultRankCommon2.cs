/*
 * A pooled, reduced result row that shows only the MVP badge, flag, name, kills and deaths, with
 * no follow button and no event subscription. itemRefresh stores the FightingResultItemData in
 * userInfo. It redoes identity-based setup (flag, background, text and mark colours) only when the
 * user id differs from lastUserId, while the name and counts are rewritten on every call.
 */
using UnityEngine;
using UnityEngine.UI;
public class FightingResultRankCommon2 : ObjectCache, IPanelItem
{
    /// <summary>
    /// Resets the scale to one each time the row leaves the pool; objDisable only hands the row
    /// back to the pool root.
    /// </summary>
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    /// <summary>
    /// Colours the three text fields: black on the own-player light background, white on the dark
    /// background of others.
    /// </summary>
    public void setTextColor(Color32 color)
    {
        this.userName.color = color;
        this.killObj.color = color;
        this.killedObj.color = color;        
    }

    public static Color32 TEXT_COLOR_BLACK = new Color32(0, 0, 0, 255);//黑
    public static Color32 TEXT_COLOR_WHITE = new Color32(255, 255, 255, 255);//白
    public static Color32 TEAM_TEXT_COLOR = new Color32(177, 236, 236, 255);//天蓝
    public static Color32 ENEMY_TEXT_COLOR = new Color32(214, 147, 152, 255);//粉色

    public static Color32 FRIEND_MARK_COLOR = new Color32(0, 159, 236, 255);//蓝
    public static Color32 ENEMY_MARK_COLOR = new Color32(233, 36, 65, 255);//红    
    public Image mvpImg;    
    public Image countryImg;    
    public Text userName;
    public Text killObj;
    public Text killedObj;    
    public Image bg;
    public Image groupMark;
    public CanvasGroup canvasGroup;    
    /// <summary>
    /// Id of the last user shown, starting at 0; a different id triggers the identity setup again.
    /// </summary>
    long lastUserId;
    public FightingResultItemData userInfo;
    /// <summary>
    /// Own-row background alpha is 192 of 255 (about 75%), other rows 157 (about 62%).
    /// </summary>
    Color32 selfBg = new Color32(255, 255, 255, 192);
    Color32 otherBg = new Color32(0, 0, 0, 157);
    /// <summary>
    /// The cast throws for any data object that is not a FightingResultItemData.
    /// </summary>
    public void itemRefresh(object value)
    {        
        // The self comparisons need a logged-in user, so without one the row stays unchanged.
        if(Player.instance.user == null)
        {
            return;
        }
        FightingResultItemData info = (FightingResultItemData)value;
        this.userInfo = info;
        // Missing user info hides the row with alpha 0 while keeping its layout slot.
        if(info.userInfo != null)
        {
            canvasGroup.alpha = 1;
            
            // For example, two refreshes with user 42 load the flag once, and a switch to user 57
            // reruns the block.
            if(lastUserId != info.userInfo.id)
            {
                lastUserId = info.userInfo.id;
                // The callback checks that the flag image still exists before assigning the sprite
                // and enabling it.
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
                
                // The own row gets black text and a friend mark; other rows get white text and a
                // battle-type mark.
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
                    // Team modes split friend and enemy marks by the local player's team, and free
                    // and tutorial modes mark all other players as enemies. Other types keep the
                    // colours from the row's previous use.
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
            }            
            // Written on every call so changed counts show even when the user is the same.
            mvpImg.enabled = info.isMVP;
            this.userName.text = info.userInfo.name;
            this.killObj.text = info.userInfo.kill.ToString();
            this.killedObj.text = info.userInfo.killed.ToString();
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


    
}
