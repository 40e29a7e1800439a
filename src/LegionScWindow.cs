/*
 * Shows a ranked list of legion members in one of two modes: mode 0 ranks by wactive, any other
 * mode by weeklegionscore. LegionScWindow copies the member list from
 * Player.instance.legionHandle, wraps each member with the current mode, sorts the list by
 * descending score and hands it to an ItemPanel, which fills pooled LegionScItem rows from the
 * legionscItem prefab. The first build waits for the open animation, and toggling the mode
 * rebuilds the whole list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class LegionScItem : ObjectCache, IPanelItem
{
    public Text legionM_IdTx;
    public Text legionM_NameTx;
    public Text legionM_scoreTx;
    public Image legionM_lightBgImg;
    public Image splitlineImg;
    public GameObject root;

    private LegionMember legionMemberData;
    private int itemType;
    private int idx;
    private long guid
    { 
        set;
        get;
    }

    public LegionScItem()
        : base()
    {
    }

    override protected void OnEnable()
    {
        base.OnEnable();
    }

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    /// <summary>
    /// Returning to the pool clears guid and re-enables the row's Image and root, so a row hidden
    /// by itemType -1 comes back visible on next use.
    /// </summary>
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        this.guid = 0;
        itemRefresh_True(true);
    }
    public void itemRefresh_True(bool isShow)
    {
        if (this != null)
        {
            var im = base.gameObject.GetComponent<Image>();
            if (im != null)
            {
                im.enabled = isShow;

            }
            if (root != null)
            {
                root.SetActive(isShow);

            }
        }
    }
    /// <summary>
    /// The default branch passes the already cast LegionScItemData, so overload resolution picks
    /// the typed itemRefresh below and does not recurse.
    /// </summary>
    public void itemRefresh(object value)
    {
        LegionScItemData data = (LegionScItemData)value;
        this.itemType = data.type;

        switch (this.itemType)
        {
            case -1:
                itemRefresh_True(false);
                break;

            default:
                this.itemRefresh(data);
                break;
        }
    }

    public void itemRefresh(LegionScItemData datas)
    {

        legionMemberData = datas.legmdata;
        this.guid = this.legionMemberData.id;
        this.itemRefresh_True(true);
        // The rank comes from the text after '&' in the object's name: a row named "row&4" shows
        // 5. Without an '&' the rank text is left unchanged.
        var strs = transform.name.Split('&');
        if (strs.Length > 1)
        {
            this.idx = int.Parse(strs[1]);
            legionM_IdTx.text = (this.idx + 1) + "";
        }
        legionM_NameTx.text = legionMemberData.nickname;
        // itemType carries the window's togglePlace, so this column shows the same value RankSoft
        // sorted by.
        if (itemType == 0)
        {
            legionM_scoreTx.text = legionMemberData.wactive + "";
        }
        else
        {
            legionM_scoreTx.text = legionMemberData.weeklegionscore + "";
        }

        // Rows are reused, so the non-local branch must reset the background and colours to white
        // after a row was used for the local player.
        if (legionMemberData.id == Player.instance.user.id)
        {
            legionM_lightBgImg.enabled = true;
            legionM_NameTx.color = Color.black;
            legionM_IdTx.color = Color.black;
            legionM_scoreTx.color = Color.black;
            splitlineImg.color = Color.black;
        }
        else
        {
            legionM_lightBgImg.enabled = false;
            legionM_NameTx.color = Color.white;
            legionM_IdTx.color = Color.white;
            legionM_scoreTx.color = Color.white;
            splitlineImg.color = Color.white;
        }
    }
}

public class LegionScWindow : Window
{
    public GameObject label1Obj;
    public GameObject label2Obj;
    public ItemPanel rankPanelMy;

    private int togglePlace;

    void Awake()
    {
        WindowLevel = 15;
    }

    override public void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
    }

    override public void OpenAnimationFinished()
    {
        ItemsRefresh();
    }

    override public void close(bool playTween)
    {
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    /// <summary>
    /// Switches the header label for the mode, then rebuilds and sorts the data from scratch on
    /// every call.
    /// </summary>
    public void ItemsRefresh()
    {
        if (togglePlace == 0)
        {
            label1Obj.SetActive(true);
            label2Obj.SetActive(false);
        }
        else
        {
            label1Obj.SetActive(false);
            label2Obj.SetActive(true);
        }


        List<LegionMember> data = new List<LegionMember>();
        data.AddRange(Player.instance.legionHandle.GetLegionMemberList());
        List<LegionScItemData> LegionScItemDataList = new List<LegionScItemData>();
        if (data != null)
        {
            for (int i = 0; i < data.Count; i++)
            {
                LegionScItemDataList.Add(new LegionScItemData(togglePlace, data[i]));
            }
        }
        RankSoft(LegionScItemDataList);
        this.rankPanelMy.itpRefreshItem(LegionScItemDataList, "Prefab/UI/Panel/legionscItem");
    }

    /// <summary>
    /// Sorts in place, highest first: for scores 30 and 10 the comparer returns -1, so 30 comes
    /// first. Ties return 0, and List.Sort is not stable, so tied members may appear in any order.
    /// </summary>
    public void RankSoft(List<LegionScItemData> lmlistData)
    {
        lmlistData.Sort(delegate(LegionScItemData left, LegionScItemData right)
        {
            var lDatb = togglePlace == 0?left.legmdata.wactive: left.legmdata.weeklegionscore;
            var rDatb = togglePlace == 0?right.legmdata.wactive : right.legmdata.weeklegionscore;
           
            if (lDatb > rDatb)
            {
                return -1;
            }
            else if (lDatb < rDatb)
            {
                return 1;
            }
            return 0;
        });
    }

    /// <summary>
    /// Any non-zero value selects weekly legion score.
    /// </summary>
    public void ToggleBtn(int value)
    {
        this.togglePlace = value; ;
        this.ItemsRefresh();
    }

    public void CloseWindow()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(false, false, false);
    }
}
