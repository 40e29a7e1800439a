/*
 * Driver selection UI for one slot. DriverChangeMaxWindow lists the player's drivers that are not
 * in use, optionally filtered by type and sorted by level, as toggle entries built from
 * DriverChangeItem. Confirming sends a change request for the slot index given on open, then
 * closes the window. DriverCardItem is a carousel card that fades and reorders itself by its
 * position index and broadcasts EVT_DRIVER_SELECT when it reaches the front slot. The window
 * subscribes to driver updates and tutorial responses in open and unsubscribes in close, so the
 * two must stay paired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DriverCardItem : CardUI
{
    public Image driverIcon;

    private string curDriverNo;
    private bool isrefresh;
    private bool isShow;

    /// <summary>
    /// Arms the EVT_DRIVER_SELECT broadcast so it fires once per arrival at the front. It is
    /// rearmed when the card leaves slot 0 or a move finishes.
    /// </summary>
    private bool isStarMove = true;

    /// <summary>
    /// Slot 0 is the front and is shown fully opaque. Any other slot clears isShow, so the card can
    /// be raised again the next time it comes to the front.
    /// </summary>
    public override void setCurPosIdx(int idx)
    {
        base.setCurPosIdx(idx);
        if (curPosIdx != 0)
        {
            isShow = false;
        }
        else
        {
            Color _color = driverIcon.color;
            _color.a = 1.0f;
            driverIcon.color = _color;
        }
    }

    public override void cardEnable()
    {
        base.cardEnable();
        // Zero offsets stretch the card to fill its parent's rect.
        this.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        this.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        mTrans.localScale = Vector3.one;
    }

    public override void cardDisable()
    {
        base.cardDisable();
    }

    public override void onPositionChanged(Vector3 pos, float percent)
    {
        if (curPosIdx == 0)
        {
            if (isStarMove && !string.IsNullOrEmpty(curDriverNo))
            {
                Messenger.Broadcast(GameEvents.EVT_DRIVER_SELECT.ToString(), curDriverNo);
                isStarMove = false;
            }
        }
        else
        {
            isStarMove = true;
        }

        // Past halfway into slot 0 the card becomes the last sibling, so it draws above the
        // others; isShow keeps this from repeating on every position update. In slot 2 the card
        // moves to the back.
        if (curPosIdx == 0 && percent > 0.5 && !isShow)
        {
            isShow = true;
            mTrans.SetAsLastSibling();
        }
        else if (curPosIdx == 2 && percent > 0)
        {
            mTrans.SetAsFirstSibling();
        }

        // Alpha fades in over the second half of a move into slot 0 and fades out over the first
        // fifth of moves into slots 1 and 3. Example: slot 0 at percent 0.6 gives 5×0.6−2.5 = 0.5
        // and reaches 1 at 0.7; slot 1 at 0.1 gives 0.5 and hits 0 from 0.2. Every other case is
        // fully transparent.
        if (curPosIdx == 0 && percent > 0.5)
        {
            Color curColor = driverIcon.color;
            curColor.a = Mathf.Min(1.0f, 5 * percent - 2.5f);
            driverIcon.color = curColor;
        }
        else if (curPosIdx == 1 && percent < 0.5)
        {
            Color curColor = driverIcon.color;
            curColor.a = Mathf.Max(0.0f, 1 - 5 * percent);
            driverIcon.color = curColor;
        }
        else if (curPosIdx == 3 && percent < 0.5)
        {
            Color curColor = driverIcon.color;
            curColor.a = Mathf.Max(0.0f, 1 - 5 * percent);
            driverIcon.color = curColor;
        }
        else
        {
            Color curColor = driverIcon.color;
            curColor.a = 0;
            driverIcon.color = curColor;
        }
        base.onPositionChanged(pos, percent);
    }

    public override void onMoveFinished()
    {
        base.onMoveFinished();
        isStarMove = true;
    }

    public override void onRefresh(object data_, Transform targetTrans, CardsPanel cp, int focusIdx, int dataLength,
        CardsPanel.ScrollType scrollStyle)
    {
        base.onRefresh(data_, targetTrans, cp, focusIdx, dataLength, scrollStyle);
        DriverInfo curDriverWithData = (DriverInfo) data_;
        curDriverNo = curDriverWithData.driverId;

        // The icon stays hidden until its sprite arrives, and the callback checks for a destroyed
        // image.
        driverIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", curDriverWithData.driverIcon,
            arg1 =>
            {
                if (driverIcon == null)
                    return;
                driverIcon.sprite = arg1;
                driverIcon.enabled = true;
            });

        // The icon starts white and turns black when the player's level is below the shop's user
        // limit for this driver, or when VIP is on and the player's VIP is below the VIP limit.
        driverIcon.color = Color.white;
        if (Player.instance.user.lv < DataAccessor.instance.shopGetData().datGetUserLimit(curDriverNo))
        {
            driverIcon.color = Color.black;
        }

        if (Player.instance.user.vip < DataAccessor.instance.shopGetData().datGetVipLimit(curDriverNo) &&
            HelperUtils.hlpGetPlyVipIsOn())
        {
            driverIcon.color = Color.black;
        }

        // The front card is opaque and all others transparent, keeping the tint chosen above.
        if (curPosIdx == 0)
        {
            driverIcon.color = new Color(driverIcon.color.r, driverIcon.color.g, driverIcon.color.b, 1);
        }
        else
        {
            driverIcon.color = new Color(driverIcon.color.r, driverIcon.color.g, driverIcon.color.b, 0);
        }
    }
}

public class DriverChangeItem : ObjectCache, IPanelItem
{
    public Toggle curToggle;
    public Text DriverName;
    public Image[] DriverStars;
    public Image DriverIcon;

    public Text DriverAttack;
    public Image Bg;

    /// <summary>
    /// The window sets this during the tutorial, on the first entry only.
    /// </summary>
    [HideInInspector] public bool isTur;
    /// <summary>
    /// Holds the player's driver id (Driver.id), not the config number used for lookups;
    /// ChangeDriverMethod sends this id.
    /// </summary>
    [HideInInspector] public string curDriverId;


    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        // Cleared so a pooled entry does not come back already selected.
        curToggle.isOn = false;
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        Driver CurDriverWithData = (Driver) value;
        DriverIcon.enabled = false;
        // Joins the nearest parent ToggleGroup so only one entry can be on at a time.
        curToggle.group = GetComponentInParent<ToggleGroup>();
        DriverInfo curDriverinfo = DataAccessor.instance.driverGetData().driverGet(CurDriverWithData.driverno);
        curDriverId = CurDriverWithData.id;
        DriverName.text = Localization.Get(curDriverinfo.driverName);
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver", curDriverinfo.driverIcon,
            arg1 =>
            {
                if (DriverIcon == null)
                    return;
                DriverIcon.sprite = arg1;
                DriverIcon.enabled = true;
            });
    }

    /// <summary>
    /// Lights the first outCount images with the tier sprite and gives the rest its _off variant.
    /// Example: outCount 3 and starCount 7 with five images gives images 0–2 ui_moon and images 3–4
    /// ui_moon_off. With outCount 5 the off pass is skipped.
    /// </summary>
    private void starComeOut(int outCount, int starCount, Image[] images)
    {
        if (outCount > 0)
        {
            Sprite sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/", getStarIcon(starCount));
            for (int i = 1; i <= images.Length; ++i)
            {
                if (i <= outCount)
                {
                    images[i - 1].sprite = sprite;
                }
            }
        }

        if (outCount != 5)
        {
            Sprite sprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/",
                getStarIcon(starCount) + "_off");
            for (int i = 1; i <= images.Length; ++i)
            {
                if (i > outCount)
                {
                    images[i - 1].sprite = sprite;
                }
            }
        }
    }

    /// <summary>
    /// Picks the tier by count: 1–5 star, 6–10 moon, 11–15 sun; any other count gives null.
    /// </summary>
    private string getStarIcon(int starCount)
    {
        string prefix = null;
        if (starCount > 0 && starCount <= 5)
        {
            prefix = "ui_star";
        }
        if (starCount > 5 && starCount <= 10)
        {
            prefix = "ui_moon";
        }
        if (starCount > 10 && starCount <= 15)
        {
            prefix = "ui_sun";
        }
        return prefix;
    }

    public void selectDriver()
    {
        Messenger.Broadcast(GameEvents.EVT_TUT_UI_RESPOND.ToString());
    }
}

public class DriverChangeMaxWindow : Window
{
    public ItemPanel DirverChangeItemPanel;
    public Transform confirmBtn;
    private Transform selectObj;
    public Transform contentTrans;
    public Transform bottomTrans;

    public Transform returnBtn;
    public Transform lvupBtn;
    /// <summary>
    /// Type filter for UIRefresh; "all" keeps every type.
    /// </summary>
    private string CurDriverType = "all";
    private bool canDestroy = true;
    /// <summary>
    /// Driver currently in the slot, read from the DriverId parameter. null means an empty slot,
    /// and "Lock" makes confirmation send no request.
    /// </summary>
    private string downDriverId;
    /// <summary>
    /// Slot index passed on to the change request.
    /// </summary>
    private int CurIdx;

    private static Dictionary<string, int> _driverSortPriority;

    private void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams)
    {
        Messenger.AddListener(GameEvents.EVT_DRV_UPDATE.ToString(), UIRefresh);
        Messenger.AddListener(GameEvents.EVT_TUT_UI_RESPOND.ToString(), ConfirmSelect);
        
        base.open(windowParams);
        // open expects DriverId (a string or null) and Idx (an int) in windowParams.
        downDriverId = (String) windowParams["DriverId"];
        CurIdx = (int) windowParams["Idx"];
        UIRefresh();
    }

    public override void OpenAnimationFinished()
    {
    }

    private void Update()
    {
    }

    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_DRV_UPDATE.ToString(), UIRefresh);
        Messenger.RemoveListener(GameEvents.EVT_TUT_UI_RESPOND.ToString(), ConfirmSelect);
        
        base.close(playTween);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // canDestroy is cleared while another window hides this one and set again when it is
        // shown.
        canDestroy = false;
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

    private void UIRefresh()
    {
        // Keeps only drivers with used == 0 that match CurDriverType.
        List<Driver> canUseDrivers = new List<Driver>();
        Driver[] PlyDrivers = Player.instance.drcHandle.drcGetDrivers();
        for (int i = 0; i < PlyDrivers.Length; i++)
        {
            DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(PlyDrivers[i].driverno);
            if (PlyDrivers[i].used == 0)
            {
                if (CurDriverType == "all")
                {
                    canUseDrivers.Add(PlyDrivers[i]);
                }
                else if (curDriverInfo.driverType == CurDriverType)
                {
                    canUseDrivers.Add(PlyDrivers[i]);
                }
            }
        }

        // Sorts by level, highest first; the two weights stay at zero, so only level decides.
        // Example: levels 3 and 7 put the level-7 driver first, because a lower left level returns
        // 1.
        canUseDrivers.Sort(delegate (Driver leftData, Driver rightData) {
            int leftDrivrLV = 0;
            int rightDrivrLV = 0;
            int leftWeight = 0;
            int rightWeight = 0;

            for (int i = 0; i < PlyDrivers.Length; i++)
            {
                if (leftData.id == PlyDrivers[i].id)
                {
                    leftDrivrLV = PlyDrivers[i].lv;
                }
                if (rightData.id == PlyDrivers[i].id)
                {
                    rightDrivrLV = PlyDrivers[i].lv;
                }
            }
            if (leftWeight < rightWeight)
            {
                return 1;
            }
            else if (leftWeight > rightWeight)
            {
                return -1;
            }
            else
            {
                if (leftDrivrLV < rightDrivrLV)
                {
                    return 1;
                }
                else if (rightDrivrLV < leftDrivrLV)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        });

        // Runs after the panel builds the entries. During the tutorial, unless it is returning,
        // the first entry is marked and stored in selectObj; this needs at least one entry.
        DirverChangeItemPanel.itpRefreshItem(canUseDrivers, "Prefab/UI/Panel/DriverChangeItem",
            delegate
            {
                if (isTur)
                {
                    if (!TurManger.instance.turReturn)
                    {
                        Transform contnet = DirverChangeItemPanel.transform;
                        DriverChangeItem[] items = DirverChangeItemPanel.GetComponentsInChildren<DriverChangeItem>();
                        selectObj = items[0].transform;
                        items[0].isTur = isTur;
                    }
                }
            });
    }

    public void ChangeDirverType(String dirvertype)
    {
        // Rebuilds the list only when the filter actually changes.
        if (CurDriverType != dirvertype)
        {
            CurDriverType = dirvertype;
            UIRefresh();
        }
    }

    public void CloseBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// Uses the first toggle that is on. If none is on, no request is sent, but the window still
    /// closes.
    /// </summary>
    public void ChangeDriverMethod()
    {
        Toggle[] itmes = DirverChangeItemPanel.GetComponentsInChildren<Toggle>();
        for (int i = 0; i < itmes.Length; ++i)
        {
            if (itmes[i].isOn)
            {
                DriverChangeItem item = itmes[i].GetComponent<DriverChangeItem>();
                // An empty slot (null) sends an empty string as the driver to replace, and "Lock"
                // sends nothing. Otherwise the slot's current driver id is sent as the one to
                // replace.
                switch (downDriverId)
                {
                    case null:
                        Player.instance.drcHandle.drcChangeDriverRequest(item.curDriverId, String.Empty, CurIdx);
                        break;
                    case "Lock":
                        break;
                    default:
                        Player.instance.drcHandle.drcChangeDriverRequest(item.curDriverId, downDriverId, CurIdx);
                        break;
                }
                break;
            }
        }

        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName);
    }
    
    public void ConfirmSelect()
    {
    }
}
