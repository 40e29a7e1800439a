/*
 * Drives a panel that lists the spend-threshold rewards of one activity. TapRefresh loads the
 * threshold list for the given activity key, fills the title and slider labels, places a marker
 * for each threshold and then runs _uiRefresh. _uiRefresh is also the handler for the
 * condition-reward event that showmethod registers. It rebinds each row's claim callback, redraws
 * the list and the slider, and reports through the stored notice callback whether the activity
 * still needs a notice. hidmethod unregisters the handler and returns markers and rows to their
 * pools.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DDRewardPart : Window
{
    /// <summary>
    /// Notice callback supplied by TapRefresh; _uiRefresh passes it true while the activity still
    /// has something to notify.
    /// </summary>
    private Callback<bool> noticementod;

    /// <summary>
    /// Activity key used for every data lookup, slider read and server request.
    /// </summary>
    private string parameter;

    private string type;

    /// <summary>
    /// Last threshold, shown by the right slider label and used as the cap for the left label.
    /// </summary>
    private int maxValue;

    public Image bgImg;
    public ItemPanel itemPanel;
    public Slider slider;
    public Text sliderTxL;
    public Text sliderTxR;
    public Text sliderTxM;
    public Text titleTx;
    public Text desTx;

    public GameObject iObj;
    public Transform iroot;

    public ScrollSelectControlV scrollselectv;

    List<DDRewardItemData> conditonRewardList = new List<DDRewardItemData>();

    public void showmethod()
    {
        Messenger.AddListener<string, int>(GameEvents.EVT_ACTIVE_CONDITION_REWARD.ToString(), new Callback<string, int>(_uiRefresh));
    }

    public void hidmethod()
    {
        // Removal matches delegates by method and target, so a new wrapper around _uiRefresh
        // unhooks the one added in showmethod.
        Messenger.RemoveListener<string, int>(GameEvents.EVT_ACTIVE_CONDITION_REWARD.ToString(), new Callback<string, int>(_uiRefresh));
        // Threshold markers placed by TapRefresh are returned to the pool here.
        IprefabScript[] mItems = iroot.GetComponentsInChildren<IprefabScript>();
        for (int i = 0; i < mItems.Length; ++i)
        {
            ObjectCachePool.instance.Store<IprefabScript>(mItems[i]);
        }

        scrollselectv.onClean();
        itemPanel.itmClean();
    }

    public void TapRefresh(string parameter, Callback<bool> notice)
    {
        noticementod = notice;
        this.parameter = parameter;

        // The list needs at least one entry, because its first entry gives the spend type and its
        // last gives the maximum; the slider math treats it as ascending by num.
        conditonRewardList = DataAccessor.instance.activeGetData().getConditionReward(parameter);
        type = conditonRewardList[0].type;
        maxValue = conditonRewardList[conditonRewardList.Count - 1].num;

        sliderTxM.text = "0";
        sliderTxR.text = maxValue.ToString();

        
        string typename = string.Empty;
        HelperUtils.GetTypeName(type, out typename);
        typename = Localization.Get(typename);
        titleTx.text = string.Format( Localization.Get("ui_ddreward_title"), typename);
        desTx.text = string.Format(Localization.Get("ui_ddreward_des"), typename);



        // Horizontal distance between the middle and right labels, shared out evenly among the
        // thresholds.
        float sliderLen = sliderTxR.transform.localPosition.x - sliderTxM.transform.localPosition.x;

     
        for (int i = 0; i < conditonRewardList.Count; i++)
        {
            // The last threshold gets no marker because the right label already shows it; with 3
            // thresholds, markers land at 1/3 and 2/3 of sliderLen.
            if (i + 1 < conditonRewardList.Count)
            {
                float curTxX = sliderLen * 1f / (conditonRewardList.Count * 1f) * (i + 1);
                IprefabScript item = ObjectCachePool.instance.ocpNew<IprefabScript>(iObj.name, iObj, iroot.transform, new Vector3(-288 + curTxX, 0, 0));
                item.gameObject.GetComponentInChildren<Text>().text = conditonRewardList[i].num.ToString();
            }  
        }


        // Runs the same refresh the event handler uses; the arguments are ignored there.
        _uiRefresh(parameter, 0);
    }

    /// <summary>
    /// The event's id and idx are not read; the panel always refreshes its own activity.
    /// </summary>
    private void _uiRefresh(string id,int idx)
    {
        maxValue = conditonRewardList[conditonRewardList.Count - 1].num;
        for (int i = 0; i < conditonRewardList.Count; i++)
        {


            // Each row's claim button sends the total-cost reward request for its activity and
            // index.
            conditonRewardList[i].method = (activeId, rewardIdx) => Player.instance.activeHandle.actGetTotalCostRewardRequest(activeId, rewardIdx);
        }

        // After the rows are built, scrolls to the row with a pending notice, or to the top when
        // there is none.
        itemPanel.itpRefreshItem(conditonRewardList, "Prefab/UI/Panel/DDRewardItem", () =>
        {
            int index = Player.instance.activeHandle.getNoticeActiveCostIdx(parameter, type);

            if (index != -1)
            {
                Logger.LogWarning(index, "yellow");
                scrollselectv.UpdateScrollRectPositionV((itemPanel.transform.GetChild(index).transform as RectTransform).anchoredPosition.y);
            }
            else
            {
                itemPanel.itpScr.verticalNormalizedPosition = 1f;
            }
        });
        SliderRefreash();

        if (noticementod != null)
        {
            if (Player.instance.activeHandle.isNoticeActiveCost(parameter, type))
            {
                noticementod(true);
            }
            else
            {
                noticementod(false);
            }
        }
    }

    /// <summary>
    /// Finds the first threshold not below the spent amount and fills that segment in proportion;
    /// each segment is 1/Count of the bar.
    /// </summary>
    public void SliderRefreash()
    {
        Dictionary<string, int> hadCostDic = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasCostMap(parameter);
        float curCost = 0;
        float startCost = 0;
        float endCost = 0;
        int des = 0;
        if (hadCostDic.ContainsKey(type))
        {
            curCost = hadCostDic[type];
        }
        for (int i = 0; i < conditonRewardList.Count; i++)
        {
            if (curCost <= conditonRewardList[i].num)
            {
                if (i > 0)
                {
                    startCost = conditonRewardList[i - 1].num;
                }
                endCost = conditonRewardList[i].num;
                des = i;
                break;
            }
        }
        float nextSliderPos = (des + 1) * 1f / (conditonRewardList.Count) * 1f * 1f;
        float curSliderPos = des * 1f / (conditonRewardList.Count) * 1f * 1f;
        // Example with thresholds 100, 300, 600 and 200 spent: des is 1, the segment runs from 100
        // to 300, curSliderPos is 1/3 and curChafen is 0.5 × 1/3, so the value is 0.5.
        float curChafen = (curCost - startCost) * 1f / ((endCost - startCost) * 1f) * (nextSliderPos - curSliderPos);
        // Keeps a sliver visible, so with 0 spent toward the first threshold the value is 0.01
        // rather than 0.
        if (curChafen <= 0.01f)
        {
            curChafen = 0.01f;
        }
        slider.value = curSliderPos + curChafen;

        // The left label never shows more than the last threshold.
        if (curCost <= maxValue)
        {
            sliderTxL.text = curCost.ToString();
        }
        else
        {
            sliderTxL.text = maxValue.ToString();
        }
    }


    /// <summary>
    /// Opens the activity description in a content window, but only once TapRefresh has set the
    /// activity key.
    /// </summary>
    public void InfoBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!string.IsNullOrEmpty(parameter))
        {
            Dictionary<string, object> mWindowParams = new Dictionary<string, object>();
            mWindowParams.Add("content", Localization.Get(DataAccessor.instance.activeGetData().getActDesp(parameter)));
            mWindowParams.Add("title", Localization.Get("ui_active_collect_title"));
            UIManager.UIMShowWindow("ContentTitleWindow", mWindowParams);
        }
    }

    /// <summary>
    /// Same scroll step as the list-refresh callback in _uiRefresh: to the noticed row's y
    /// position, or to the top when the index is -1.
    /// </summary>
    private void adv()
    {
        int index = Player.instance.activeHandle.getNoticeActiveCostIdx(parameter, type);

        if (index != -1)
        {
            Logger.LogWarning(index, "yellow");
            scrollselectv.UpdateScrollRectPositionV((itemPanel.transform.GetChild(index).transform as RectTransform).anchoredPosition.y);
        }
        else
        {
            itemPanel.itpScr.verticalNormalizedPosition = 1f;
        }
    }
}
