/*
 * Runs the daily quest window, which has a quest tab, an "Active" tab, a countdown to the next
 * quest reset and a bonus chest tied to the quest whose type is "dailyfinish". open subscribes to
 * the quest update and quest time events, selects the quest tab and starts the countdown
 * coroutine; selecting the tab builds the list through refreshQuestUI. close unsubscribes.
 * refreshQuestUI orders quests into finished, in-progress and claimed groups and hands them to
 * QuestList. It then updates the chest through _morerewardRefresh, whose pulsing tween restarts
 * itself from onScaleChanged.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuestMaxWindow : Window {

    public ItemPanel    QuestList, ActiveList;
    public GameObject   ActiveObj, QuestObj;
    public Image QuestTipImage, ActiveTipImage;
    public Text         QuestTipText, ActiveTipText;
    public Sprite       IsOnSprite, UnOnSprite;
    public Text         NextTime;
    public GameObject[] needjusthidobjs;
    private bool isplaysoundChangeTip = true;

    public Transform box;
    public GameObject GetMoreRewardBtn, UnGetMoreRewardObj;
    public Slider MoreRewardSlider;
    public Text MoreRewardSliderText;
    private TweenVector3 scaleTw;
    private MTweenRunner<TweenVector3> chestBoxAnimation = new MTweenRunner<TweenVector3>();

    /// <summary>
    /// Holds the filtered in-progress quests between refreshQuestUI's two sorting passes.
    /// </summary>
    private List<KeyValuePair<string, int>> datas = new List<KeyValuePair<string, int>>();
    private string CurTipName;
    private float waitfortime = 1f;
    private string morerewordquestid;
    private bool cangetmorereward=false;

    private bool impChestBoxAnimation;

    void Awake()
    {
        // The tween scales the chest from 1 to 1.3 over one second, and onScaleChanged applies
        // each value to box.
        WindowLevel = 15;
        this.chestBoxAnimation.Init(this);

        this.scaleTw.startVector3 = Vector3.one;
        this.scaleTw.targetVector3 = new Vector3(1.3f, 1.3f, 1.3f);
        this.scaleTw.duration = 1f;
        this.scaleTw.AddOnChangedCallback(onScaleChanged);
        
    }

    /// <summary>
    /// These objects hide when another window opens at the same or a higher level; the ChangeShow
    /// overrides show them again.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }
       
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
       
    }
    public override void ChangeShowHigh()
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
       
    }
    public override void noChangeShow()
    {
    }


    public override void open(System.Collections.IDictionary windowParams)
    {
        // These listeners are removed in close, so each open needs a matching close.
        Messenger.AddListener(GameEvents.EVT_QUEST_UPDATE.ToString(), refreshQuestUI);
        Messenger.AddListener(GameEvents.EVT_QUEST_TIME_UPDATE.ToString(), refreshOverTimeRequest);
        base.open(windowParams);
        isplaysoundChangeTip = false;
        TipChange("Quest");
        refreshOverTimeRequest();
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
        // During the tutorial, the quest-complete step is shown once the opening animation ends.
        // Its callback clears the mask and notices and releases the tutorial.
        if (isTur)
        {
            int turid = DataAccessor.instance.tutGetData().getTurIdx(TUR_KEY.tutorial_questcomplete.ToString());
            TurManger.instance.showTurModel(turid, () =>
            {
                TurManger.instance.disEnableMask();
                TurManger.instance.DestoryNotice();
                TurManger.instance.DestoryNoticeHand();
                TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_questcomplete.ToString(), 1); //通知新手完事
                TurManger.instance.isTuring = false;
            });
        }
    }


    public override void close(bool playTween=false)
    {
        Messenger.RemoveListener(GameEvents.EVT_QUEST_UPDATE.ToString(), refreshQuestUI);
        Messenger.RemoveListener(GameEvents.EVT_QUEST_TIME_UPDATE.ToString(), refreshOverTimeRequest);
        base.close(playTween);
    }

    void refreshUpQuestUI()
    {
    }

    void refreshQuestUI()
    {
        this.datas.Clear();
        Dictionary<string, int> QuestMap = Player.instance.questHandle.GetQuestMap();
        List<string> Finishmap = Player.instance.questHandle.GetFinishQuestMap();

        // Only quests with a config and a show type containing "daily" enter the list, minus those
        // in the hidden-quest list.
        foreach (var data in QuestMap)
        {
            string type = DataAccessor.instance.questGetData().getQuestShowType(data.Key);
            QuestInfo info = DataAccessor.instance.questGetData().datGetQuest(data.Key);
            if (info == null)
            {
                continue;
            }
            if (!string.IsNullOrEmpty(type) && type.Contains("daily"))
            {
                if (HelperUtils.hlpGetHidQuest().Contains(data.Key))
                {
                    continue;
                }
                datas.Add(data);
            }
        }
        //这段代码要注意:如果值是-1的任务是已经领取过了的，但是目前在服务器上表现为没有这个任务，也就是没有  Key：-1
        this.datas.Sort((left, right) => { 
                // Sorts ascending by progress over target, so 1/4 (0.25) comes before 3/5 (0.6).
                if (HelperUtils.hlpObjectToFloat(left.Value) / HelperUtils.hlpObjectToFloat(DataAccessor.instance.questGetData().datGetQuest(left.Key).target) > HelperUtils.hlpObjectToFloat(right.Value) / HelperUtils.hlpObjectToFloat(DataAccessor.instance.questGetData().datGetQuest(right.Key).target))
                {
                    return 1;
                }
                else if (HelperUtils.hlpObjectToFloat(left.Value) / HelperUtils.hlpObjectToFloat(DataAccessor.instance.questGetData().datGetQuest(left.Key).target) < HelperUtils.hlpObjectToFloat(right.Value) / HelperUtils.hlpObjectToFloat(DataAccessor.instance.questGetData().datGetQuest(right.Key).target))
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
                
            }
        );


        // Each quest gets a rank key. Finished ones get datas.Count + 1, unfinished ones whose
        // show type is exactly "daily" get their index i, and other unfinished ones get i - Count
        // - 1, which is always negative. With Count 3: a "daily" quest at index 0 gets 0, another
        // type at index 1 gets -3, and a finished one at index 2 gets 4.
        List<KeyValuePair<int, KeyValuePair<string, int>>> Dataconvert = new List<KeyValuePair<int, KeyValuePair<string, int>>>();
        for (int i = 0; i < datas.Count; i++)
        {
            if (DataAccessor.instance.questGetData().datGetQuest(datas[i].Key)==null)
            {
                continue;
            }
            if (datas[i].Value >= DataAccessor.instance.questGetData().datGetQuest(datas[i].Key).target)
            {
                Dataconvert.Add(new KeyValuePair<int, KeyValuePair<string, int>>(datas.Count + 1, datas[i]));
            }
            else
            {
                if (DataAccessor.instance.questGetData().getQuestShowType(datas[i].Key) != "daily")
                {
                    Dataconvert.Add(new KeyValuePair<int, KeyValuePair<string, int>>(i - datas.Count - 1, datas[i]));
                }
                else
                {
                    Dataconvert.Add(new KeyValuePair<int, KeyValuePair<string, int>>(i, datas[i]));
                }
            }
        }

        // Sorting keys descending gives the order 4, 0, -3 from that example: finished quests
        // first, then "daily" ones, then the rest, each unfinished group running from highest to
        // lowest progress. List.Sort is not stable, so finished quests, which share one key, may
        // come in any order.
        Dataconvert.Sort((left, right) => { 
            if (left.Key>right.Key)
            {
                return -1;
            }
            else if (left.Key<right.Key)
            {
                return 1;
            }
            else
            { return 0; }
        }
            );

        List<KeyValuePair<string, int>> Datasresult = new List<KeyValuePair<string, int>>();
        for (int i = 0; i < Dataconvert.Count; i++)
        {
            Datasresult.Add(Dataconvert[i].Value);
        }

        // Claimed quests go last with progress -1, which QuestItem shows as claimed; they pass the
        // same daily and hidden filters.
        for (int i = 0; i < Finishmap.Count; i++)
        {
            string type = DataAccessor.instance.questGetData().getQuestShowType(Finishmap[i]);
            if (!string.IsNullOrEmpty(type) && type.Contains("daily"))
            {
                if (HelperUtils.hlpGetHidQuest().Contains(Finishmap[i]))
                {
                    continue;
                }
                Datasresult.Add(new KeyValuePair<string, int>(Finishmap[i], -1));
            }
        }

        if (Datasresult.Count > 0)
        {
            QuestList.itpRefreshItem(Datasresult, "Prefab/UI/Panel/QuestItem",(() => {
                if (isTur)
                {
                }
            }));
        }
        else
        {
            // An empty result clears the rows left from an earlier refresh.
            this.QuestList.itmClean();
        }

        _morerewardRefresh();
    }

    void refreshOverTimeRequest()
    {
        // Stopping first keeps a single countdown running. Unity cannot start a coroutine on an
        // inactive object, so none starts while the window is hidden.
        StopCoroutine("reducetime");
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine("reducetime");
        }
    }

    IEnumerator reducetime()
    {
        while (true)
        {
            // Times are in milliseconds: 90,500 ms left shows as 90 seconds, refreshed every
            // second.
            if (Player.instance.plyGetCurSeverTime() < Player.instance.questHandle.OverQuestTime)
            {
                NextTime.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)((Player.instance.questHandle.OverQuestTime - Player.instance.plyGetCurSeverTime()) / 1000));
                waitfortime = 1f;
            }
            else
            {
                // After the reset time passes, the text clears and a new time is requested every
                // 10 seconds. A new time arriving through EVT_QUEST_TIME_UPDATE restarts the loop.
                waitfortime = 10f;
                NextTime.text = null;
                Player.instance.questHandle.qstGetQuestTimeRequest();
            }
            yield return new WaitForSeconds(waitfortime);
        }
    }

    void refreshActiveUI()
    {
    }


    public void TipChange(string TipName)
    {
        // Choosing the current tab again does nothing, so the list is rebuilt only on an actual
        // switch or a quest update.
        if (this.CurTipName != TipName)
        {
            this.QuestObj.SetActive(false);
            this.ActiveObj.SetActive(false);
            CurTipName = TipName;
            switch (TipName)
            {
                case "Quest":
                    {
                        this.QuestTipImage.sprite = IsOnSprite;
                        this.ActiveTipImage.sprite = UnOnSprite;
                        this.QuestTipText.color = Color.black;
                        this.ActiveTipText.color = Color.white;
                        this.QuestObj.SetActive(true);
                        this.refreshQuestUI();
                    }
                    break;
                case "Active":
                    {
                        this.QuestTipImage.sprite = UnOnSprite;
                        this.ActiveTipImage.sprite = IsOnSprite;
                        this.QuestTipText.color = Color.white;
                        this.ActiveTipText.color = Color.black;
                        this.ActiveObj.SetActive(true);
                        // refreshActiveUI is empty, so the "Active" tab gets no content.
                        this.refreshActiveUI();
                    }
                    break;
                default:
                    break;
            }
        }


    }
    public void PlayButtonSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }
    public void ClickTipSound()
    {
        HelperUtils.playUISound("ui_table");
    }
    public void ReturnBtn()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        // Closing by windowName runs close, which drops the listeners.
        UIManager.UIMCloseWindow(windowName);
    }

    private void _morerewardRefresh()
    {
        // Reads the same quest maps as refreshQuestUI. The claimed check runs second, so a claimed
        // bonus always ends disabled and at full.
        Dictionary<string, int> QuestMap = Player.instance.questHandle.GetQuestMap();
        List<string> Finishmap = Player.instance.questHandle.GetFinishQuestMap();

        foreach (var data in QuestMap)
        {
            string type = DataAccessor.instance.questGetData().getQuestShowType(data.Key);
            QuestInfo info = DataAccessor.instance.questGetData().datGetQuest(data.Key);
            if (info != null && !string.IsNullOrEmpty(type) && type.Contains("daily") && info.questType == "dailyfinish")
            {
                morerewordquestid = data.Key;
                MoreRewardSlider.value = (float)data.Value / (float)info.target;
                // The count is capped at the target: progress 7 of 5 shows "5/5", while the slider
                // value is 7/5 = 1.4.
                MoreRewardSliderText.text = string.Format("{0}/{1}", Mathf.Min(data.Value, info.target), info.target);
                if (data.Value >= info.target)
                {
                    GetMoreRewardBtn.SetActive(true);
                    UnGetMoreRewardObj.SetActive(false);
                    
                    // Setting impChestBoxAnimation before starting lets onScaleChanged keep
                    // restarting the pulse; clearing it and stopping the tween ends the loop.
                    impChestBoxAnimation = true;
                    this.chestBoxAnimation.StartTween(scaleTw);
                    cangetmorereward = true;
                }
                else
                {
                    GetMoreRewardBtn.SetActive(false);
                    UnGetMoreRewardObj.SetActive(true);

                    impChestBoxAnimation = false;
                    this.chestBoxAnimation.StopTween();
                    cangetmorereward = false;
                }
                break;
            }
        }
        for (int i = 0; i < Finishmap.Count; i++)
        {
            string type = DataAccessor.instance.questGetData().getQuestShowType(Finishmap[i]);
            QuestInfo info = DataAccessor.instance.questGetData().datGetQuest(Finishmap[i]);
            if (info == null)
            {
                continue;
            }
            if (!string.IsNullOrEmpty(type) && type.Contains("daily") && info.questType == "dailyfinish")
            {
                // A claimed bonus shows full progress but no claim button.
                MoreRewardSlider.value = (float)1;
                MoreRewardSliderText.text = string.Format("{0}/{1}",info.target, info.target);
                GetMoreRewardBtn.SetActive(false);
                UnGetMoreRewardObj.SetActive(true);

                impChestBoxAnimation = false;
                this.chestBoxAnimation.StopTween();
                cangetmorereward = false;

                break;
            }
        }
    }

    public void GetMoreRewardMethod()
    {
        HelperUtils.hlpPlyButtonSound();
        // morerewordquestid stays null until a bonus quest is found in the quest map.
        if (cangetmorereward && morerewordquestid != null)
        {
            Player.instance.questHandle.qstGetQuestRewardRequest(morerewordquestid);
        }
    }

    

    public void onScaleChanged(Vector3 scale, float percent)
    {
        box.transform.localScale = scale;

        // Restarting at percent 1 makes the pulse repeat from 1 to 1.3 every second, each time
        // starting again from scale 1.
        if (impChestBoxAnimation)
        {
            if (percent == 1f)
            {
                this.chestBoxAnimation.StartTween(scaleTw);
            }
        }
    }

}
