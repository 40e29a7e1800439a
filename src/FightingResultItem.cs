/*
 * Describes and draws one row of the post-battle result list. FightingResultItemData carries a
 * user, a 1-based rank and flags, and isNull marks a blank filler row. FightingResultItem is a
 * pooled row that hides its contents for blank data. Otherwise it shows rank, flag, military icon,
 * name, kills, deaths, score and contribution, and colours the row by self, team and battle type.
 * FocusBtn sends a friend request for the shown user.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using QEventRecord;
using UnityEngine;
using UnityEngine.UI;

public struct FightingResultItemData
{
    /// <summary>
    /// True for a filler row; itemRefresh then hides both parts and the background and does not
    /// read userInfo.
    /// </summary>
    public bool isNull;
    public RoomUser userInfo;
    public int rankVal;
    public bool isACE;
    public bool isMVP;
    public bool isVictory;

    public FightingResultItemData (int idx,RoomUser userInfo,bool isNull = false,bool isACE = false, bool isMVP = false, bool isVictory = false) {
        this.isNull = isNull;
        this.userInfo = userInfo;
        // Index 0 becomes rank 1.
        this.rankVal = idx + 1;
        this.isACE = isACE;
        this.isMVP = isMVP;
        this.isVictory = isVictory;
    }
}

public class FightingResultItem : ObjectCache,IPanelItem
{
    public Text[] texts;
    public GameObject part1;
    public GameObject part2;
    public Image SelfBg;
    public Image Bg;
    public Text RankID;
    public Image countryImg;
    public Image rankIcon;
    public Text UserNameText;
    public Text UserKillText;
    public Text UserBekillText;
    public Text UserScoreText;
    public Image mvpImage;
    public Image aceImage;
    public Image markImg;
    public Image splitline;
    /// <summary>
    /// Starts as an empty RoomUser, so rudata is non-null before the first refresh.
    /// </summary>
    public RoomUser rudata = new RoomUser();
    public Text dpsTx;
    public GameObject friendBtn;
    public Image Unfocus;
    public Image focus;
    public Text focusTx;

    public override void objInit(string key)
    {
        base.objInit(key);
        // Runs the enable step once on creation, so a new row gets the same scale reset as a
        // reused one.
        objEnable();
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;

    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        // Clears the MVP badge before pooling.
        if(mvpImage != null)
        {
            mvpImage.enabled = false;
        }
        
    }
    public void itemRefresh(object value)
    {
        FightingResultItemData data = (FightingResultItemData)value;
        if (!data.isNull)
        {
            part1.SetActive(true);
            part2.SetActive(true);
            Bg.enabled = true;
            rudata = data.userInfo;
            string[] names = gameObject.name.Split('&');
            // The shown rank is the integer after '&' in the object name plus one, so "item&4"
            // shows 5; data.rankVal is not used here.
            int rankNum = int.Parse(names[1]) + 1;
            RankID.text = rankNum.ToString();
            TankUtils.tkuLoadFlag(rudata.country, (arg1) => {
                if (countryImg == null)
                {
                    return;
                }
                countryImg.enabled = true;
                countryImg.sprite = arg1;
            });
            string mltId = DataAccessor.instance.mltGetData().MilitaryIdSelect(data.userInfo.militaryrank);
            string iconName = DataAccessor.instance.mltGetData().MilitaryIconName (mltId);
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", iconName, (arg1) => {
                if (rankIcon == null)
                {
                    return;
                }
                rankIcon.sprite = arg1;
                rankIcon.enabled = true;
            }, false);
            UserNameText.text = rudata.name;
            UserKillText.text = rudata.kill.ToString();
            UserBekillText.text = rudata.killed.ToString();
            // Falls back to "0" when reward is null, as FightingRankItem does.
            UserScoreText.text = rudata.reward != null ? rudata.reward.tscore.ToString() : "0";
            // Contribution is shown only when the message marks it as set; otherwise it shows "0".
            if(rudata.contributeSpecified)
            {
                dpsTx.text = ((int)rudata.contribute).ToString();
            }else
            {
                dpsTx.text = "0";
            }
            if (rudata.id == Player.instance.user.id)
            {
                SelfBg.enabled = true;
                // The self row turns the text and split line black and the mark blue. These are
                // set inside the loop, so an empty texts array leaves the split line and mark
                // unchanged.
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i].color = Color.black;
                    splitline.color = Color.black;
                    markImg.color = new Color(0,159f/255,236f/255,1f);
                }                
            }
            else
            {
                SelfBg.enabled = false;
                string type = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
                switch (type)
                {
                    case "TEAM_CAPTURE_BATLE":
                    case "TEAM_BATLE":
                    case "PK_FREE_BATLE":
                        // In team and PK free battles, teammates get light blue text and a blue
                        // mark, and opponents get pinkish text and a red mark.
                        for (int i = 0; i < texts.Length; i++)
                        {
                            if (rudata.teamid == Player.instance.roomHandle.RumGetPlayerTeamId())
                            {
                                texts[i].color = new Color(177f/255,236f/255,1f,255);
                                markImg.color = new Color(0,159f/255,236f/255,1f);
                            }
                            else
                            {
                                texts[i].color = new Color(214f/255,147f/255,152f/255,255);
                                markImg.color = new Color(233f/255,36f/255,65f/255,1f);
                            }
                        }
                        break;
                    case "TUTORIAL_FB":
                    case "FREE_BATLE":
                        // Tutorial and free battles give every other user white text and a red
                        // mark. Battle types not listed leave the colours unchanged, so a reused
                        // row can carry over its previous colours.
                        for (int i = 0; i < texts.Length; i++)
                        {
                            texts[i].color = Color.white;
                        }
                        markImg.color = new Color(233f/255,36f/255,65f/255,1f);
                        break;
                }
               

            }
        }
        else
        {
            part1.SetActive(false);
            part2.SetActive(false);
            Bg.enabled = false;
        }
    }

    public void FocusBtn()
    {
        List<long> longTMP =new List<long> ();
        longTMP.Add(rudata.id);
        // The request is sent only while the focus image is hidden. After it, the focus text shows
        // and the unfocus image hides.
        if (!focus.enabled)
        {
            Player.instance.socHandle.sevFriendApplyRequest(rudata.id);
            focusTx.enabled = true;
            Unfocus.enabled = false;
        }
      
    }

   
    
   
  
}
