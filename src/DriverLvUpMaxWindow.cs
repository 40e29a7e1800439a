/*
 * Drives the driver level-up screen. open reads how much exp each card item grants, subscribes to
 * three Messenger events and finds the driver by the id passed under "DriverId". The chosen-card
 * map curData is the shared state: one event replaces it with a new map, card-slot deletions
 * adjust counts in it, and a driver update clears it and rebuilds the view. close must remove the
 * same three subscriptions. When other windows stack over it, the screen switches between its hide
 * and in animations instead of closing.
 */
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine.SceneManagement;
using Scene = UnityEngine.SceneManagement.Scene;
using UnityEngine;
using UnityEngine.UI;

public class DriverLvUpMaxWindow : Window
{
    //底部按钮提示使用
    public GameObject DownIconPart;
    //驾驶员相关UI
    public Image DriverIcon;
    public Text DriverName;
    public Text DriverLv;
    public Image MoneyIcon;
    public Text MoneyCount;
    public Slider DriverExpSlider;

    public Image[] DriverCurStars;
    public Image[] DriverMaxStars;
    public DriverLvupMaxWindowCard[] DriverCardS;
    public GameObject AutoAddBtn;
    public GameObject LvUpBtn;
    public GameObject StarUpBtn;
    public ItemPanel DriverSkillsItemPanel;
    public ItemPanel DriverDatasItemPanel;
    public Image Bg;
    public GameObject[] LvShowParts;
    public Text NextLvFightCount;
    public Text NextLvDataCount;
    public Text NextLv;

    /// <summary>
    /// 驾驶员ID
    /// </summary>
    string DirverNo = null;

    /// <summary>
    /// Instance id of the driver, matched against each of the player's drivers in UIRefresh;
    /// DirverNo then holds the matched driver's config key.
    /// </summary>
    string DirverId = null;

    /// <summary>
    /// The driver found for DirverId; stays null when nothing matches, and UIRefresh then stops
    /// early.
    /// </summary>
    Driver curDriver;

    /// <summary>
    /// Cleared while another window covers this one and set again when it comes back into view.
    /// </summary>
    bool canDestroy = true;

    //卡片经验数据
    Dictionary<string, int> curData = new Dictionary<string, int>();
    /// <summary>
    /// Exp granted by one big card (item 4302) and one small card (item 4301), read from the first
    /// buff of each item when the window opens.
    /// </summary>
    long _bigCardExp;
    long _smallCardExp;

