/*
 * Shows one private-chat contact row. itemRefresh fills it from a PtpPlayerItemData, then marks it
 * selected when its guid equals ChatCaster.PtpGuid, and shows an unread marker when the chat
 * handle lists the guid as noticed. While the pooled row is enabled it listens for the chat open
 * and update events, so its selection and marker follow clicks on other rows. ClickThisItem makes
 * this row the current contact, clears its notice and broadcasts the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public struct PtpPlayerItemData
{
    public long guid;
    public string name;
    /// <summary>
    /// -1 shows no rank image, -2 shows the image with whatever sprite it already holds, and any
    /// other value is looked up as a rank icon.
    /// </summary>
    public long militray;
    public PtpPlayerItemData(long guid,string name,long militray)
    {
        this.guid = guid;
        this.name = name;
        this.militray = militray;
    }
}

public class PtpPlayerItem : ObjectCache, IPanelItem
{
    [HideInInspector]
    public long                     guid;
    public Text                     ptpNameTx;
    public UnityEngine.UI.Image     militaryImg;
    public GameObject               noticeObj;
    public UnityEngine.UI.Image     selectImg;

    private PtpPlayerItemData ptp;

    public override void objEnable()
    {
        base.objEnable();
        // These listeners are removed in objDisable, so a pooled row only reacts while it is
        // shown.
        Messenger.AddListener<long>(GameEvents.EVT_CHAT_OPEN_PTP.ToString(), UpdateSelect);
        Messenger.AddListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), UpdateMessageState);
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_OPEN_PTP.ToString(), UpdateSelect);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), UpdateMessageState);
    }

    public void itemRefresh(object value)
    {
        ptp = (PtpPlayerItemData)value;
        guid                    = ptp.guid;
        ptpNameTx.text          = ptp.name;
        // The marker starts hidden because a pooled row keeps the state of the contact it last
        // showed.
        noticeObj.SetActive(false);
        UpdateSelect(ChatCaster.PtpGuid);
        if (Player.instance.chatHandle.IsPTPNoticeID(guid))
        {
            UpdateMessageState(guid);
        }
        // The image stays hidden until the async sprite load ends; the callback returns if the
        // image was destroyed first.
        militaryImg.enabled = false;
        if (ptp.militray != -1)
        {
            if (ptp.militray == -2)
            {
                this.militaryImg.enabled = true;
            }
            else
            {
                string militaryid =  DataAccessor.instance.mltGetData().MilitaryIdSelect(ptp.militray);
                string ResName = DataAccessor.instance.mltGetData().MilitaryIconName(militaryid);
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", ResName, (Sprite arg1) =>
                    {
                        if (this.militaryImg==null)
                        {
                            return;
                        }
                        this.militaryImg.sprite = arg1;
                        this.militaryImg.enabled = true;
                    } );
            }
        }
    }

    public void ClickThisItem()
    {
        ChatCaster.PtpGuid = guid;
        noticeObj.SetActive(false);
        Player.instance.chatHandle.RemovePTPNoticeID(guid);
        Messenger.Broadcast<long>(GameEvents.EVT_CHAT_SELECT_PTP.ToString(), guid, false);
    }

    /// <summary>
    /// Selecting a row also drops its notice id, so the open contact never keeps an unread marker.
    /// </summary>
    public void UpdateSelect(long guid)
    {
        if (guid == this.guid)
        {
            selectImg.enabled = true;
            Player.instance.chatHandle.RemovePTPNoticeID(guid);
        }
        else
        {
            selectImg.enabled = false;
        }
    }

    public void UpdateMessageState(long guid)
    {
        if (guid == this.guid)
        {
            if (Player.instance.chatHandle.IsPTPNoticeID(guid))
            {
                noticeObj.SetActive(true);
            }
            else
            {
                noticeObj.SetActive(false);
            }
        }
    }
}
