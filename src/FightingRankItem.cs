/*
 * Fills one in-battle ranking row from a RoomUser: revenge marker, military icon, country flag,
 * name, kills, deaths, contribution and score. It then colours the row for the player, a teammate
 * or an opponent. The colouring depends on the room's battle type, found from the room number.
 */
using System;
using com.yd.server.app.crazytank.protocol;
using QEventRecord;
using UnityEngine;
using UnityEngine.UI;

public class FightingRankItem : MonoBehaviour {
    public Text RankNo;
    public Image UserLvIcon;
    public Text UserNameText;
    public Text UserKillText;
    public Text UserBekillText;
    public Text DpsText;
    public Text scoreTx;
    public Image SelfBg;
    public Image TeamSign;
    public GameObject SelfBgObj;
    public GameObject OtherBgObj;
    public Text[] ContentText;
    public RoomUser rudata;
    public Text UserDPSText;
    public Image City;
    public bool fristRefresh;
    public Image reveageImg;
    public Image aceImg;
    public Image mvpImg;
    /// <summary>
    /// Team id of the user last shown, compared with the player's team id when colouring.
    /// </summary>
    long Curteamid;
    string lastRankId;




    public void refreshRankUI(RoomUser UserInfo)
    {
        rudata = UserInfo;
        // A null user is stored in rudata, and the rest of the row keeps its earlier contents.
        if(UserInfo == null)
        {
            return;
        }
        Curteamid = UserInfo.teamid;
        // The revenge marker shows only for the user whose id matches the room's reveageId.
        if(Player.instance.roomHandle.reveageId == UserInfo.id)
        {
            reveageImg.enabled = true;
        }else
        {
            reveageImg.enabled = false;
        }

        string RankId = HelperUtils.scoreIdGet(UserInfo.termlv);
        // fristRefresh is true only when lastRankId is non-empty and equals the rank id derived
        // from this user's termlv. In that case the icon and flag below are not reloaded.
        if (!string.IsNullOrEmpty(lastRankId) && lastRankId.Equals(RankId))
        {
            fristRefresh = true;
        }
        else
        {
            fristRefresh = false;
        }
        string mltId = DataAccessor.instance.mltGetData().MilitaryIdSelect(UserInfo.militaryrank);
        string iconName = DataAccessor.instance.mltGetData().MilitaryIconName (mltId);
        if (!fristRefresh)
        {
            // The icon and flag stay hidden until their loads finish, and each callback checks
            // that its Image still exists before setting it.
            UserLvIcon.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", iconName, (arg1) => {
                if (UserLvIcon != null)
                {
                    UserLvIcon.sprite = arg1;
                    UserLvIcon.enabled = true;
                }
            }, false);

            City.enabled = false;
            TankUtils.tkuLoadFlag(UserInfo.country, (arg1) => {
                if (City != null)
                {
                    City.sprite = arg1;
                    City.enabled = true;
                }
            });
        }
        UserNameText.text = UserInfo.name;
        UserKillText.text = UserInfo.kill.ToString ();
        UserBekillText.text = UserInfo.killed.ToString();
        DpsText.text = ((int)UserInfo.contribute).ToString();
        if(UserInfo.reward != null)
        {
            scoreTx.text = UserInfo.reward.tscore.ToString();
        }else
        {
            // A missing reward shows a score of "0".
            scoreTx.text = "0";
        }
        // The player's own row uses the self background, black text and the blue team sign.
        if(UserInfo.id == Player.instance.user.id)
        {
            SelfBgObj.SetActive(true);
            OtherBgObj.SetActive(false);
           for (int i = 0; i < ContentText.Length; i++)
           {
                ContentText[i].color = Color.black;
           }
            TeamSign.color = new Color(34f / 255, 156f / 255, 214f / 255, 1f);
        }
        else
        {
            SelfBgObj.SetActive(false);
            OtherBgObj.SetActive(true);
            string type = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
            switch (type)
            {
                case "TEAM_CAPTURE_BATLE":
                case "TEAM_BATLE":
                    // In team and free battles every other user gets white text, and only the sign
                    // differs: blue for the player's team, red for the rest. The sign is set
                    // inside the text loop, so with an empty ContentText it keeps its old colour.
                    for (int i = 0; i < ContentText.Length; i++)
                    {
                        if (Curteamid == Player.instance.roomHandle.RumGetPlayerTeamId())
                        {
                            ContentText[i].color = Color.white;
                            TeamSign.color = new Color(34f / 255, 156f / 255, 214f / 255, 1f);
                        }
                        else
                        {
                            ContentText[i].color = Color.white;
                            TeamSign.color = new Color(229f / 255, 35f / 255, 62f / 255, 1f);
                        }
                    }
                    break;
                case "FREE_BATLE":
                    for (int i = 0; i < ContentText.Length; i++)
                    {
                        if (Curteamid == Player.instance.roomHandle.RumGetPlayerTeamId())
                        {
                            ContentText[i].color = Color.white;
                            TeamSign.color = new Color(34f / 255, 156f / 255, 214f / 255, 1f);
                        }
                        else
                        {
                            ContentText[i].color = Color.white;
                            TeamSign.color = new Color(229f / 255, 35f / 255, 62f / 255, 1f);
                        }
                    }
                    break;
                default:
                    // Other battle types give every other user white text and the blue sign.
                    for (int i = 0; i < ContentText.Length; i++)
                    {
                        ContentText[i].color = Color.white;
                    }
                    TeamSign.color = new Color(34f / 255, 156f / 255, 214f / 255, 1f);
                    break;
            }
           
        }
    }
}