    public Transform otaBtn;
    public Transform lvupBtn;
    public Transform expfield;
    public Transform returnBtn;
    public GameObject[] DriverLvUpButtonPart;
    void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // Uses the first buff of each card item; an item with no buffs would throw here.
        _bigCardExp = HelperUtils.hlpObjectToLong(DataAccessor.instance.bufGetData()
            .buffGet(DataAccessor.instance.itmGetData().datGetBuffs("4302")[0]).value);
        _smallCardExp = HelperUtils.hlpObjectToLong(DataAccessor.instance.bufGetData()
            .buffGet(DataAccessor.instance.itmGetData().datGetBuffs("4301")[0]).value);
        // Each AddListener has a matching RemoveListener in close with the same event and
        // delegate; otherwise a listener would keep pointing at a closed window.
        Messenger.AddListener<Dictionary<string,int>>(GameEvents.EVT_DRIVER_EXP_CHOOSE_MAKESURE.ToString(), UpdateBottomCards);
        Messenger.AddListener<string, int>(GameEvents.EVT_DRIVER_EXP_CARD_DEL.ToString(), _DelCardCount);
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), updataDriverData);
        // Must be set before UIRefresh, which searches the player's drivers by this id.
        DirverId = (string)windowParams["DriverId"];
        UIRefresh();
    }


    public override void close(bool playTween)
    {
        base.close(playTween);
        Messenger.RemoveListener<Dictionary<string, int>>(GameEvents.EVT_DRIVER_EXP_CHOOSE_MAKESURE.ToString(), UpdateBottomCards);
        Messenger.RemoveListener<string, int>(GameEvents.EVT_DRIVER_EXP_CARD_DEL.ToString(), _DelCardCount);
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), updataDriverData);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        // Plays the hide animation rather than closing, so the window's state is kept while
        // another window is on top.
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
        // Turns every notice part off first, so hlpDriverLvUpNotice works from a clean state.
        for (int i = 0; i < DriverLvUpButtonPart.Length; i++)
        {
            DriverLvUpButtonPart[i].SetActive(false);
        }
        HelperUtils.hlpDriverLvUpNotice(null, DriverLvUpButtonPart);
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        for (int i = 0; i < DriverLvUpButtonPart.Length; i++)
        {
            DriverLvUpButtonPart[i].SetActive(false);
        }
        HelperUtils.hlpDriverLvUpNotice(null, DriverLvUpButtonPart);
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }
    public Animator TextMessageAnimat;
    /// <summary>
    /// Toggles between 0 and 1, so consecutive empty level-up presses play the two message clips in
    /// turn.
    /// </summary>
    private int playAnimatId=0;
    void UIRefresh()
    {
        DriverIcon.enabled = false;
        curDriver = null;

        Driver[] Drvs = Player.instance.drcHandle.drcGetDrivers();
		// Linear search that stops at the first id match.
		for (int i = 0; i < Drvs.Length; i++)
        {
            if(DirverId == Drvs[i].id)
            {
                curDriver = Drvs[i];
                DirverNo = curDriver.driverno;
                break;   
            }
        }
        
        // With no match, the rest of the screen keeps whatever it showed before.
        if (curDriver == null)
        {
            return;
        }
        DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(DirverNo);
        TankUtils.tkuGetObjectHolderRes("icon_driver", curDriverInfo.driverIcon, delegate(Sprite arg1)
        {
            if (DriverIcon == null)
            {
                return;
            }
            DriverIcon.sprite = arg1;
            DriverIcon.enabled = true;
        });
        DriverName.text = Localization.Get(curDriverInfo.driverName);
        DriverLv.text = curDriver.lv.ToString();

        List<string> SkillsKeyList = new List<string>();

        for (int i = 0; i < curDriverInfo.driverSkillKey.Length; i++)
        {
            DriverSkillInfo CurdriverInfo = DataAccessor.instance.driverskillGetData().driverSkillGet(curDriverInfo.driverSkillKey[i].ToString());
            int StarLimit = 0;

            if (CurdriverInfo != null)
            {
                StarLimit = CurdriverInfo.driverskillstarlimit;
            }

            // Every skill key is listed, whether or not the skill table has an entry for it.
            SkillsKeyList.Add(curDriverInfo.driverSkillKey[i].ToString());
        }

        // With no keys the panel is not refreshed and keeps its previous items.
        if (SkillsKeyList.Count > 0)
        {
            DriverSkillsItemPanel.itpRefreshItem(SkillsKeyList, "Prefab/UI/Panel/DriverSkillItem");
        }

        // Reapplies the current card selection to the slots after the driver data is redrawn.
        UpdateBottomCards(curData);

        DriverInfo driverInfo = DataAccessor.instance.driverGetData().driverGet(curDriver.driverno);


        for (int i = 0; i < DriverLvUpButtonPart.Length; i++)
        {
            DriverLvUpButtonPart[i].SetActive(false);
        }
        HelperUtils.hlpDriverLvUpNotice(null, DriverLvUpButtonPart);

    }

    void updataDriverData()
    {
        // Empties the selection so the rebuilt view starts with every card slot blank.
        curData.Clear();
        UIRefresh();
    }

    void UpdateBottomCards(Dictionary<string, int> ExpMaps)
    {
        // Stores the caller's dictionary itself, so later edits by _DelCardCount change that same
        // object.
        curData = ExpMaps;
        int i = 0;
        // Fills slots in the dictionary's enumeration order; the map must have no more entries
        // than DriverCardS has slots.
        foreach (var item in curData)
        {
            DriverCardS[i].RefreshCard(item.Key, item.Value);
            i++;
        }
        // Resets the remaining slots to empty, e.g. two entries and five slots clear slots 2 to 4.
        for (int Cur = i; Cur < DriverCardS.Length; Cur++)
        {
            DriverCardS[Cur].RefreshCard();
        }
        LvUpUpdate();
    }

    /// <summary>
    /// 更新或移除经验卡数量
    /// </summary>
    void _DelCardCount(string CardNo, int CardNewCount)
    {
        int OldCount = 0;
        // Only a card already in the selection is changed, and a new count of zero or less removes
        // it; an unknown card number changes nothing but still triggers a redraw.
        if (curData.TryGetValue(CardNo, out OldCount))
        {
            if (CardNewCount > 0)
            {
                curData[CardNo] = CardNewCount;
            }
            else
            {
                curData.Remove(CardNo);
            }
        }
        UpdateBottomCards(curData);
    }

    /// <summary>
    /// 添加经验卡UI
    /// </summary>
    public void AddCardButton()
    {
        HelperUtils.hlpPlyButtonSound();
        // Passes the live selection and driver to the picker window.
        UIManager.UIMShowWindow("DriverChoseExpMaxWindow", new Dictionary<string, object> { { "OldData", curData }, { "CurDriver", curDriver } });
    }

    /// <summary>
    /// 升级按钮
    /// </summary>
    public void LvUpButton()
    {
        HelperUtils.hlpPlyButtonSound();

        int bigcardexp = 0;
        int smallcardexp = 0;
        // Picks out the chosen counts of the small (4301) and big (4302) cards; other keys are
        // ignored and missing ones stay 0.
        foreach (var item in curData)
        {
            if (item.Key == "4301")
            {
                smallcardexp = item.Value;
            }
            else if (item.Key == "4302")
            {
                bigcardexp = item.Value;
            }
        }

        if (curData.Count>0)
        {
             
        }
        else
        {
            // With nothing selected, a message animation plays, switching clips on each press.
            if (playAnimatId==0)
            {
                TextMessageAnimat.Play("TextMessageAnimat");
                playAnimatId = 1;
            }
            else
            {
                TextMessageAnimat.Play("TextMessageAnimat1");
                playAnimatId = 0;
            }
        }
        // 引导返回
        if (isTur)
        {
           // During the guide, the return button is masked and given a notice and a pointing hand
           // at fixed offsets.
           TurManger.instance.MaskBackground(returnBtn.gameObject, true);

            TurManger.instance.CreateTurNotice(returnBtn, new Vector3(100, -180, 0));
            TurManger.instance.CreateTurNoticeHand(returnBtn, new Vector3(150, -85, 0), new Vector3(0, 0, 180));
          
        }
    }

    void starComeOut(int outCount, int starCount, Image[] images)
    {
        if (outCount > 0)
        {
            // Sets the first outCount images to the lit sprite of the family chosen by starCount,
            // e.g. outCount 3 with starCount 8 gives three moon sprites.
            Sprite curStarImage = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/", getStarIcon(starCount));
            for (int i = 1; i <= images.Length; i++)
            {
                if (i <= outCount)
                {
                    images[i - 1].sprite = curStarImage;
                }
            }
        }
        // Unless all five are lit, the remaining images get the family's "_off" sprite, e.g.
        // outCount 3 on five images dims images 4 and 5.
        if (outCount != 5)
        {
            Sprite curStarImage = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/", getStarIcon(starCount) + "_off");
            for (int i = 1; i <= images.Length; i++)
            {
                if (i > outCount)
                {
                    images[i - 1].sprite = curStarImage;
                }
            }
        }

    }

    string getStarIcon(int starCount)
    {
        string iconStar = null;
        // Counts 1–5 map to star, 6–10 to moon and 11–15 to sun; any other count returns null.
        if (starCount > 0 && starCount <= 5)
        {
            iconStar = "ui_star";
        }
        if (starCount > 5 && starCount <= 10)
        {
            iconStar = "ui_moon";
        }
        if (starCount > 10 && starCount <= 15)
        {
            iconStar = "ui_sun";
        }
        return iconStar;
    }

    /// <summary>
    /// 自动
    /// </summary>
    public void ChooseAuto()
    {
        curData.Clear();
        DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(curDriver.driverno);
    }

    /// <summary>
    /// Recursively splits the needed exp into [big cards, small cards]. While big cards remain and
    /// the need exceeds one big card, it takes one and recurses on the rest. With no big cards it
    /// counts small cards, e.g. need 25, small exp 10 and five small cards give 25→15→5, which is 3
    /// small cards. With neither kind left, it returns [0, 0].
    /// </summary>
    long[] getExpCardCount(long needExpcount, int Curbigexpcount, int Cursmallexpcount)
    {
        long[] ExpCardCount = new long[2];

        if (Curbigexpcount > 0)
        {
            if (needExpcount > _bigCardExp)
            {
                long[] ExpCardCount1 = getExpCardCount(needExpcount - _bigCardExp, Curbigexpcount - 1, Cursmallexpcount);
                ExpCardCount[0] = ExpCardCount1[0] + 1;
                ExpCardCount[1] = ExpCardCount1[1];
            }
            else
            {
                // When one big card would cover the need but the player's whole 4301 stock would
                // not, the result is that whole stock and no big card.
                if (Player.instance.itmHandle.itmGetItem("4301") != null && needExpcount - Player.instance.itmHandle.itmGetItem("4301").total * _smallCardExp > 0)
                {
                    ExpCardCount[0] = 0;
                    ExpCardCount[1] = Player.instance.itmHandle.itmGetItem("4301").total;
                }
                else
                {
                    ExpCardCount[0] = 0;

                    // Otherwise small cards are counted one at a time; in this branch a need at or
                    // below one small card yields 0.
                    if (needExpcount > _smallCardExp)
                    {
                        ExpCardCount[1] = getExpCardCount(needExpcount - _smallCardExp, Curbigexpcount, Cursmallexpcount - 1)[1] + 1;
                    }
                    else
                    {
                        ExpCardCount[1] = 0;
                    }
                }
            }
        }
        else
        {
            ExpCardCount[0] = 0;

            if (Cursmallexpcount > 0)
            {
                if (needExpcount > _smallCardExp)
                {
                    ExpCardCount[1] = getExpCardCount(needExpcount - _smallCardExp, Curbigexpcount, Cursmallexpcount - 1)[1] + 1;
                }
                else
                {
                    ExpCardCount[1] = 1;
                }
            }
        }

        return ExpCardCount;
    }

    public void ScrollRectOnValueChange(Vector2 curpoint)
    {
        // Hides the bottom hint once the vertical normalized position is 0.1 or less, i.e.
        // scrolled into the lowest tenth.
        if (curpoint.y <= 0.1f)
        {
            DownIconPart.SetActive(false);
        }
        else
        {
            DownIconPart.SetActive(true);
        }
    }

    void LvUpUpdate()
    {
        DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(curDriver.driverno);
    }

    /// <summary>
    /// 升星按钮
    /// </summary>
    public void StarUpButton()
    {
        HelperUtils.hlpPlyButtonSound();
        // Passes only the driver id to the star-up window.
        UIManager.UIMShowWindow("DriverStarUpMaxWindow", new Dictionary<string, string> { { "DriverId", DirverId } });
    }

    /// <summary>
    /// 关闭界面按钮
    /// </summary>
    public void CloseBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName);
    }
}
