/*
 * Star-up screen for one driver, opened with DriverId. UIRefresh finds that driver among the
 * player's drivers and stores its number. The bottom row of DriverStarupMaxWindowCard slots
 * mirrors curData, a map from picked driver id to count. curData is replaced by the pick window's
 * EVT_DRIVER_STARUP_CHOOSE_MAKESURE broadcast, edited by a slot's EVT_DRIVER_STARUP_CHOOSE_DEL
 * broadcast, and cleared on EVT_DRV_UPDATE; all three listeners live from open to close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;


public class DriverStarUpMaxWindow : Window
{
    public GameObject DownIconPart;
    public Image DriverIcon;//驾驶员微缩图片,做滚动优化的时候需要注意
    public Text DriverName;//驾驶员名字
    public Text DriverLv;//驾驶员等级
    public Image MoneyIcon;
    public Text MoneyCount;//升星或者升级所要消耗的金钱币数量
    public Slider DriverExpSlider;//等级进度
    public Image[] DriverCurStars;//当前驾驶星数
    public Image[] DriverMaxStars;//驾驶员最大星数

    public DriverStarupMaxWindowCard[] DriverCardS; //底部卡片池

    public GameObject AutoAddBtn;//自动选择经验驾驶员按钮
    public GameObject LvUpBtn;//升级按钮
    public GameObject StarUpBtn;//升星按钮
    public ItemPanel DriverSkillsItemPanel;//驾驶员技能容器
    public Image Bg; //驾驶员框

    public GameObject[] StarUpShowParts;//star部分改版
    public Text NextLv;


    string DirverNo;//不变的
    string DirverId;

    Driver curDriver;

    /// <summary>
    /// _NeedDriverCount sets how many bottom slots are active and how many picks the star-up button
    /// requires.
    /// </summary>
    int _NeedDriverCount;//需要卡的种类
    static Callback finishCallback;
    bool canDestroy =true;

    /// <summary>
    /// Keys are driver ids and values are their pick counts; the pick window receives this instance
    /// as OldData and copies it.
    /// </summary>
    Dictionary<string, int> curData = new Dictionary<string, int>();
    void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        
        // The listeners are added before DirverId is read and UIRefresh runs, and close removes
        // the same three.
        Messenger.AddListener<Dictionary<string, int>>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_MAKESURE.ToString(), UpdateBottomCards);
        Messenger.AddListener<string, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_DEL.ToString(), _DelCardCount);
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), updataDriverData);

         
        DirverId = ((string)windowParams["DriverId"]);
        UIRefresh();

    }

    public override void close(bool playTween)
    {
        base.close(playTween);
        Messenger.RemoveListener<Dictionary<string, int>>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_MAKESURE.ToString(), UpdateBottomCards);
        Messenger.RemoveListener<string, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_DEL.ToString(), _DelCardCount);
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), updataDriverData);
    }


    #region 切换显示状态

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(AnimatNameOut);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(AnimatNameOut);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }


    public override void ChangeShowEqual()
    {
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }
    #endregion

    
    private void UIRefresh()
    {
        this.DriverIcon.enabled = false;
        // Clearing curDriver first means an id that is not found leaves it null, and the method
        // stops early.
        this.curDriver = null;
        
        com.yd.server.app.crazytank.protocol.Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();

        for (int i = 0; i < drivers.Length; i++)
        {
            if (this.DirverId == drivers[i].id)
            {
                this.curDriver = drivers[i];
                this.DirverNo = curDriver.driverno;
                break;
            }
        }
        if (this.curDriver == null)
        {
            return;
        }
    }

    private void updataDriverData()
    {
        // Player data has changed, so picks made against the old data are dropped before
        // refreshing.
        this.curData.Clear();
        UIRefresh();
    }

    private void UpdateBottomCards(Dictionary<string, int> DriverMaps)
    {
        // The passed dictionary is kept by reference, not copied, so later edits in _DelCardCount
        // change it in place.
        this.curData = DriverMaps;

        //刷新底部卡片数量规则
        for (int i = 0; i < DriverCardS.Length; i++)
        {
            // Slots past _NeedDriverCount are hidden; for example, with 5 slots and a need of 3,
            // only slots 0 to 2 show.
            if (i < this._NeedDriverCount)
            {
                DriverCardS[i].gameObject.SetActive(true);
            }
            else
            {
                DriverCardS[i].gameObject.SetActive(false);
            }
        }

        // Slots are filled in dictionary enumeration order, and entries beyond the need are
        // skipped. The remaining needed slots are reset to empty by the no-argument RefreshCard.
        int j = 0;
        foreach (var item in this.curData)
        {
            if (j < this._NeedDriverCount)
            {
                DriverCardS[j].RefreshCard(item.Key, item.Value);
                j++;
            }
        }
        for (int i = j; i < this._NeedDriverCount; i++)
        {
            DriverCardS[i].RefreshCard();
        }

        this.StarUpUpdate();
    }
    

    void _DelCardCount(string CardId,int CardNewCount)
    {
        int oldCount = 0;
        // Only drivers already in curData change, and a new count of zero removes the entry; the
        // bottom row is redrawn either way.
        if (this.curData.TryGetValue(CardId, out oldCount))
        {
            if (CardNewCount > 0)
            {
                this.curData[CardId] =  CardNewCount;
            }
            else
            {
                this.curData.Remove(CardId);
            }
        }
        UpdateBottomCards(this.curData);
    }

    public void AddCardButton()
    {
        HelperUtils.hlpPlyButtonSound();
        bool canShow = false;

        com.yd.server.app.crazytank.protocol.Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();
        for (int i = 0; i < drivers.Length; i++)
        {
        }
        if (canShow)
        {
             // The dictionary is passed as OldData, and the pick window copies it, so curData
             // changes only when that window confirms.
             UIManager.UIMShowWindow("DriverStarUpChoseMaxWindow", new Dictionary<string,object>(){{"OldData",this.curData},{"DriverId",this.DirverId}});
        }
        else
        {
            // Otherwise an inform window opens ShopMaxWindow when confirmed.
            UIManager.UIMShowInformWindow(Localization.Get("ui_driver_open_shop"), Localization.Get("ui_makesure"), () => { UIManager.UIMShowWindow("ShopMaxWindow"); });
        }
    }


    /// <summary>
    /// Gives the first outCount images the lit icon for the star tier and the rest the _off
    /// variant; for example, outCount 3 over 5 images lights images 0 to 2. Nothing is dimmed when
    /// outCount is exactly 5.
    /// </summary>
    private void starComeOut(int outCount,int starCount, Image[] images)
    {
        if (outCount > 0)
        {
            Sprite tempstars = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/",getStarIcon(starCount));
            for (int i = 1; i <= images.Length; i++)
            {
                if (i <= outCount)
                {
                    images[i - 1].sprite = tempstars;
                }
            }
        }
        if (outCount != 5)
        {
            Sprite tempstars = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/",getStarIcon(starCount) + "_off");
            for (int i = 1; i <= images.Length; i++)
            {
                if (i > outCount)
                {
                    images[i - 1].sprite = tempstars;
                }
            }
        }
    }

    private string getStarIcon(int starCount) 
    {
        String icon = null;
        // The tiers by star count are 1 to 5 star, 6 to 10 moon and 11 to 15 sun; zero, negative
        // values and anything above 15 return null.
        if (starCount > 0 && starCount <= 5)
        {
            icon = "ui_star";
        }

        if (starCount > 5 && starCount <= 10)
        {
            icon = "ui_moon";
        }

        if (starCount > 10 && starCount <= 15)
        {
            icon = "ui_sun";
        }
        return icon;
    }
    public void ScrollRectOnValueChange(Vector2 curpoint)
    {
        // DownIconPart hides once the vertical scroll position is at or below 0.1, near the bottom
        // of the ScrollRect.
        if (curpoint.y <= 0.1f)
        {
            DownIconPart.SetActive(false);
        }
        else
        {
            DownIconPart.SetActive(true);
        }
    }


    public void StarUpButton()//首页的升级按钮
    {
        HelperUtils.hlpPlyButtonSound();
        List<string> DriverIdAry = new List<string>();
        // Empty keys are not counted, and the picks are ready only when the count equals
        // _NeedDriverCount exactly.
        foreach (var item in this.curData)
        {
            if (!String.IsNullOrEmpty(item.Key))
            {
                DriverIdAry.Add(item.Key);
            }
        }
        if (DriverIdAry.Count == this._NeedDriverCount)
        {
            UIManager.UIMCloseWindow(windowName);
        }
        
    }

    

    /// <summary>
    /// Runs after every bottom-row redraw and reads curDriver.driverno, so UIRefresh must already
    /// have found the driver.
    /// </summary>
    private void StarUpUpdate()
    {
        var drvinfo = DataAccessor.instance.driverGetData().driverGet(this.curDriver.driverno);//驾驶员静态信息表保持不变

        for (int i = 0; i < StarUpShowParts.Length; i++)
        {
            StarUpShowParts[i].SetActive(false);
        }
    }

    public void CloseBtn()//右上角关闭按钮
    {
        HelperUtils.hlpPlyButtonSound();

        UIManager.UIMCloseWindow(windowName);
    }
}
