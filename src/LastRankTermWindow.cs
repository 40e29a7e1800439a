/*
 * A window listing a finished term's ranking. open may replace the rank type and place from its
 * parameters. Once the opening animation ends, UIRefresh fetches the ranking under a key built
 * from type, term and place, sorts its second data list and hands the rows to rankPanelMy.
 * needjusthidobjs are hidden while another window opens over this one and are shown again when
 * this window is back on top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
/// <summary>
/// 排行榜界面
/// </summary>
public class LastRankTermWindow : Window {
    public ItemPanel rankPanelMy;
    public ScrollRect mySr;
    public Text rankIdTx;
    public Text name;

    public Image flag;

    public GameObject selfproperty1Obj;
    public Image selfproperty1Img;
    public Text selfProperty1Tx;
    public GameObject selfproperty2Obj;
    public Image selfproperty2Img;

    public Text selfProperty2Tx;

    public Image vipImg;
    public GameObject property2TxObj;

    public GameObject[] needjusthidobjs;
    #region 属性
    /// <summary>
    /// 默认排行榜类型
    /// </summary>
    string defaultType = "termscore";
    /// <summary>
    /// This defaults to 0, so without parameters the key is "termscore_1_0".
    /// </summary>
    int defaultPlace;
    string defaultTerm = "_1_";
    /// <summary>
    /// 个人的排行数据
    /// </summary>
    Rank selfRankData;
    int rankId;
    #endregion 
    #region 生命周期
    private void Awake()
    {
        WindowLevel = 15;
    }
    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // Only "place" is tested; when it is present, "type" must also be set and "place" must be
        // a boxed int for the cast to succeed.
        if (windowParams != null && windowParams["place"] != null)
        {
            defaultType = windowParams["type"].ToString();
            defaultPlace = (int)windowParams["place"];
        }
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < this.needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }
    }
    public override void ChangeShowHigh()
    {
        for (int i = 0; i < this.needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
    }
    public override void justShow()
    {
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    public override void OpenAnimationFinished()
    {
        this.UIRefresh();
    }
    public override void close(bool playTween)
    {
        // The zoom tween is set before the base close so that closing uses it.
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
         
    }
    #endregion 
    #region　functions
    #region 刷新界面
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void UIRefresh()
    {
        RankStruct befyesterdayData = Player.instance.socHandle.socGetRanks(defaultType + defaultTerm + defaultPlace);
        // rankId is 0 when no ranking is cached for the key.
        this.rankId = befyesterdayData != null ? befyesterdayData.myRankId : 0;
        if (befyesterdayData != null)
        {
            // Index 1 of datas holds the list shown here, and that list is sorted in place.
            List<Rank> selfrankData = befyesterdayData.datas[1];
            this.RankSoft_Int(selfrankData);

            Part1_1(selfrankData);
        }
    }
    #endregion 
    /// <summary>
    /// 对排行榜排序
    /// </summary>
    /// <returns>The soft int.</returns>
    /// <param name="rankData">Rank data.</param>
    public void RankSoft_Int(List<Rank> rankData)
    {
        // Order: a higher HelperUtils.GetValue comes first; on equal values a smaller time comes
        // first, then a smaller tmp. Entries equal on all three compare as 0, and List.Sort keeps
        // no fixed order for them. Example: values 500 and 300 put 500 first; two 500s with times
        // 10 and 20 put time 10 first.
        rankData.Sort((Rank left, Rank right) =>
        {
            int leftValue = HelperUtils.GetValue(left.value);
            int rightValue = HelperUtils.GetValue(right.value);
            if (leftValue > rightValue)
            {
                return -1;
            }
            else if (leftValue < rightValue)
            {
                return 1;
            }
            else if (left.time < right.time)
            {
                return -1;
            }
            else if (left.time > right.time)
            {
                return 1;
            }
            else if (left.tmp < right.tmp)
            {
                return -1;
            }
            else if (left.tmp > right.tmp)
            {
                return 1;
            }
            return 0;
        });
    }
    public void Part1_1(List<Rank> rankdata)
    {
        List<RankItem.RankItemData> resultList = new List<RankItem.RankItemData>();
        if (rankdata != null)
        {
            for (int i = 0; i < rankdata.Count; i++)
            {
                RankItem.RankItemData prm = default(RankItem.RankItemData);
                prm = new RankItem.RankItemData();
                // Every row carries the same key the data was fetched with.
                prm.type = this.defaultType + this.defaultTerm + defaultPlace;
                prm.data = new KeyValuePair<int, Rank>(0, rankdata[i]);
                prm.trans = (RectTransform)this.mySr.transform;
                resultList.Add(prm);
                // After the last row, one more entry typed "NULL" is appended when selfRankData is
                // null, or when rankId is non-zero and no more than Count - 7 (&& binds tighter
                // than ||). Example: 20 rows and rankId 10 give 10 <= 13, so the entry is
                // appended.
                if (i == rankdata.Count - 1)
                {
                    if (this.selfRankData == null || this.rankId != 0 && this.rankId <= rankdata.Count - 7)
                    {
                        prm.type = "NULL";
                        resultList.Add(prm);
                    }

                }
            }
        }
        this.rankPanelMy.itpRefreshItem(resultList, "Prefab/UI/Panel/lastrankItem");
    }
    /// <summary>
    /// 关闭排行榜
    /// </summary>
    public void CloseWindow()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow();
    }
    #endregion
}
