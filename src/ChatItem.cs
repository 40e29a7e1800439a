/*
 * Pooled view of one chat message: sets the time, badges, name, possibly translated text and
 * colour from a ChatData, and opens pop menus for translation or for viewing the sender.
 * Translation results arrive through two broadcast events subscribed while the item is enabled and
 * removed when it is stored, and each live item acts only when the chat id matches its own. The
 * translate menu and the user menu share the tb field, and TranslateBarDisappear returns tb to the
 * pool and hides the loading indicator.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Button))]
public class ChatItem : ObjectCache, IPanelItem
{
    public PortraitIcon headIcon;

    // the text
    public Image countryIcon;
    public Text nameTx, contentTx;
   
    //global
    public GameObject VipPart;
    public Image Vipicon;
    public Text VipCount;
    public GameObject photoobj;
    public GameObject downLine;   
    public Button downLineBtn;
    public Button reportBtn;
    public Image military;
    public GameObject militaryObj;
    public Text curtimeTx;
    public GameObject loadObj;
    private ChatData curChatData;
    private com.yd.server.app.crazytank.protocol.Chat curChat;
    private int type;

    public GameObject translateBarObj;

    public Transform translateRoot;
    public Transform watchRoot2;

    [HideInInspector]
    public GameObject CenterPointerObj;

    public override void objEnable()
    {
        base.objEnable();
        Messenger.AddListener<string, string>(GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2.ToString(), TranslateChat);
        Messenger.AddListener<string, bool>(GameEvents.EVT_TRANSLATE_LOADING.ToString(), TranslateLoading);
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        Messenger.RemoveListener<string, string>(GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2.ToString(), TranslateChat);
        Messenger.RemoveListener<string, bool>(GameEvents.EVT_TRANSLATE_LOADING.ToString(), TranslateLoading);
    }

    public void itemRefresh(object value)
    {
        ChatData chat = (ChatData)value;
        curChatData = chat;
        curChat = chat.chatData;
        type = chat.chatData.type;
        CenterPointerObj = chat.CenterPointerObj;
        if (curtimeTx != null)
        {
            if (curChat.time == 0)
            {
                curtimeTx.enabled = false;
            }
            else
            {
                curtimeTx.enabled = true;

                // Server time is in milliseconds and chat time in seconds; e.g. server 5,000,000
                // ms and chat time 4940 give 60 seconds elapsed. A negative gap is shown as zero,
                // and a time of 0 hides the label.
                int leastTime = (int)(Player.instance.plyGetCurSeverTime() / 1000) - curChat.time;
                if (leastTime >= 0)
                {
                    curtimeTx.text = string.Format(Localization.Get("ui_legion_chat_event_time", false), HelperUtils.hlpGetCountDownTimeStringMDHMS(leastTime, false));
                }
                else
                {
                    curtimeTx.text = string.Format(Localization.Get("ui_legion_chat_event_time", false), HelperUtils.hlpGetCountDownTimeStringMDHMS(0, false));
                }
            }
        }

        // Items are reused, so badges from a previous message are hidden before this one is set.
        if (VipPart != null)
        {
            VipPart.SetActive(false);
        }
        if (photoobj != null)
        {
            photoobj.SetActive(false);
        }
        if (militaryObj != null)
        {
            militaryObj.SetActive(false);
        }

        // global chat
        if (type == 100)
        {
            // Type 100 shows the VIP badge when vip is above 0, the flag, and a score icon looked
            // up from termlv.
            com.yd.server.app.crazytank.protocol.Chat vc = curChat;
            if (vc.vip > 0)
            {
                VipPart.SetActive(true);
                Vipicon.sprite = HelperUtils.GetVipSmallIconSprite(vc.vip);
            }
            else
            {
                VipPart.SetActive(false);
            }
            photoobj.SetActive(true);
            TankUtils.tkuLoadFlag(vc.country, delegate (Sprite arg1) {
                if (countryIcon == null)
                {
                    return;
                }
                countryIcon.sprite = arg1;
                countryIcon.enabled = true;
            });


            militaryObj.SetActive(true);
            string idss = HelperUtils.scoreIdGet(vc.termlv);
            ScoreInfo si = DataAccessor.instance.scoGetData().ScoreGet(idss);
            string icname = si.scoreIcon;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_score", icname, delegate (Sprite arg1) {
                if (military == null)
                {
                    return;
                }
                military.sprite = arg1;
                military.enabled = true;
            }, false);

        }

        string fullname = curChat.name + ":";
        // A guid of 0 shows the name without the trailing colon and, further down, hides the
        // action line.
        if (curChat.guid == 0)
        {
            fullname = curChat.name;
        }
        else
        {
            fullname = curChat.name + ":";
        }

        // legion chat
        if (curChatData.type == 1 && curChat.militaryrank != -1)
        {
            // Rank icon for ChatData type 1, skipped when militaryrank is -1.
            militaryObj.SetActive(true);
            string idss = DataAccessor.instance.mltGetData().MilitaryIdSelect(curChat.militaryrank);
            string icname = DataAccessor.instance.mltGetData().MilitaryIconName(idss);
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", icname, delegate (Sprite arg1) {
                if (military == null)
                {
                    return;
                }
                military.sprite = arg1;
                military.enabled = true;
            }, false);
        }

        nameTx.text = fullname;

        // Translated text is used only when isTranslated is set and the item has downLineBtn;
        // otherwise the pre-translation text, or the raw message when there is no translateData.
        if (curChatData.translateData != null)
        {
            if (curChatData.isTranslated)
            {
                if (downLineBtn != null)
                {
                    contentTx.text = curChatData.translateData.translateAfterContent;
                }
                else
                {
                    contentTx.text = curChatData.translateData.translateBeforeContent;
                }
            }
            else
            {
                contentTx.text = curChatData.translateData.translateBeforeContent;
            }
        }
        else
        {
            contentTx.text = curChat.message;
        }

        if (curChat.guid == 0)
        {
            downLine.SetActive(false);
            if (downLineBtn != null)
            {
                downLineBtn.enabled = false;
            }
          
        }
        else
        {
            downLine.SetActive(true);
            if (downLineBtn != null)
            {
                // The action button is enabled only for other players' messages.
                if (curChat.guid != Player.instance.user.id)
                {
                    downLineBtn.enabled = true;
                }
                else
                {
                    downLineBtn.enabled = false;
                }
            }
            // Items with reportBtn show black text for others and dark grey (50,50,50) for the
            // player's own; items without it use white. For guid 0 the colour is left as it was.
            if (reportBtn != null)
            {
                if (curChat.guid != Player.instance.user.id)
                {
                    contentTx.color = Color.black;
                }
                else
                {
                    contentTx.color = new Color32(50, 50, 50, 255);
                }
            }
            else
            {
                contentTx.color = Color.white;
            }
        }
    }

    public void WatchUser()
    {
        // Only for other players: registers the dismiss handler, compares the vertical position of
        // CenterPointerObj with this item, and passes that comparison to the user menu spawned
        // under watchRoot2.
        if (curChat.guid != 0 && curChat.guid != Player.instance.user.id)
        {
            HelperUtils.TriggerCanvasEvent(TranslateBarDisappear);
            float witdth = ((RectTransform)this.CenterPointerObj.transform).position.y;
            float chatH = ((RectTransform)mTrans).position.y;

            tb = ObjectCachePool.instance.ocpNew<PopMenu>(translateBarObj.name, translateBarObj, watchRoot2, Vector3.zero);

            PtpPlayerItemData ppid = new PtpPlayerItemData(curChat.guid, curChat.name, curChat.militaryrank);
            tb.itemRefresh_User(ppid, (witdth < chatH), TranslateBarDisappear);
        }
    }

    private bool isTriggerPress;
    public void TriggerTranslate()
    {
        HelperUtils.hlpPlyButtonSound();
        // The first press opens the bar and registers a canvas handler that dismisses it; a second
        // press dismisses it directly.
        if (!isTriggerPress)
        {
            isTriggerPress = true;
            TranslateBarAppear();
            HelperUtils.TriggerCanvasEvent(TranslateBarDisappear); 
        }
        else
        {
            TranslateBarDisappear();
        }
    }

    private PopMenu tb;
    public void TranslateBarAppear()
    {
        float witdth = ((RectTransform)this.CenterPointerObj.transform).position.y;
        float chatH = ((RectTransform)mTrans).position.y;
        tb= ObjectCachePool.instance.ocpNew<PopMenu>(translateBarObj.name, translateBarObj, translateRoot, Vector3.zero);
        PopMenuCallBack pmcb = new PopMenuCallBack();pmcb.cb=TranslateBarDisappear;
        tb.itemRefresh_Chat(curChatData, (witdth < chatH), pmcb);
    }

    public void TranslateBarDisappear()
    {
        isTriggerPress = false;
        HelperUtils.DestoryCanvasEvent();
        // Returns the shared tb to the pool, whichever menu created it, then hides this item's
        // loading indicator.
        ObjectCachePool.instance.Store<PopMenu>(tb, false);
        TranslateLoading(curChatData.chatId.ToString(), false);
    }

    public void TranslateChat(string chatid, string msg)
    {
        // Every enabled item receives the broadcast; only the one whose chatId matches the parsed
        // id updates.
        if (HelperUtils.hlpObjectToInt(chatid) == curChatData.chatId)
        {
            contentTx.text = msg;
        }
    }

    public void TranslateLoading(string chatid, bool enabled)
    {
        if (HelperUtils.hlpObjectToInt(chatid) == curChatData.chatId)
        {
            loadObj.SetActive(enabled);
        }
    }
}
