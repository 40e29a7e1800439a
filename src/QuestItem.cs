/*
 * Shows one daily quest row from a KeyValuePair of quest id and progress, where a negative
 * progress means the reward was already claimed. itemRefresh picks one of three states by
 * comparing progress with the quest's target. It fills the name, description and reward list, and
 * records whether the go-to button may act. GotoBtn opens the window named in the quest config,
 * and FinishQuest asks for the reward. The pooled row clears its quest state on disable.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuestItem : ObjectCache, IPanelItem {
    public Text         QuestName;
    public Image        QuestIcon;
    public Text         QuestDes;
    public ItemPanel    QuestReward;
    public Slider       QuestSlider;
    public Text         QuestSliderCount;
    public GameObject   Doingbtn;
    public GameObject   QuestSliderObj;
    public GameObject   FinishBtn;
    public GameObject   HasGetBtn;

    private string ActiveType;
    private int QuestTag;
    private string QuestNo;
    private List<RewardBaseData> rewardDatas = new List<RewardBaseData>();
    private bool cangoto=false;
    
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        // Clearing here keeps a reused pooled row from acting on its previous quest.
        QuestNo = null;
        QuestTag = 0;
        ActiveType = null;
        rewardDatas.Clear();
        cangoto = false;
        base.objDisable(poolroot);
    }

    public void itemRefresh(System.Object value)
    {
        KeyValuePair<string, int> pairValue = (KeyValuePair<string, int>)value;
        // An empty key only clears QuestNo and leaves the widgets as they were.
        if (!string.IsNullOrEmpty(pairValue.Key))
        {
            QuestIcon.enabled = false;
            QuestNo = pairValue.Key;
            QuestSliderObj.SetActive(false);
            FinishBtn.SetActive(false);
            HasGetBtn.SetActive(false);
            cangoto = false;
            rewardDatas.Clear();
            QuestInfo info = DataAccessor.instance.questGetData().datGetQuest(pairValue.Key);
            // With no quest config the row keeps the reset widgets, and no name, description or
            // rewards are set.
            if (info == null)
            {
                return;
            }
            ActiveType = info.questType;
            QuestName.text = Localization.Get(info.questNameKey);
            // A claimed quest gets a gold name, the icon and the already-claimed marker.
            if (pairValue.Value < 0)
            {
                QuestTag = info.target;
                QuestName.color = new Color(0.965f, 0.757f, 0.235f);
                QuestIcon.enabled = true;
                HasGetBtn.SetActive(true);
                // The target is passed to the localized description as its first format argument.
                QuestDes.text = string.Format(Localization.Get(info.questDescribe), string.Format("{0}", QuestTag));
                
            }
            else
            {
                QuestTag = info.target;
                // Progress 3 with target 5 shows "3/5" and a slider at 0.6. Progress of 5 or more
                // falls to the finished branch with the claim button.
                if (pairValue.Value < QuestTag)
                {
                    QuestName.color = Color.white;
                    cangoto = true;
                    QuestSliderObj.SetActive(true);
                    QuestSliderCount.text = string.Format("{0}/{1}", pairValue.Value, QuestTag);
                    QuestSlider.value = (float)pairValue.Value / (float)QuestTag;
                }
                else
                {
                    QuestName.color = new Color(0.965f, 0.757f, 0.235f);
                    QuestIcon.enabled = true;
                    FinishBtn.SetActive(true);
                }
                QuestDes.text = string.Format(Localization.Get(info.questDescribe), string.Format("{0}", QuestTag));
            }

            rewardDatas = DataAccessor.instance.rwdGetData().drbGetReward(DataAccessor.instance.questGetData().questGetRewardKey(pairValue.Key));
            // With no rewards the reward panel is not refreshed.
            if (rewardDatas.Count > 0)
            {
                QuestReward.itpRefreshItem(rewardDatas, "Prefab/UI/Panel/QuestRewardItem",null);
            }
            
        }
        else
        {
            QuestNo = null;
        }
    }

    public void GotoBtn()
    {
        // Only in-progress quests set cangoto, so finished or claimed rows ignore the button.
        if (cangoto)
        {
            HelperUtils.playUISound("ui_button_click");
            string winName = DataAccessor.instance.questGetData().getGotoWindow(QuestNo);
            WindowInfo winfo = DataAccessor.instance.windowGetData().winGetInfo(winName);
            if (winfo != null)
            {
                // The quest window closes before the target window opens.
                UIManager.UIMCloseWindow("QuestMaxWindow");
                // Windows with IsMax 1 get the tip parameters when GetTip finds them and otherwise
                // open without parameters. Lua windows go through LuaUIManager.Open in every
                // branch.
                if (winfo.IsMax == 1)
                {
                    Dictionary<string, System.Object> winparam = new Dictionary<string,System.Object>();

                    if (DataAccessor.instance.windowGetData().GetTip(winfo.WindowId, out winparam))
                    {
                        if (winfo.isLuaWindow)
                        {
                            LuaFramework.Util.CallMethodP("LuaUIManager.Open", winfo.WindowName, winparam, null, null, null, null);
                        }
                        else
                            UIManager.UIMShowWindow(winfo.WindowName, winparam);
                    }
                    else
                    {
                        if (winfo.isLuaWindow)
                            LuaFramework.Util.CallMethodP("LuaUIManager.Open", winfo.WindowName, null, null, null, null, null);
                        else
                            UIManager.UIMShowWindow(winfo.WindowName);
                    }
                }
                else
                {
                    if (winfo.isLuaWindow)
                        LuaFramework.Util.CallMethodP("LuaUIManager.Open", winfo.WindowName, null, null, null, null, null);
                    else
                        UIManager.UIMShowWindow(winfo.WindowName);
                }
            }
            else
            {
                // A name with no window config is matched by hand; only "facebook" acts, closing
                // windows and broadcasting EVT_GP_PLY_SHOWANI.
                switch (winName)
                {
                    case "facebook":
                        {
                            UIManager.UIMCloseWindow();

                            Messenger.Broadcast<bool>(GameEvents.EVT_GP_PLY_SHOWANI.ToString(), true);
                        }
                        break;
                }
            }
        }
    }

    public void FinishQuest()
    {
        HelperUtils.playUISound("ui_quest_item");
        // Without a quest id, only the sound plays.
        if (!string.IsNullOrEmpty(QuestNo))
        {
            Player.instance.questHandle.qstGetQuestRewardRequest(QuestNo);
        }
    }
}
